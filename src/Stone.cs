/*
 * Draws the meteorite obstacle that fills one lane of each row. Its model is loaded into a static
 * field on the first construction and shared by all stones.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace SpaceWinnie{
    public class Stone : GameObject
    {
        private static Model stone;

        public Stone(Main game, float x, float z) : base(game) {
            this.x = x;
            this.z = z;
            if (stone == null)
                stone = game.Content.Load<Model>("meteorite");
        }

        public override void Update(GameTime gameTime)
        {
            // Moves by the shared speed, as items do, so a stone keeps its place within its row.
            z += speed;
            rot += gameTime.ElapsedGameTime.Milliseconds / 200f;
        }


        public override void Draw(GameTime gameTime)
        {
            foreach (ModelMesh mesh in stone.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    // Turns on all three directional lights in the shared light yellow instead of
                    // calling EnableDefaultLighting as Item does.
                    effect.LightingEnabled = true;
                    effect.DirectionalLight0.Enabled = true;
                    effect.DirectionalLight0.DiffuseColor = GameState.LightYellowVector;

                    effect.DirectionalLight1.Enabled = true;
                    effect.DirectionalLight1.DiffuseColor = GameState.LightYellowVector;


                    effect.DirectionalLight2.Enabled = true;
                    effect.DirectionalLight2.DiffuseColor = GameState.LightYellowVector;

                    // Using the same angle about x and y makes the rock tumble.
                    effect.World = Matrix.CreateRotationX(rot) * Matrix.CreateRotationY(rot) * Matrix.CreateScale(0.01f) * Matrix.CreateTranslation(x, 0, z);
                    effect.View = Main.Camera.ViewMatrix;
                    effect.Projection = Main.Camera.ProjectionMatrix;
                }

                mesh.Draw();
            }
        }
    }
}
