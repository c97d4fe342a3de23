/*
 * Moves and draws the player's rocket and runs the per-frame game flow. Winnie turns touch presses
 * on either screen half into a target lane among x -1.5, 0 and 1.5, and slides its drawn x toward
 * that lane. GameState owns the skybox, the rocket and the object collection, updating the rocket
 * before the objects and drawing the skybox first.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Input;

namespace SpaceWinnie
{
    public class Winnie
    {
        public float X
        {
            get { return targetX; }
            set { targetX = value; }
        }
        public Winnie(Main game) {
            winnie = game.Content.Load<Model>("rocket2");
            this.game = game;
            x = targetX = 0;
            // These are the two halves of the 800x480 back buffer: x 0–399 for left and 400–799
            // for right.
            left = new Rectangle(0, 0, 400, 480);
            right = new Rectangle(400, 0, 400, 480);
        }

        public void Update(GameTime gameTime)
        {
            TouchCollection touches = TouchPanel.GetState();
            foreach (TouchLocation touch in touches)
            {
                if (touch.State == TouchLocationState.Pressed)
                {
                    // A 1x1 rectangle at the touch point lets the half-screen rectangles test
                    // which side was hit. Only Pressed touches count, so a held finger shifts just
                    // one lane.
                    Rectangle touchRect = new Rectangle((int)touch.Position.X, (int)touch.Position.Y, 1, 1);
                    if (left.Intersects(touchRect))
                    {
                        // This check stops the target at the outer lane: from 0, a left press
                        // gives -1.5, and a second left press is ignored.
                        if (X != -1.5f)
                            X -= 1.5f;
                    }
                    if (right.Intersects(touchRect))
                    {
                        if (X != 1.5f)
                            X += 1.5f;
                    }
                }
            }

            // Steps of 0.375 cover the 1.5 gap between lanes in four updates. Both values are
            // exact in binary, so x lands on targetX, and the equality stops the motion.
            if (targetX > x)
                x += 0.375f;
            else if (targetX < x)
                x -= 0.375f;
        }

        public void Draw(GameTime gameTime)
        {
            foreach (ModelMesh mesh in winnie.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.EnableDefaultLighting();
                    // Shrinks the model to 1% and places it in its lane, 2 units down the negative
                    // z axis.
                    effect.World = Matrix.CreateScale(0.01f) * Matrix.CreateTranslation(x, 0, -2f);
                    effect.View = game.Camera.ViewMatrix;
                    effect.Projection = game.Camera.ProjectionMatrix;
                }

                mesh.Draw();
            }
        }

        private Main game;
        private Model winnie;
        private Rectangle left, right;
        private float x;
        
        private float targetX;
    }

    public class GameState : DrawableGameComponent
    {
        private Skybox skybox;
        private Winnie winnie;
        private ObjectCollection objects;

        public GameState(Main game)
            : base(game)
        {
            skybox = new Skybox(game);
            winnie = new Winnie(game);
            objects = new ObjectCollection(game);
        }

        public override void Update(GameTime gameTime)
        {
            winnie.Update(gameTime);
            objects.Update(gameTime);
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            skybox.Draw(gameTime);
            winnie.Draw(gameTime);
            objects.Draw(gameTime);
            base.Draw(gameTime);
        }

        internal static Vector3 LightYellowVector = Color.LightYellow.ToVector3();
    }
}
