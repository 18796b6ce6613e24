// Stand-in for the game's online ranking web service: a plain HTTP server on loopback, rows kept in memory.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

public class RankingServer {
	private static readonly string[] categories = {"score", "f18", "f22", "f86", "mig29", "su35", "drone"};
	private const int maxRows = 100;

	private HttpListener listener;
	private Dictionary<string, NameValueCollection> rows = new Dictionary<string, NameValueCollection>();

	public string Url { get; private set; }

	// port 0 picks a free port
	public void Start(int port) {
		if (port == 0) {
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
		}
		Url = "http://localhost:" + port + "/";
		listener = new HttpListener();
		listener.Prefixes.Add(Url);
		listener.Start();
		new Thread(Loop) { IsBackground = true }.Start();
	}

	public void Stop() {
		listener.Close();
	}

	private void Loop() {
		while (true) {
			HttpListenerContext context;
			try {
				context = listener.GetContext();
			} catch (Exception) {
				return;
			}
			Handle(context);
		}
	}

	private void Handle(HttpListenerContext context) {
		HttpListenerRequest request = context.Request;
		string[] path = request.Url.AbsolutePath.Trim('/').Split('/');
		int status = 200;
		string body = string.Empty;
		if (path[0] != "ranking") {
			status = 404;
		} else if (request.HttpMethod == "POST" && path.Length == 1) {
			body = Guid.NewGuid().ToString();
			rows[body] = ReadForm(request);
		} else if (request.HttpMethod == "PUT" && path.Length == 2) {
			if (rows.ContainsKey(path[1])) {
				rows[path[1]] = ReadForm(request);
			} else {
				status = 404;
			}
		} else if (request.HttpMethod == "GET" && path.Length == 1 && categories.Contains(request.QueryString["order"])) {
			string order = request.QueryString["order"];
			StringBuilder lines = new StringBuilder();
			foreach (NameValueCollection row in rows.Values.OrderByDescending(r => Value(r, order)).Take(maxRows)) {
				lines.Append(row["name"] + "\t" + row["platform"] + "\t" + Value(row, order) + "\n");
			}
			body = lines.ToString();
		} else {
			status = 400;
		}
		byte[] bytes = Encoding.UTF8.GetBytes(body);
		context.Response.StatusCode = status;
		context.Response.ContentType = "text/plain; charset=utf-8";
		context.Response.ContentLength64 = bytes.Length;
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	private static NameValueCollection ReadForm(HttpListenerRequest request) {
		using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8)) {
			return HttpUtility.ParseQueryString(reader.ReadToEnd());
		}
	}

	// a missing or unreadable value counts as 0
	private static int Value(NameValueCollection row, string category) {
		int value;
		int.TryParse(row[category], out value);
		return value;
	}
}

public static class Program {
	public static void Main(string[] args) {
		RankingServer server = new RankingServer();
		server.Start(args.Length > 0 ? int.Parse(args[0]) : 8080);
		Console.WriteLine("Ranking server listening on " + server.Url);
		Thread.Sleep(Timeout.Infinite);
	}
}
