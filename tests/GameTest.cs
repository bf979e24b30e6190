using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Each test starts the example afresh, with its own data folder and a captured log.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly List<string> log = new List<string> ();
	protected readonly string dir = Path.Combine (Path.GetTempPath (), "karate-" + Guid.NewGuid ());

	protected GameTest ()
	{
		Directory.CreateDirectory (dir);
		Environment.SetEnvironmentVariable ("PERSISTENT_DATA_PATH", dir);
		Environment.SetEnvironmentVariable ("PROMO_URL", null);
		Debug.output = log.Add;
		Engine.Reset ();
		AdsManager.levels = AdsManager.retries = 0;
		UnityEngine.Random.InitState (1);
	}

	public void Dispose ()
	{
		Debug.output = Console.WriteLine;
		Directory.Delete (dir, true);
	}

	protected void Run (params string[] commands) { foreach (var c in commands) Commands.Run (c); }

	protected static GameObject Find (string name) { return Engine.Find (name); }

	protected static T Get<T> (string name) { return Find (name).GetComponent<T> (); }

	protected static string TextOf (string name) { return Get<Text> (name).text; }

	protected static string Gesture (int action)
	{
		switch (action) {
		case 1: return "tap 1000 300";
		case 2: return "tap 200 300";
		case 3: return "swipe 200 300 900 300";
		case 4: return "swipe 1000 200 1000 600";
		case 5: return "swipe 1000 600 1000 200";
		default: return "swipe 900 300 200 300";
		}
	}

	/// <summary>From the main menu into level 1, past the tutorial, into play.</summary>
	protected void Play ()
	{
		Program.Start ();
		Run ("click Play", "wait 1.1", "click TutorialDone", "click PlayButton");
	}

	protected void AwaitCall ()
	{
		for (int i = 0; i < 40 && !EnemyController.e.showTarget; i++) Run ("wait 0.1");
	}

	/// <summary>Answers the enemy's call, rightly or with another move, then lets attackRate pass.</summary>
	protected void Answer (bool right = true)
	{
		AwaitCall ();
		int action = EnemyController.e.targetMove.action;
		Run (Gesture (right ? action : action % 6 + 1), "wait 0.5");
	}

	/// <summary>A cross-promotion config of that mode, with a banner PNG, at PROMO_URL.</summary>
	protected void Promo (string mode)
	{
		File.WriteAllBytes (Path.Combine (dir, "banner.png"), new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 64, 0, 0, 0, 32 });
		File.WriteAllText (Path.Combine (dir, "promo.txt"), mode + "\nfile://" + dir + "/banner.png\nhttps://example.com/game\n");
		Environment.SetEnvironmentVariable ("PROMO_URL", "file://" + dir + "/promo.txt");
	}

	protected bool Logged (string text) { return log.Any (l => l.Contains (text)); }
}
