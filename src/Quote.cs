/*
 * QuoteBank holds ten scripted quotes. Each quote is a list of text pieces, and each piece has a
 * display time in milliseconds. Get hands out a Quote chosen at random, never the same index twice
 * in a row. A Quote shows its pieces one at a time: UpdateQuote adds up elapsed time, drops the
 * current piece once its time has passed and slides the next piece down from above, and Alive
 * turns false when no pieces remain. DrawQuote centers the current piece at x=240 in the shared
 * static font, which Banner.LoadBanner sets.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace RickRossButton
{
    public static class QuoteBank
    {
        /// <summary>
        /// Starts empty. The static constructor fills it and Get refills it.
        /// </summary>
        private static List<Quote> Quotes = new List<Quote>();
        /// <summary>
        /// This is the opening piece of both Quote9 and Quote10.
        /// </summary>
        private static readonly string fact = "Rick Ross's real name is William Leonard Roberts";

        /// <summary>
        /// Each tuple holds the text and its duration in milliseconds. For example, this quote
        /// stays on screen for 3500+3000+5000 = 11.5 seconds in total. The "\n" in some pieces
        /// splits them over two lines.
        /// </summary>
        private static List<Tuple<string, float>> Quote1 = new List<Tuple<string, float>>() { 
        createPiece("You came here because his tits turn you on...", 3500),
        createPiece("You sick pervert", 3000),
        createPiece("Rick Ross is not a piece of meat", 5000)};
        
        private static List<Tuple<string, float>> Quote2 = new List<Tuple<string, float>>() { 
        createPiece("Rick Ross Says:", 3000),
        createPiece("Click More Ads!", 3000)};
        
        private static List<Tuple<string, float>> Quote3 = new List<Tuple<string, float>>() { 
        createPiece("Rick Ross ToolTip: Cick the UH! button to hear an UH!", 5000)};
        
        private static List<Tuple<string, float>> Quote4 = new List<Tuple<string, float>>() { 
        createPiece("Rick Ross Says: ", 3000),
        createPiece("To be a Boss, don't forget to floss!", 4000)};
        
        private static List<Tuple<string, float>> Quote5 = new List<Tuple<string, float>>() { 
        createPiece("Click the ad to buy a developer\nhalf a pack of Ramen Noodles", 5000)};
        
        private static List<Tuple<string, float>> Quote6 = new List<Tuple<string, float>>() { 
        createPiece("Rick Ross probably can't swim", 3000), 
        createPiece("Rick Ross definitely can't fly...", 3000), 
        createPiece("That's a fact", 5000)};
        
        private static List<Tuple<string, float>> Quote7 = new List<Tuple<string, float>>() { 
        createPiece("Remember \"Clippy\" the helpful paperclip\nfrom MS WORD?", 3000), 
        createPiece("Rick Ross is a lot like clippy from MS WORD..\nhe's here to help", 3000), 
        createPiece("Fun Fact: People used to call Rick Ross\n\"Clippy\" back in the day...", 3000), 
        createPiece("Because of all the amunition he carried", 3000), 
        createPiece("I made that up", 5000)};
        
        private static List<Tuple<string, float>> Quote8 = new List<Tuple<string, float>>() { 
        createPiece("\"UH!\"... sounds pretty cool", 3000), 
        createPiece("It's also the perfect phrase to use while choking", 4000)};
        
        private static List<Tuple<string, float>> Quote9 = new List<Tuple<string, float>>() { 
        createPiece(fact, 3000), 
        createPiece("You can put that right into the\n\"who the fuck cares\" portion of your brain", 4000)};
        
        private static List<Tuple<string, float>> Quote10 = new List<Tuple<string, float>>() { 
        createPiece(fact, 3000), 
        createPiece("Don't worry, that won't be a question\nin your upcoming Mcodonald's interview", 4000)};

        private static Random random = new Random();
        /// <summary>
        /// previous starts at 0, so the first Get never returns Quote1.
        /// </summary>
        private static int previous = 0;

        public static Quote Get()
        {
            // Rebuilding creates new Quote objects, so a quote whose pieces were used up earlier
            // is never handed out again empty.
            addQuotes();
            int index = random.Next(Quotes.Count);

            // Each reroll has a 9 in 10 chance of a different index. The list needs at least two
            // quotes: with one, every draw equals previous and the loop never exits.
            while (index == previous)
                index = random.Next(Quotes.Count);

            // If indexing throws, Get falls back to a fresh Quote built from Quote1's pieces.
            try
            {
                previous = index;
                return Quotes[index];
            }
            catch { return new Quote(Quote1); };
        }

        private static Tuple<string, float> createPiece(string piece, float time) { return new Tuple<string, float>(piece, time); }

        static QuoteBank()
        {
            addQuotes();
        }

        private static void addQuotes()
        {
            Quotes = new List<Quote>();
            Quotes.Add(new Quote(Quote1));
            Quotes.Add(new Quote(Quote2));
            Quotes.Add(new Quote(Quote3));
            Quotes.Add(new Quote(Quote4));
            Quotes.Add(new Quote(Quote5));
            Quotes.Add(new Quote(Quote6));
            Quotes.Add(new Quote(Quote7));
            Quotes.Add(new Quote(Quote8));
            Quotes.Add(new Quote(Quote9));
            Quotes.Add(new Quote(Quote10));
        }
    }

    public class Quote
    {
        public static SpriteFont font;
        private float timer = 0;
        private Color thecolor = Color.Black;

        public bool Alive { get { return pieces.Count > 0; } }

        private List<Tuple<string, float>> pieces = new List<Tuple<string, float>>();

        private static Random random = new Random();

        /// <summary>
        /// Starts above the banner and slides down toward 50.
        /// </summary>
        private float y_position = -25;

        public Quote(List<Tuple<string, float>> pieces)
        {
            // Copying the list means that removing pieces never shrinks the shared QuoteN lists. A
            // null argument leaves pieces null.
            this.pieces = pieces == null ? null : new List<Tuple<string, float>>(pieces);
            // Next(155, 255) excludes 255, so each channel falls in 155..254 and the color is
            // always light.
            thecolor = new Color(random.Next(155, 255), random.Next(155, 255), random.Next(155, 255));
        }

        public void UpdateQuote(GameTime gametime)
        {
            if (Alive)
            {
                timer += (float)gametime.ElapsedGameTime.TotalMilliseconds;

                // For a 3000 ms piece, once the timer reaches 3000 the piece is removed, the timer
                // restarts at 0 (dropping any overshoot) and the next piece re-enters from y =
                // -20.
                if (timer >= pieces[0].Item2)
                {
                    pieces.RemoveAt(0);
                    timer = 0;
                    y_position = -20;
                }

                // The text moves down 2 pixels per update. Starting from -20, it takes 35 updates
                // to settle at 50.
                if (y_position < 50)
                    y_position += 2;
                else
                    y_position = 50;
            }
        }

        public void DrawQuote(SpriteBatch sbatch)
        {
            if (Alive)
            {
                // y_position is the vertical center of the text, and 240 is half the 480-pixel
                // banner width. A white copy is drawn one pixel higher, then the colored copy on
                // top, which leaves a light edge along the top of the text.
                sbatch.DrawString(font, pieces[0].Item1, new Vector2(240 - (font.MeasureString(pieces[0].Item1).X / 2), y_position - (font.MeasureString(pieces[0].Item1).Y / 2) - 1), Color.White);
                sbatch.DrawString(font, pieces[0].Item1, new Vector2(240 - (font.MeasureString(pieces[0].Item1).X / 2), y_position - (font.MeasureString(pieces[0].Item1).Y / 2)), thecolor);
            }
        }
    }
}
