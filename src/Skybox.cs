/*
 * Loads the skybox model once and draws it scaled up fifteenfold and lowered 45 units, using the
 * shared camera's view and projection. Update does nothing.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace SpaceWinnie
{
    public class Skybox
    {
        private Model skybox;
        private Main game;

        public Skybox(Main game)
        {
            skybox = game.Content.Load<Model>("skybox");
            this.game = game;
        }

        public void Update(GameTime gameTime)
        {

        }

        public void Draw(GameTime gameTime)
        {
            foreach (ModelMesh mesh in skybox.Meshes)
            {

                foreach (BasicEffect effect in mesh.Effects)
                {
                    // Unlike the other models, it keeps the effect's lighting settings as loaded.
                    effect.World = Matrix.CreateScale(15f) * Matrix.CreateTranslation(0, -45f, 0);

                    effect.View = game.Camera.ViewMatrix;
                    effect.Projection = game.Camera.ProjectionMatrix ;
                }

                mesh.Draw();
            }
        }
    }
}
