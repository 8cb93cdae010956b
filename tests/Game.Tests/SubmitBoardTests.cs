/*
 * Plays score mode to a first-best pass, then drives the submit board by setting the name label
 * and sending UI Root messages. Game requests go through an HTTP proxy set to a free local port.
 * With an HttpListener there, the test checks the posted form; with nothing there, it checks the
 * failure notice. Frames keep running until the "Submitting Score..." notice changes.
 */
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Web;
using UnityEngine;
using Xunit;

public class SubmitBoardTests
{
	/// <summary>A level passed on a first best score: the submit board is up.</summary>
	static void PassWithFirstBest()
	{
		// Empty prefs make any score a first best.
		Play.Start("cubegameScore", 1, target: 2);
		Play.Tap(Play.Cell(run => run >= 2));
		Engine.Wait(1);
		Assert.True(Play.Shown("Panel - SubmitBoard"));
	}

	/// <summary>Points the game's requests, as http_proxy does, at a free port of this machine.</summary>
	static int ProxyToFreePort()
	{
		// Port 0 lets the system choose a free port. Stopping the probe frees the port for the
		// listener, or leaves it closed so requests fail.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
		return port;
	}

	static void WaitForNotice()
	{
		// Stops when the notice changes or after 100 frames, leaving a timeout to the assertions.
		for (int frames = 0; frames < 100 && Play.Label("NoticeBoardText") == "Submitting Score..."; frames++)
			Engine.Frame();
	}

	[Fact]
	public async Task SubmitPostsTheScoreToTheServer()
	{
		int port = ProxyToFreePort();
		HttpListener server = new HttpListener();
		server.Prefixes.Add("http://*:" + port + "/");
		server.Start();
		Task<string> received = Task.Run(() =>
		{
			HttpListenerContext context = server.GetContext();
			// Appending the body as a query string lets ParseQueryString read the posted fields.
			string form = context.Request.Url.AbsolutePath + "?" + new StreamReader(context.Request.InputStream).ReadToEnd();
			context.Response.Close();
			return form;
		});
		PassWithFirstBest();
		string score = Play.Label("ScoreText");

		// Tapping character_4 picks the icon sent as iconid 4.
		Play.Tap("character_4");
		GameObject.Find("NameText").GetComponent<UILabel>().text = "Alice";
		Play.Send("submitButtonClick");
		WaitForNotice();
		server.Stop();

		Assert.Equal("Submit Score Successfully!!!", Play.Label("NoticeBoardText"));
		string form = await received;
		Assert.StartsWith("/unity/games/savescore.aspx?", form);
		var fields = HttpUtility.ParseQueryString(form.Split('?')[1]);
		Assert.Equal("1035", fields["gameid"]);
		Assert.Equal("Alice", fields["name"]);
		Assert.Equal(score, fields["score"]);
		Assert.Equal("4", fields["iconid"]);
		Assert.Equal("1", fields["star"]);
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, fields["uid"]);
		Assert.Equal("Alice", PlayerPrefs.GetString("NameId"));
	}

	[Fact]
	public void NoServerShowsTheFailureNotice()
	{
		ProxyToFreePort();
		PassWithFirstBest();
		GameObject.Find("NameText").GetComponent<UILabel>().text = "Alice";
		Play.Send("submitButtonClick");
		WaitForNotice();

		Assert.Equal("Please try after sometime...", Play.Label("NoticeBoardText"));
		Assert.True(Play.Shown("OkName"));
	}

	[Fact]
	public void TheDefaultNameSendsNothing()
	{
		PassWithFirstBest();
		// The name label is left at its default, so no request or notice follows and the submit
		// button stays.
		Play.Send("submitButtonClick");

		Assert.False(Play.Shown("NoticeBoardText"));
		Assert.True(Play.Shown("SubmitButton"));
	}

	[Theory]
	[InlineData("cubegameScore", 5)]
	[InlineData("cubegameTime", 15)]
	[InlineData("cubegameClicks", 25)]
	[InlineData("cubegame", 40)]
	public void OkReturnsToTheLevelCompletePromptOfTheLevelsMode(string scene, int level)
	{
		// No cell is tapped here; okButtonClick alone shows the prompt and marks this level in
		// LevelArray.
		Play.Start(scene, level);
		Play.Send("okButtonClick");

		Assert.True(Play.Shown("LevelCompletionSprite"));
		Assert.Equal(1, PlayerPrefsX.GetIntArray("LevelArray")[level]);
	}
}
