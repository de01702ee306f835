namespace JaldaZa
{
    class answer
    {
        public string[] Answer;
        public int Right;
        public string Question;

        public answer()
        {
            Answer = new string[4];
        }
    }

#if WINDOWS || XBOX
    static class Program
    {
        static void Main(string[] args)
        {
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
#endif
}
