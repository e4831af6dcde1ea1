using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Microsoft.AspNetCore.Builder;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the game as the host does, with its own persistent data folder and its own
/// server stand-in on a loopback port, which the game reaches as its proxy. The console is captured.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "quiz-test-" + Guid.NewGuid().ToString("N"));
	protected WebApplication server;
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
		Environment.SetEnvironmentVariable("UNITY_REACHABILITY", null);
		Environment.SetEnvironmentVariable("THIRD_PARTIES_FEED", null);
		Console.SetOut(log);
	}

	/// <summary>
	/// Starts the server stand-in (serving the bundled sets, or DIR) and loads the first scene.
	/// </summary>
	protected void Start(string serverData = null)
	{
		server = GameServer.Start("http://127.0.0.1:0", serverData ?? Path.Combine(AppContext.BaseDirectory, "Resources"));
		HttpClient.DefaultProxy = new WebProxy(server.Urls.First());
		Host.Start();
	}

	protected void Play(params string[] commands)
	{
		foreach (string command in commands)
			Host.Run(command);
	}

	protected string Screen
	{
		get { return Host.Show(); }
	}

	/// <summary>
	/// The buttons that can be tapped now.
	/// </summary>
	protected string[] Buttons
	{
		get { return Screen.Split('\n').First(l => l.StartsWith("buttons: ")).Substring(9).Split(", "); }
	}

	protected string Log
	{
		get { return log.ToString(); }
	}

	public void Dispose()
	{
		Console.SetOut(console);
		server?.StopAsync().Wait();
		Directory.Delete(dataPath, true);
	}
}
