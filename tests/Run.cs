using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test is a fresh start of the player on the select menu, with prefs of its own and its output kept.</summary>
public abstract class Run
{
	protected readonly StringWriter output = new StringWriter();
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

	protected Run()
	{
		Console.SetOut(output);
		Game.bestScore = 0;
		GameManager.GameGate = 1;
		GameManager.voiceOpen = false;
		UnityEngine.Random.InitState(3);
		Start("");
	}

	protected void Start(string storedPrefs)
	{
		File.WriteAllText(prefs, storedPrefs);
		Host.Start(Path.Combine(AppContext.BaseDirectory, "ask.txt"), "R7", prefs);
	}

	protected static void Do(params string[] commands)
	{
		foreach (string c in commands) Host.Run(c);
	}

	protected static GameObject Find(string name) => Host.Find(name);
	protected static Vector3 Player => PlayerScript.instance.transform.position;
	protected static Game.GameState State => Game.gameState;
	protected static string Clip => Find("Runner Model").GetComponent<Animation>().clip;
	protected static string TextOf(string name) => Find(name).GetComponent<UnityEngine.UI.Text>().text;

	protected static GameObject[] Pooled(params ObjectPooling[] pools) =>
		pools.SelectMany(p => p.objectArrayList.Cast<GameObject>()).Where(g => g.activeSelf).ToArray();

	/// <summary>Gate 1 with every block of that layout, and a tap to start.</summary>
	protected static void Play(string block)
	{
		Do("click Gate1");
		BlockManager.instance.testBlocks = new[] { Find(block) };
		Do("tap");
	}

	/// <summary>The cells of this round's answer, in word order, as DaiTi logs them.</summary>
	protected string[] AnswerCells() =>
		output.ToString().Split('\n').Last(l => l.StartsWith("答题坐标:")).Substring(5)
			.Split('|', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Replace(",", "")).ToArray();

	protected void Solve() => Do("drag " + string.Join(" ", AnswerCells()));
}
