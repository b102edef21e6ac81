// The start: builds the game's scenes and reads commands from standard input, one a line.
// Options: --seed N, --prefs FILE, --god (MenuControl.godMode), --wide (a 16:9 screen).
using System;
using System.Globalization;

public static class Program
{
	public static int Main(string[] args)
	{
		int seed = 1;
		string prefs = null;
		bool god = false, wide = false;
		for (int i = 0; i < args.Length; i++) {
			switch (args[i]) {
			case "--seed": seed = int.Parse(args[++i], CultureInfo.InvariantCulture); break;
			case "--prefs": prefs = args[++i]; break;
			case "--god": god = true; break;
			case "--wide": wide = true; break;
			case "-h": case "--help":
				Console.WriteLine("usage: dotnet run --project host -- [--seed N] [--prefs FILE] [--god] [--wide] < commands");
				Console.WriteLine("commands: send <object>[n] <method> [arg] | type <object> <text> | pointer down|move <x> <y> | pointer up");
				Console.WriteLine("          key down|up <KeyCode> | wait <seconds> | frames <n> | show | prefs | quit");
				return 0;
			default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
			}
		}
		GameHost host = new GameHost(seed, prefs, god, wide, Console.Out, true);
		host.Run(Console.In, Console.Out);
		return 0;
	}
}
