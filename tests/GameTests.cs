/*
 * Runs the game one frame at a time and checks the scene it builds: the map and player entities,
 * the player's start position, which animation plays, and how arrow keys move the player. Entities
 * are looked up by name through the static Core.scene, so swapping that field changes what later
 * lookups find. Keyboard input is faked by writing into the key list that Keyboard.GetState reads.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Nez;
using Nez.Sprites;
using Xunit;

namespace NezBomber;

public class GameTests
{
    /// <summary>
    /// Single throws when no entity or more than one entity has the name, so a duplicate player1
    /// also fails the test.
    /// </summary>
    static Entity entity(string name) => Core.scene.entities.Single(e => e.name == name);

    static Sprite<Animations> sprite => entity("player1").components.OfType<Sprite<Animations>>().Single();

    [Fact]
    public void StartLoadsTheMapAndPlayer1WalkingLeft()
    {
        using var game = new NezBomber();
        game.RunOneFrame();
        Assert.Single(entity("tiled-map").components);
        Assert.Equal(new Vector2(200, 200), entity("player1").transform.position);
        Assert.True(sprite.isAnimationPlaying(Animations.WalkLeft));
    }

    [Fact]
    public void BasicScenePlaysWalkDown()
    {
        using var game = new NezBomber();
        game.RunOneFrame();
        Core.scene = new BasicScene();
        game.RunOneFrame();
        Assert.Equal(new Vector2(200, 200), entity("player1").transform.position);
        Assert.True(sprite.isAnimationPlaying(Animations.WalkDown));
    }

    [Fact]
    public void ArrowKeysWalkPlayer1()
    {
        using var game = new NezBomber();
        game.RunOneFrame();
        var player1 = entity("player1");
        // Reads MonoGame's private static key list by reflection, and the test treats it as the
        // set of keys that Keyboard.GetState reports as held.
        var keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        keys.Add(Keys.Right);
        game.RunOneFrame();
        Assert.True(player1.transform.position.X > 200 && sprite.isAnimationPlaying(Animations.WalkRight) && sprite.flipX);
        // This replaces Right instead of adding Up, so only Up is held and the sprite should no
        // longer be flipped.
        keys[0] = Keys.Up;
        game.RunOneFrame();
        var position = player1.transform.position;
        Assert.True(position.Y < 200 && sprite.isAnimationPlaying(Animations.WalkUp) && !sprite.flipX);
        // With no keys held the axis value is 0, so the position must stay where the Up frame left
        // it.
        keys.Clear();
        game.RunOneFrame();
        Assert.Equal(position, player1.transform.position);
    }
}
