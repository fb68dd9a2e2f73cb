using System;

namespace Example
{
    /// <summary>
    /// Starts the game: one command a line from standard input until it ends (see README.md).
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Scene scene = new Scene(Console.Out);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length == 0) continue;
                try
                {
                    scene.Run(line);
                }
                catch (Exception e)
                {
                    // As the engine does, an error in a script is logged and the game goes on.
                    Console.WriteLine("error: " + e.Message);
                }
            }
        }
    }
}
