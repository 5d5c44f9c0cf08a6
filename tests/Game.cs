using System;
using System.IO;
using System.Linq;
using Xunit;

// The engine stand-in keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example program on a PlayerPrefs file of its own and returns what typed lines print.
/// </summary>
static class Game {
	public static string Start(params string[] prefs){
		string file = Path.GetTempFileName();
		File.WriteAllLines(file, prefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS", file);
		return Capture(Program.Start);
	}

	public static string Play(params string[] lines){
		return Capture(() => { foreach (string line in lines) Program.Run(line); });
	}

	/// <summary>
	/// Opens level number from the menu, as a player does.
	/// </summary>
	public static string Level(int number, params string[] prefs){
		Start(prefs);
		return Play("send DrivebuttonClicked", "send LevelButtonClicked " + (number - 1));
	}

	public static int Count(string output, string line){
		return output.Split('\n').Count(l => l == line);
	}

	static string Capture(Action run){
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		run();
		return output.ToString().Replace("\r", "");
	}
}
