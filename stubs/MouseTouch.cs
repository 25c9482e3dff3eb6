// Stand-in for the phone's touch screen, a device the desktop has not got: MonoGame's desktop build never
// feeds TouchPanel, so each update this hands the mouse's left button to TouchPanel as the one touch point.
// TouchPanel's own recognizer then makes the gestures the game enabled: a click is a Tap, a still press of
// about a second a Hold.
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace RickRossButton
{
    class MouseTouch : GameComponent
    {
        // TouchPanel.AddEvent(int id, TouchLocationState state, Vector2 position, bool isMouse) is internal.
        static readonly MethodInfo addEvent = typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.Static | BindingFlags.NonPublic,
            null, new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2), typeof(bool) }, null);
        private bool down = false;

        public MouseTouch(Game game) : base(game)
        {
            TouchPanel.EnableMouseGestures = true;
        }

        public override void Update(GameTime gameTime)
        {
            MouseState mouse = Mouse.GetState();
            bool pressed = mouse.LeftButton == ButtonState.Pressed;

            if (pressed || down)
            {
                TouchLocationState state = !pressed ? TouchLocationState.Released : down ? TouchLocationState.Moved : TouchLocationState.Pressed;
                addEvent.Invoke(null, new object[] { 0, state, new Vector2(mouse.X, mouse.Y), true });
            }
            down = pressed;
        }
    }
}
