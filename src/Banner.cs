/*
 * Shows a 480x100 banner at the top-left of the screen with a rotating quote over it. The
 * constructor takes a first quote from QuoteBank. LoadBanner loads the background and sets the one
 * static font that every Quote draws with. UpdateBanner advances the current quote and replaces it
 * once it has no pieces left, and DrawBanner paints the background and then the quote. LoadBanner
 * must run before DrawBanner, since the texture and the font are null until then.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace RickRossButton
{
    class Banner
    {
        private Vector2 position = Vector2.Zero;
        private Rectangle bounds;
        private Texture2D background;

        private Quote quote;

        public Banner()
        {
            // bounds is computed once here from position, so changing position later does not move
            // the banner.
            bounds = new Rectangle((int)position.X, (int)position.Y, 480, 100);
            quote = QuoteBank.Get();
        }

        public void LoadBanner(Microsoft.Xna.Framework.Content.ContentManager Content)
        {
            background = Content.Load<Texture2D>("banner");

            Quote.font = Content.Load<SpriteFont>("MessageBoxFont");
        }

        public void UpdateBanner(GameTime gametime)
        {
            if (quote != null)
            {
                quote.UpdateQuote(gametime);

                // QuoteBank.Get rebuilds its quotes on each call, so the replacement is a fresh
                // Quote with all its pieces, and it is never the same quote index as the last one
                // handed out.
                if (!quote.Alive)
                    quote = QuoteBank.Get();
            }
        }

        public void DrawBanner(SpriteBatch sbatch)
        {
            sbatch.Draw(background, bounds, Color.White);
            if (quote != null)
                quote.DrawQuote(sbatch);
        }
    }
}
