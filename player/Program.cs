// The start: `dotnet run --project player [-- SCENE]` plays the game from Bienvenida (or SCENE),
// one typed command a line, until the end of input or Application.Quit.
using System;

static class Program
{
    static int Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : "Bienvenida";
        Console.InputEncoding = System.Text.Encoding.UTF8;
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        if (!Scenes.Has(scene))
        {
            Console.Error.WriteLine($"no scene {scene}; the scenes are: {string.Join(", ", Scenes.Names)}");
            return 1;
        }
        new Player(scene, Console.Out).Run(Console.In);
        return 0;
    }
}
