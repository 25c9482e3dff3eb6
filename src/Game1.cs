/*
 * Sets up a 480x800 back buffer and loads the banner and the button through the content manager.
 * Each frame it updates the banner before the button, after checking for the first gamepad's Back
 * button, which exits. It then clears to black and draws the banner and the button, in that order.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace RickRossButton
{
    /// <summary>
    /// The game on a 480x800 portrait screen: the banner strip at the top and the button below it.
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        Banner banner = new Banner();
        Button button = new Button();

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 480;
            graphics.PreferredBackBufferHeight = 800;
            // LoadContent hands this manager to LoadBanner and LoadButton, so their asset names
            // are looked up under this folder.
            Content.RootDirectory = "Content";

            // The two gestures Button.UpdateButton reads; none arrive unless enabled.
            TouchPanel.EnabledGestures = GestureType.Tap | GestureType.Hold;
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            banner.LoadBanner(Content);
            button.LoadButton(Content);
        }

        protected override void Update(GameTime gameTime)
        {
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                this.Exit();

            banner.UpdateBanner(gameTime);
            button.UpdateButton(gameTime);

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            // Both draws share one Begin/End pair, so the button is drawn after the banner and
            // lies on top wherever they overlap.
            spriteBatch.Begin();
            banner.DrawBanner(spriteBatch);
            button.DrawButton(spriteBatch);
            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
