/*
 * Runs a 270x270 touch button whose top-left corner is at (105,165). Each UpdateButton call drains
 * the pending touch gestures. A tap or hold inside bounds marks a press, which shows the pressed
 * texture for 500 ms and asks Play_Uh for a grunt. Play_Uh picks one of two sounds at random and
 * allows at most one every 150 ms. Both delays are millisecond timers that count down in
 * UpdateButton, and DrawButton chooses the texture from pressed_timer. LoadButton must run before
 * the other methods.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace RickRossButton
{
    class Button
    {
        static Random random = new Random();
        Vector2 position = new Vector2(105, 165);
        private bool pressed = false;
        private Texture2D texture;
        private Texture2D pressed_texture;
        private Rectangle bounds;

        private SoundEffect Uh1;
        private SoundEffect Uh2;
        private float uhTimer = 0;
        private float pressed_timer = 0;

        public Button()
        {
            bounds = new Rectangle((int)position.X, (int)position.Y, 270, 270);
        }

        public void LoadButton(Microsoft.Xna.Framework.Content.ContentManager Content)
        {
            texture = Content.Load<Texture2D>("button");
            pressed_texture = Content.Load<Texture2D>("button_pressed");

            Uh1 = Content.Load<SoundEffect>("grunt1");
            Uh2 = Content.Load<SoundEffect>("grunt2");
        }

        public void UpdateButton(GameTime gametime)
        {
            // The loop reads every queued gesture. Only Tap and Hold change pressed, so any other
            // gesture later in the same queue keeps the last value; if that value is true, it also
            // restarts pressed_timer and calls Play_Uh again.
            while (TouchPanel.IsGestureAvailable)
            {
                GestureSample gesture = TouchPanel.ReadGesture();

                if (gesture.GestureType == GestureType.Tap)
                {
                    if (bounds.Contains(gesture.Position))
                        pressed = true;
                    else
                        pressed = false;
                }

                if (gesture.GestureType == GestureType.Hold)
                {
                    if (bounds.Contains(gesture.Position))
                        pressed = true;
                    else
                        pressed = false;
                }

                if (pressed)
                {
                    pressed_timer = 500;
                    Play_Uh();
                }
            }
            // Right after the loop empties the queue, this normally holds, so pressed lasts only
            // within one update. The visible press comes from pressed_timer instead.
            if (!TouchPanel.IsGestureAvailable)
                pressed = false;

            // Both timers can drop below zero. The checks only test for greater than zero or at
            // most zero, so the overshoot does no harm.
            if (uhTimer > 0)
                uhTimer -= (float)gametime.ElapsedGameTime.TotalMilliseconds;

            if (pressed_timer > 0)
                pressed_timer -= (float)gametime.ElapsedGameTime.TotalMilliseconds;
        }

        private void Play_Uh()
        {
            if (uhTimer <= 0)
            {
                // Next(2) returns 0 or 1, which gives each sound an even chance.
                if (random.Next(2) == 0)
                    Uh1.Play();
                else
                    Uh2.Play();

                // Two presses 100 ms apart give only one grunt, but each press still resets
                // pressed_timer to 500.
                uhTimer = 150;
            }
        }

        public void DrawButton(SpriteBatch sbatch)
        {
            // Both textures are drawn at their own size from position, not scaled to bounds.
            if (pressed_timer > 0)
                sbatch.Draw(pressed_texture, position, Color.White);
            else
                sbatch.Draw(texture, position, Color.White);
        }
    }
}
