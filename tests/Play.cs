using System;
using System.IO;
using System.Linq;

// Runs the host as a player runs it and hands back the lines it printed; a script's exception fails the test.
public static class Play {

	public static string[] Run(params string[] args){
		StringWriter output = new StringWriter();
		Program.Run(args, output);
		// Blank lines are dropped and '\r' trimmed, so output with CRLF line endings compares the
		// same.
		string[] lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(line => line.TrimEnd('\r')).ToArray();
		foreach(string line in lines){
			// Any line holding " exception " throws here, before the caller sees the lines.
			if(line.Contains(" exception ")){ throw new Exception("a script failed: " + line); }
		}
		return lines;
	}

	public static bool Has(string[] lines, string text){
		// Substring match, so a text still matches after a time prefix.
		return lines.Any(line => line.Contains(text));
	}
}
