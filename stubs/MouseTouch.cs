// Stand-in for the phone's touch screen, a device these machines lack. MonoGame DesktopGL reads no
// touch input, so this hands each left mouse press and release in the game window to the
// TouchPanel as a touch, in back-buffer pixels, through MonoGame's internal TouchPanel.AddEvent.
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace SpaceWinnie
{
    public class MouseTouch : GameComponent
    {
        private static readonly MethodInfo addEvent = typeof(TouchPanel).GetMethod("AddEvent",
            BindingFlags.NonPublic | BindingFlags.Static, null,
            new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2) }, null);
        private bool down;

        public MouseTouch(Game game) : base(game) { }

        public override void Update(GameTime gameTime)
        {
            MouseState mouse = Mouse.GetState();
            bool pressed = mouse.LeftButton == ButtonState.Pressed;
            // A press counts only inside the window; a release always ends the touch.
            if (pressed != down && (down || Game.GraphicsDevice.Viewport.Bounds.Contains(mouse.Position)))
            {
                down = pressed;
                Touch(down ? TouchLocationState.Pressed : TouchLocationState.Released, mouse.Position.ToVector2());
            }
        }

        internal static void Touch(TouchLocationState state, Vector2 position)
        {
            addEvent.Invoke(null, new object[] { 1, state, position });
        }
    }
}
