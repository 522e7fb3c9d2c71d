/*
 * Runs the score server and the host as separate dotnet processes and checks the ranking labels on
 * the Survival game-over screen. The host's HTTP traffic is sent to the server through the
 * http_proxy variable. With sharing off, both labels read DISABLED.
 */
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

// The game-over screen's online ranking after a Survival game: asked of the score server stand-in through the proxy setting.
public class OnlineRankingTests {

	[Fact]
	public void SurvivalGameOverShowsTheOnlineRankWhenSharingIsOn(){
		string scores = Path.GetTempFileName(), prefs = Path.GetTempFileName();
		// The scores file lists the known scores, and the prefs turn ShareData on so the game asks
		// for its rank.
		File.WriteAllText(scores, "0\n0\n0\n100\n");
		File.WriteAllText(prefs, "i\tShareData\t1\n");
		// Binding to port 0 gets a free port from the system; it is released so the score server
		// can bind it.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		using(Process server = Start("ScoreServer.dll", port + " " + scores)){
			// Reading the server's first output line holds the game back until the server has
			// printed it.
			server.StandardOutput.ReadLine();
			using(Process game = Start("Host.dll", "Survival --seconds 10 --prefs " + prefs, port)){
				string lines = game.StandardOutput.ReadToEnd();
				game.WaitForExit();
				// The server only has to serve this one game, so it is killed once the game exits.
				server.Kill();
				// The asked score 0 ranks 2nd of 5 (one known score above it): 100 - 2/5 = 60%, a B.
				Assert.Contains("panel GameOverPanel shown", lines);
				Assert.Contains("text RankLabel: 2\n", lines);
				Assert.Contains("text PercentileLabel: 60% (B)", lines);
			}
		}
		File.Delete(scores);
		File.Delete(prefs);
	}

	[Fact]
	public void SurvivalGameOverShowsDisabledWhenSharingIsOff(){
		string[] lines = Play.Run("Survival", "--seconds", "10");
		Assert.True(Play.Has(lines, "panel GameOverPanel shown"));
		Assert.True(Play.Has(lines, "text RankLabel: DISABLED"));
		Assert.True(Play.Has(lines, "text PercentileLabel: DISABLED"));
	}

	private static Process Start(string program, string arguments, int proxyPort = 0){
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, program) + " " + arguments);
		start.RedirectStandardOutput = true;
		// Both spellings of no_proxy are removed so a loopback exclusion cannot bypass the proxy.
		if(proxyPort > 0){
			start.Environment["http_proxy"] = "http://127.0.0.1:" + proxyPort;
			start.Environment.Remove("no_proxy");
			start.Environment.Remove("NO_PROXY");
		}
		return Process.Start(start);
	}
}
