using System.Linq;
using Microsoft.Xna.Framework;
using Nez;
using Nez.Sprites;
using Nez.Tiled;
using Xunit;

namespace NezBomber
{
    public class GameTests
    {
        static Entity entity(string name)
        {
            return Core.scene.entities.Single(e => e.name == name);
        }

        static Sprite<Animations> animation(Entity entity)
        {
            return entity.components.OfType<Sprite<Animations>>().Single();
        }

        [Fact]
        public void StartLoadsTheMapAndPlayer1WalkingLeft()
        {
            using (var game = new NezBomber())
            {
                game.RunOneFrame();

                var walls = ((TiledMapComponent)entity("tiled-map").components.Single()).collisionLayer;
                Assert.Equal(1, walls[0]);
                Assert.Equal(0, walls[6 * 8 + 6]);
                Assert.Equal(new Vector2(200, 200), entity("player1").transform.position);
                Assert.True(animation(entity("player1")).isAnimationPlaying(Animations.WalkLeft));
            }
        }

        [Fact]
        public void BasicScenePlaysWalkDown()
        {
            using (var game = new NezBomber())
            {
                game.RunOneFrame();
                Core.scene = new BasicScene();
                game.RunOneFrame();

                Assert.Equal(new Vector2(200, 200), entity("player1").transform.position);
                Assert.True(animation(entity("player1")).isAnimationPlaying(Animations.WalkDown));
            }
        }
    }
}
