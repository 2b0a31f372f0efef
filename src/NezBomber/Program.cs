/*
 * Entry point: Main runs a Nez.Core game with a 1008x1008 window and Content folder, which fixes a
 * matching pixel-perfect design resolution and starts MasterGame.
 */
using System;

namespace NezBomber
{
    public class NezBomber : Nez.Core
    {
        public NezBomber()
            : base(1008, 1008, false, true, "Nez", "Content")
        {
        }

        protected override void Initialize()
        {
            base.Initialize();

            // Design size equals the window size, so each game pixel is one screen pixel.
            Nez.Scene.setDefaultDesignResolution(1008, 1008, Nez.Scene.SceneResolutionPolicy.ShowAllPixelPerfect, 0,0);

            Nez.Core.scene = new MasterGame();
        }

        protected override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            base.Update(gameTime);
        }

    }
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            using (var game = new NezBomber())
            {
                game.Run();
            }
        }
    }
}
