namespace RickRossButton
{
    /// <summary>
    /// The start, the part the phone's host played: creates the game and runs it.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            using (Game1 game = new Game1())
            {
                game.Components.Add(new MouseTouch(game));
                game.Run();
            }
        }
    }
}
