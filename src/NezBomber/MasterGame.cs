/*
 * Defines the animation keys and the main play scene, which loads the level1 tiled map with
 * colliders from its Walls layer and a player entity with a Mover and four walk animations cut
 * from three 16x16 sheets. Input axes are built once in initialize and read in update every frame.
 * Each frame the arrow keys set a motion vector, which picks and plays an animation and then moves
 * the player through the Mover so the map colliders can stop it.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Nez;
using Nez.Sprites;
using Nez.Tiled;
using Nez.Textures;

namespace NezBomber
{
    /// <summary>
    /// Keys for the player's Sprite&lt;Animations&gt;; update picks one from the sign of the motion
    /// vector.
    /// </summary>
    enum Animations
    {
        WalkUp,
        WalkDown,
        WalkRight,
        WalkLeft
    }
    public class MasterGame : Nez.Scene
    {
        /// <summary>
        /// Integer axes give -1, 0 or 1 per frame, from Left/Right and Up/Down.
        /// </summary>
        private VirtualIntegerAxis _xAxisInput;
        private VirtualIntegerAxis _yAxisInput;
        private Sprite<Animations> player1_Animation;
        private Mover _mover;

        bool flip = false;

        public override void initialize()
        {
            base.addRenderer(new DefaultRenderer());

            var tiledMap = content.Load<TiledMap>("Maps/level1");

            createEntity("tiled-map")
                .addComponent(new TiledMapComponent(tiledMap, "Walls", true));

            var playerDown = content.Load<Texture2D>("Graphics/Players/adventurerDown_m1");
            var playerUp = content.Load<Texture2D>("Graphics/Players/adventurerUp_m1");
            var playerSide = content.Load<Texture2D>("Graphics/Players/adventurerSide_m1");

            // Must run before the first update, which reads both axes unguarded.
            void setupInput()
            {
                _xAxisInput = new VirtualIntegerAxis();
                // First key is the negative direction; with both keys held, TakeNewer lets the
                // later press win.
                _xAxisInput.nodes.Add(new VirtualAxis.KeyboardKeys(VirtualInput.OverlapBehavior.TakeNewer, Keys.Left, Keys.Right));

                _yAxisInput = new VirtualIntegerAxis();
                _yAxisInput.nodes.Add(new VirtualAxis.KeyboardKeys(VirtualInput.OverlapBehavior.TakeNewer, Keys.Up, Keys.Down));
            }

            var player1 = createEntity("player1");
            player1.transform.position = new Vector2(200, 200);

            var playerDownSubtextures = Subtexture.subtexturesFromAtlas(playerDown, 16, 16);
            var playerUpSubtextures = Subtexture.subtexturesFromAtlas(playerUp, 16, 16);
            var playerSideSubtextures = Subtexture.subtexturesFromAtlas(playerSide, 16, 16);

            _mover = player1.addComponent(new Mover());
            player1_Animation = player1.addComponent(new Sprite<Animations>(playerDownSubtextures[0]));
            player1_Animation.addAnimation(Animations.WalkDown, new SpriteAnimation(new List<Subtexture>() { playerDownSubtextures[0], playerDownSubtextures[1], playerDownSubtextures[2], playerDownSubtextures[3] }));
            player1_Animation.addAnimation(Animations.WalkUp, new SpriteAnimation(new List<Subtexture>() { playerUpSubtextures[0], playerUpSubtextures[1], playerUpSubtextures[2], playerUpSubtextures[3] }));
            player1_Animation.addAnimation(Animations.WalkLeft, new SpriteAnimation(new List<Subtexture>() { playerSideSubtextures[0], playerSideSubtextures[1], playerSideSubtextures[2], playerSideSubtextures[3] }));
            // Right reuses the side frames; update mirrors them with flipX.
            player1_Animation.addAnimation(Animations.WalkRight, new SpriteAnimation(new List<Subtexture>() { playerSideSubtextures[0], playerSideSubtextures[1], playerSideSubtextures[2], playerSideSubtextures[3] }));

            
            setupInput();
            player1_Animation.play(Animations.WalkLeft, 0);

        }

        public override void update()
        {
            base.update();
            var motion = new Vector2(_xAxisInput.value, _yAxisInput.value);
            // With no key held the player does not move and the current animation is left running.
            if (motion == Vector2.Zero)
                return;

            // Vertical input wins over horizontal: motion (1, -1) gives WalkUp, and only Y == 0
            // falls through to left or right.
            var animation = motion.Y < 0 ? Animations.WalkUp : motion.Y > 0 ? Animations.WalkDown : motion.X < 0 ? Animations.WalkLeft : Animations.WalkRight;
            // Only WalkRight sets flipX, so the other animations are drawn unmirrored.
            player1_Animation.flipX = flip = animation == Animations.WalkRight;
            // Restarting only on a change keeps the walk cycle going instead of resetting to frame
            // 0 each frame.
            if (!player1_Animation.isAnimationPlaying(animation))
                player1_Animation.play(animation, 0);

            // Speed is 100 units per second per axis; at deltaTime 0.016, motion (1, 1) moves
            // (1.6, 1.6), about 2.26 units diagonally.
            _mover.move(motion * 100 * Time.deltaTime, out CollisionResult collisionResult);
        }
    }

}
