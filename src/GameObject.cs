using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace SpaceWinnie
{
    public class GameObject
    {
        /// <summary>
        /// The per-tick z step shared by every object; ObjectCollection.Update grows it by 0.5% each
        /// tick while it is below 1.
        /// </summary>
        public static float speed = 0.07f;
        private Main game;
        public Main Main { get { return game; } }

        internal float x, z;
        protected float rot;

        public virtual void Update(GameTime gameTime) { }
        public virtual void Draw(GameTime gameTime) { }

        public GameObject(Main game)
        {
            this.game = game;
        }
    }
}
