// Starts the game through the host, as `dotnet run --project host` does, on a data folder of its own.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable {
	protected readonly string Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected void Start(params string[] options) {
		Program.Start(new[] { "--data", Data, "--seed", "1" }.Concat(options).ToArray());
	}
	protected void Run(params string[] commands) { foreach (string c in commands) Program.Run(c); }
	protected T Get<T>(string path) { return Program.Find(path).GetComponent<T>(); }
	protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
	protected SaveManager Save { get { return Find<SaveManager>(); } }
	protected string Text(string path) { return Get<UnityEngine.UI.Text>(path).text; }
	/// <summary>Plays a game with no input until the sheep dies and the game-over panel shows.</summary>
	protected GameManager PlayUntilDeath() {
		Run("click Canvas/Play ButtonLoadLevel Game", "frames 2");
		GameManager gm = Find<GameManager>();
		Assert.True(Until(() => !gm._isPlaying && Time.timeScale == 0, 60 * 120));
		return gm;
	}
	/// <summary>Steps frames until the condition holds; false when it never did.</summary>
	protected static bool Until(Func<bool> condition, int frames) {
		for (int i = 0; i < frames; i++) { if (condition()) return true; World.Step(1); }
		return condition();
	}

	public void Dispose() {
		Assert.Empty(World.Errors);
		if (Directory.Exists(Data)) Directory.Delete(Data, true);
	}
}
