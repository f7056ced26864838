// Runs the example (the host) in its own process and folder, as a player starts the game, and
// returns what it printed. The scripts keep state in statics, so each start is a new process;
// the folder keeps the PlayerPrefs file, so a second start in it sees the first one's progress.
using System;
using System.Diagnostics;
using System.IO;

public static class Play
{
	public static string NewFolder()
	{
		var folder = Path.Combine(Path.GetTempPath(), "drift-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		return folder;
	}

	public static string Start(params string[] actions)
	{
		return In(NewFolder(), actions);
	}

	public static string In(string folder, params string[] actions)
	{
		var info = new ProcessStartInfo("dotnet")
		{
			WorkingDirectory = folder,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
			UseShellExecute = false,
		};
		info.ArgumentList.Add(typeof(Kit).Assembly.Location);
		foreach (var action in actions)
		{
			info.ArgumentList.Add(action);
		}
		using (var process = Process.Start(info))
		{
			var error = process.StandardError.ReadToEndAsync();
			var output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			if (process.ExitCode != 0)
			{
				throw new Exception("the example failed (" + process.ExitCode + "):\n" + output + error.Result);
			}
			return output;
		}
	}
}
