// The start: builds the game's scenes and reads commands from standard input, one a line.
// Options: --seed N, --prefs FILE, --god (MenuControl.godMode), --wide (a 16:9 screen),
// --serve PORT (starts the stand-in level server on that port and points GAME_SERVER at it).
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;

public static class Program
{
	public static int Main(string[] args)
	{
		int seed = 1;
		string prefs = null;
		bool god = false, wide = false;
		StandInServer server = null;
		for (int i = 0; i < args.Length; i++) {
			switch (args[i]) {
			case "--seed": seed = int.Parse(args[++i], CultureInfo.InvariantCulture); break;
			case "--prefs": prefs = args[++i]; break;
			case "--god": god = true; break;
			case "--wide": wide = true; break;
			case "--serve":
				server = new StandInServer(int.Parse(args[++i], CultureInfo.InvariantCulture), LevelsFile());
				Environment.SetEnvironmentVariable("GAME_SERVER", server.Address);
				break;
			case "-h": case "--help":
				Console.WriteLine("usage: dotnet run --project host -- [--seed N] [--prefs FILE] [--god] [--wide] [--serve PORT] < commands");
				Console.WriteLine("commands: send <object>[n] <method> [arg] | type <object> <text> | pointer down|move <x> <y> | pointer up");
				Console.WriteLine("          key down|up <KeyCode> | wait <seconds> | frames <n> | show | prefs | quit");
				return 0;
			default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
			}
		}
		// No run reaches the hosts the code names: without --serve they point at a closed port here.
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER")))
			Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + FreePort());
		GameHost host = new GameHost(seed, prefs, god, wide, Console.Out, true);
		host.Run(Console.In, Console.Out);
		if (server != null) server.Dispose();
		return 0;
	}

	/// <summary>A loopback port nothing listens on (the system's pick, closed again at once).</summary>
	public static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	/// <summary>stubs/Server/levels.json, looked for upward from the program's folder and the current one.</summary>
	public static string LevelsFile()
	{
		foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
			for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent) {
				string f = Path.Combine(d.FullName, "stubs", "Server", "levels.json");
				if (File.Exists(f)) return f;
			}
		throw new FileNotFoundException("stubs/Server/levels.json not found");
	}
}
