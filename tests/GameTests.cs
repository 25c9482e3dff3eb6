/*
 * Drives one shared Game1 frame by frame and checks what it shows by comparing back-buffer pixels
 * with texels of the same content textures, so no colour is written out by hand. Quote and Banner
 * are also drawn alone onto an off-screen 480x100 target to measure what they put down. Touches go
 * straight into TouchPanel through its non-public AddEvent. Every test works on the same game, so
 * parallel runs are turned off and each test that touches the screen ends with the finger lifted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using RickRossButton;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ButtonGame.Tests
{
    /// <summary>
    /// Runs Game1 frame by frame, as Program starts it, and reads back what it drew.
    /// </summary>
    public class GameTests
    {
        // One game for all: a disposed game takes the sound device with it.
        static readonly Game1 game = new Game1();

        /// <summary>
        /// Runs once before the first test, so every test starts with two frames already run.
        /// </summary>
        static GameTests()
        {
            // Pixels read after the very first frame come back empty.
            Frames(2);
        }

        static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                game.RunOneFrame();
        }

        /// <summary>
        /// The buffer is read row by row, so a pixel's index is y * 480 + x.
        /// </summary>
        static Color[] Screen()
        {
            Color[] screen = new Color[480 * 800];
            game.GraphicsDevice.GetBackBufferData(screen);
            return screen;
        }

        static Color Pixel(int x, int y)
        {
            // For example, (240, 300) is index 300 * 480 + 240 = 144240.
            return Screen()[y * 480 + x];
        }

        /// <summary>
        /// Loads the texture by its content name and copies out the 1x1 rectangle at (x, y).
        /// </summary>
        static Color Texel(string texture, int x, int y)
        {
            Color[] texel = new Color[1];
            game.Content.Load<Texture2D>(texture).GetData(0, new Rectangle(x, y, 1, 1), texel, 0, 1);
            return texel[0];
        }

        /// <summary>What draw puts on a clear 480x100 strip.</summary>
        static Color[] Strip(Action<SpriteBatch> draw)
        {
            // Clearing to transparent means any alpha above zero marks exactly what draw put down.
            // The target is unset before GetData so the game draws to the back buffer again.
            using (RenderTarget2D target = new RenderTarget2D(game.GraphicsDevice, 480, 100))
            using (SpriteBatch sbatch = new SpriteBatch(game.GraphicsDevice))
            {
                game.GraphicsDevice.SetRenderTarget(target);
                game.GraphicsDevice.Clear(Color.Transparent);
                sbatch.Begin();
                draw(sbatch);
                sbatch.End();
                game.GraphicsDevice.SetRenderTarget(null);
                Color[] strip = new Color[480 * 100];
                target.GetData(strip);
                return strip;
            }
        }

        /// <summary>The box around what the quote draws.</summary>
        static Rectangle Shown(Quote quote)
        {
            // Keeps the indices of pixels with any alpha; if nothing was drawn, Min throws.
            int[] drawn = Strip(quote.DrawQuote).Select((c, i) => c.A > 0 ? i : -1).Where(i => i >= 0).ToArray();
            // Index 1205 is column 1205 % 480 = 245, row 1205 / 480 = 2.
            int left = drawn.Min(i => i % 480), top = drawn.Min(i => i / 480);
            // Both edges count, so a single pixel gives a 1x1 box.
            return new Rectangle(left, top, drawn.Max(i => i % 480) - left + 1, drawn.Max(i => i / 480) - top + 1);
        }

        static void Step(Quote quote, int milliseconds)
        {
            // Integer division drops any remainder: 995 ms runs 99 updates of 10 ms.
            for (int i = 0; i < milliseconds / 10; i++)
                quote.UpdateQuote(new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(10)));
        }

        /// <summary>A touch on the phone's screen, as its driver hands it to TouchPanel.</summary>
        static void Touch(TouchLocationState state, int x, int y)
        {
            // The last argument marks the event as not coming from a mouse.
            typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.Static | BindingFlags.NonPublic, null,
                new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2), typeof(bool) }, null)
                .Invoke(null, new object[] { 0, state, new Vector2(x, y), false });
        }

        static void Tap(int x, int y)
        {
            // One frame runs between press and release so each reaches the game on its own update.
            // Two more frames follow so the result is drawn before Pixel reads it.
            Touch(TouchLocationState.Pressed, x, y);
            Frames(1);
            Touch(TouchLocationState.Released, x, y);
            Frames(2);
        }

        [Fact]
        public void StartDrawsTheBannerWithAQuoteAndTheButton()
        {
            // The first piece drops in from above the banner; it is in sight within a second.
            Color banner = Texel("banner", 2, 98);
            Color[] screen = Screen();
            // Polls for up to 60 frames until any pixel in rows 0 to 97 differs from the banner
            // background.
            for (int i = 0; i < 60 && !screen.Take(480 * 98).Any(c => c != banner); i++)
            {
                Frames(1);
                screen = Screen();
            }

            Assert.Equal(banner, screen[98 * 480 + 2]);
            Assert.Contains(screen.Take(480 * 98), c => c != banner);
            Assert.Equal(Texel("button", 135, 135), screen[300 * 480 + 240]);
        }

        [Fact]
        public void QuoteShowsItsPiecesInTurnForTheirOwnTimes()
        {
            // A narrow "i" shown for 1000 ms, then eight wide letters shown for 2000 ms.
            Quote quote = new Quote(new List<Tuple<string, float>> { Tuple.Create("i", 1000f), Tuple.Create("WWWWWWWW", 2000f) });

            // After 990 ms the first piece is still shown. At 1200 ms the second piece is 200 ms
            // in and still higher. At 1490 ms it sits lower.
            Step(quote, 990);
            Rectangle first = Shown(quote);
            Step(quote, 210);
            Rectangle dropping = Shown(quote);
            Step(quote, 290);
            Rectangle second = Shown(quote);

            Assert.True(second.Width > 4 * first.Width);
            Assert.True(dropping.Top < second.Top);

            // That makes 2990 ms, just under the 3000 ms total. The next 10 ms reach it, and the
            // quote ends.
            Step(quote, 1500);
            Assert.True(quote.Alive);
            Step(quote, 10);
            Assert.False(quote.Alive);
        }

        [Fact]
        public void BankNeverHandsBackTheQuoteJustShown()
        {
            // The private pieces list is read by reflection and compared item by item, so a quote
            // counts as repeated when its pieces match in order.
            FieldInfo pieces = typeof(Quote).GetField("pieces", BindingFlags.NonPublic | BindingFlags.Instance);
            var shown = (List<Tuple<string, float>>)pieces.GetValue(QuoteBank.Get());
            for (int i = 0; i < 200; i++)
            {
                var next = (List<Tuple<string, float>>)pieces.GetValue(QuoteBank.Get());
                Assert.False(next.SequenceEqual(shown));
                shown = next;
            }
        }

        [Fact]
        public void BannerTakesANewQuoteOnceItsQuoteIsDone()
        {
            Banner banner = new Banner();
            banner.LoadBanner(game.Content);

            // Each long update ends one piece; no quote has more than five.
            for (int i = 0; i < 5; i++)
                banner.UpdateBanner(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(6)));
            // Then 40 updates of 10 ms, 400 ms in all, before the strip is checked for anything
            // besides the background.
            for (int i = 0; i < 40; i++)
                banner.UpdateBanner(new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(10)));

            Color background = Texel("banner", 2, 98);
            Assert.Contains(Strip(banner.DrawBanner), c => c != background);
        }

        [Fact]
        public void TapLightsTheButtonFor500msOnlyInsideIt()
        {
            Tap(240, 300);
            Assert.Equal(Texel("button_pressed", 135, 135), Pixel(240, 300));

            // 500 ms of game time at 60 updates a second.
            Frames(31);
            Assert.Equal(Texel("button", 135, 135), Pixel(240, 300));

            // (50, 700) lies outside the button, so its pixel stays unpressed.
            Tap(50, 700);
            Assert.Equal(Texel("button", 135, 135), Pixel(240, 300));
        }

        [Fact]
        public void HoldingStillOnTheButtonLightsIt()
        {
            Touch(TouchLocationState.Pressed, 240, 300);
            // Keeps the finger down for up to 90 frames, stopping as soon as the pressed image
            // shows.
            for (int i = 0; i < 90 && Pixel(240, 300) != Texel("button_pressed", 135, 135); i++)
                Frames(1);
            Assert.Equal(Texel("button_pressed", 135, 135), Pixel(240, 300));

            // The finger is lifted and the 500 ms light waited out, so the next test finds the
            // button unpressed.
            Touch(TouchLocationState.Released, 240, 300);
            Frames(31);
        }
    }
}
