// Stand-in for the game's score server, which is not part of this code: it takes the game's POST to
// /unity/games/savescore.aspx on this machine, prints the fields it received on one line and answers
// 200. The game reaches it through the standard proxy setting:
//   dotnet run --project stubs/ScoreBoard -- PORT
//   http_proxy=http://127.0.0.1:PORT dotnet run --project Player -- cubegameScore
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;

int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
HttpListener listener = new HttpListener();
// Any host: a proxied request names the game's server, not this machine.
listener.Prefixes.Add("http://*:" + port + "/");
listener.Start();
Console.WriteLine("score server stand-in on port " + port);
while (true)
{
	HttpListenerContext context = listener.GetContext();
	string body = new StreamReader(context.Request.InputStream).ReadToEnd();
	bool saved = context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath == "/unity/games/savescore.aspx";
	if (saved)
	{
		var fields = HttpUtility.ParseQueryString(body);
		Console.WriteLine("savescore " + string.Join(" ", fields.AllKeys.Select(key => key + "=" + fields[key])));
	}
	context.Response.StatusCode = saved ? 200 : 404;
	using (StreamWriter answer = new StreamWriter(context.Response.OutputStream))
		answer.Write(saved ? "OK" : "Not found");
}
