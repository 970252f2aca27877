// Stand-in for the game server (not the server): HTTP on localhost. POST /user/getid answers {"id": n} with a new
// n each call; POST /user/billing keeps the purchase report and answers it. The port is a setting: the first
// argument, else CUBE_SERVER_PORT, else 8765.
using System.Net;
using System.Text;

public static class GameServer
{
	static long lastId;
	public static List<string> billings = new List<string> ();

	public static HttpListener Start (int port)
	{
		HttpListener listener = new HttpListener ();
		listener.Prefixes.Add ("http://localhost:" + port + "/");
		listener.Start ();
		Task.Run (() => Serve (listener));
		return listener;
	}

	static void Serve (HttpListener listener)
	{
		while (listener.IsListening) {
			HttpListenerContext ctx;
			try {
				ctx = listener.GetContext ();
			} catch (Exception) {
				return;
			}
			string answer = Answer (ctx.Request.Url.AbsolutePath, new StreamReader (ctx.Request.InputStream).ReadToEnd ());
			byte[] bytes = Encoding.UTF8.GetBytes (answer ?? "{}");
			ctx.Response.StatusCode = answer == null ? 404 : 200;
			ctx.Response.ContentType = "application/json";
			ctx.Response.OutputStream.Write (bytes);
			ctx.Response.Close ();
		}
	}

	static string Answer (string path, string body)
	{
		if (path == "/user/getid")
			return "{\"id\": " + Interlocked.Increment (ref lastId) + "}";
		if (path != "/user/billing")
			return null;
		lock (billings)
			billings.Add (body);
		return "{\"result\": \"ok\", \"billing\": " + body + "}";
	}

	static void Main (string[] args)
	{
		int port = int.Parse (args.Length > 0 ? args [0] : Environment.GetEnvironmentVariable ("CUBE_SERVER_PORT") ?? "8765");
		Start (port);
		Console.WriteLine ("game server on http://localhost:" + port);
		Thread.Sleep (Timeout.Infinite);
	}
}
