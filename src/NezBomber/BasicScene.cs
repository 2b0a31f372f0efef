/*
 * Builds a scene with one player entity at (200, 200), drawn by two sprite components from the
 * same texture: a plain whole-texture Sprite and an animated one whose WalkDown animation uses the
 * first four 16x16 cells and starts on load.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Nez;
using Nez.Sprites;
using Nez.Textures;

namespace NezBomber
{
    public class BasicScene : Nez.Scene
    {
        private Sprite<Animations> _animation;
        private Mover _mover;

        public override void initialize()
        {
            base.initialize();

            var texture = content.Load<Texture2D>("Graphics/Players/adventurerDown_m1");

            var player = createEntity("player1");

            // This static sprite shows the whole texture, and it stays alongside the animated
            // sprite added below.
            player.addComponent(new Sprite(texture));
            player.transform.position = new Vector2( 200, 200);

            // Indices 0 to 3 below require the texture to hold at least four 16x16 cells.
            var subtextures = Subtexture.subtexturesFromAtlas(texture, 16, 16);
            _mover = player.addComponent(new Mover()); 
            _animation = player.addComponent(new Sprite<Animations>(subtextures[0]));
            _animation.addAnimation(Animations.WalkDown, new SpriteAnimation(new List<Subtexture>() { subtextures[0], subtextures[1], subtextures[2], subtextures[3] }));

            _animation.play(Animations.WalkDown, 0);
        }
    }
}
