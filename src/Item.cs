/*
 * Defines pickups that move toward the camera with the stones and spin as they come. Each Item
 * keeps a type and a lane position. Its model comes from a static array that all items share,
 * filled on the first construction.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace SpaceWinnie{
    public enum ItemType
    {
        Shield,
        SpeedDown,
        SpeedUp,
        Star,
        Reverse
    }

    public enum Obstacle
    {
        Left,
        Center,
        Right,
    }

    public class Item : GameObject
    {
        public Item(Main main, ItemType itemType, float x, float z)
            : base(main)
        {
            this.x = x;
            this.z = z;
            this.itemType = itemType;
            if (itemModels == null)
            {
                // The array is indexed by the ItemType value, so these loads must stay in the
                // enum's order, Shield at 0 through Reverse at 4.
                itemModels = new Model[5];
                itemModels[0] = this.Main.Content.Load<Model>("item_shield");
                itemModels[1] = this.Main.Content.Load<Model>("item_speeddown");
                itemModels[2] = this.Main.Content.Load<Model>("item_speedup");
                itemModels[3] = this.Main.Content.Load<Model>("item_star");
                itemModels[4] = this.Main.Content.Load<Model>("item_reverse");
            }
 
        }

        public override void Update(GameTime gameTime)
        {
           
           z += speed;
           // Spin follows elapsed time: a 33 ms tick adds 0.165 radians.
           rot += gameTime.ElapsedGameTime.Milliseconds / 200f;
        }


        public override void Draw(GameTime gameTime)
        {
            foreach (ModelMesh mesh in itemModels[(int)itemType].Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.EnableDefaultLighting() ;

                    // Tips the model a quarter turn about x, spins it about y, then scales it and
                    // moves it to its spot.
                    effect.World = Matrix.CreateRotationX(1.57f) * Matrix.CreateRotationY(rot) * Matrix.CreateScale(0.01f) * Matrix.CreateTranslation(x, 0, z);


                    effect.View = Main.Camera.ViewMatrix;
                    effect.Projection = Main.Camera.ProjectionMatrix;
                }

                mesh.Draw();
            }
        }

        private static Model[] itemModels;

        private ItemType itemType;
    }
}
