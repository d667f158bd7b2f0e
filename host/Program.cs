// Starts the game: `dotnet run --project host -- [--save DIR] [--seed N]`, then one command a line on standard input.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        string save = "save";
        int seed = Environment.TickCount;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--save") save = args[i + 1];
            else if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
        }
        Game game = Game.Build(save, seed);
        Console.WriteLine("Case Simulator 2 started (save folder " + save + ", seed " + seed + "). Commands: tap NAME, wait SECONDS, type TEXT, enter, show NAME, quit");
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.Write(game.Run(line));
        }
    }
}
