// Stand-in for the game's online score server (www.scores.example), which can't be had here.
// Listens on 127.0.0.1:PORT and answers getRanking.php?&score=N with "rank,total": the asked score's rank
// among the scores in the file (one a line) and the number of scores, the asked one counted.
// Requests may come as to a web proxy (the request line carries the whole URL) or directly.
// Usage: dotnet run --project stubs/ScoreServer -- PORT SCORES_FILE
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

public static class ScoreServer {

	public static void Main(string[] args){
		int port = int.Parse(args[0]);
		string scoresFile = args[1];
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine("ScoreServer listening on 127.0.0.1:" + port);
		while(true){
			using(TcpClient client = listener.AcceptTcpClient()){
				try{
					Answer(client.GetStream(), scoresFile);
				}
				catch(IOException){
					// The client hung up before its answer was written: that answer ends, the next requests are answered.
				}
			}
		}
	}

	private static void Answer(NetworkStream stream, string scoresFile){
		StreamReader reader = new StreamReader(stream, Encoding.ASCII);
		string requestLine = reader.ReadLine() ?? "";
		while(!string.IsNullOrEmpty(reader.ReadLine())){}

		string[] parts = requestLine.Split(' ');
		string target = parts.Length > 1 ? parts[1] : "";
		string status = "404 Not Found";
		string body = "";
		int query = target.IndexOf("getRanking.php?");
		if(query >= 0){
			string scoreValue = target.Substring(query + "getRanking.php?".Length).Split('&')
				.Where(pair => pair.StartsWith("score=")).Select(pair => pair.Substring(6)).FirstOrDefault();
			long score;
			if(long.TryParse(scoreValue, out score)){
				long[] known = File.ReadAllLines(scoresFile).Where(line => line.Trim() != "").Select(line => long.Parse(line.Trim())).ToArray();
				status = "200 OK";
				body = (known.Count(knownScore => knownScore > score) + 1) + "," + (known.Length + 1);
			}
			else{
				status = "400 Bad Request";
			}
		}
		byte[] bodyBytes = Encoding.ASCII.GetBytes(body);
		string head = "HTTP/1.1 " + status + "\r\nContent-Type: text/plain\r\nContent-Length: " + bodyBytes.Length + "\r\nConnection: close\r\n\r\n";
		byte[] headBytes = Encoding.ASCII.GetBytes(head);
		stream.Write(headBytes, 0, headBytes.Length);
		stream.Write(bodyBytes, 0, bodyBytes.Length);
	}
}
