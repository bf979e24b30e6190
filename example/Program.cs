// The engine's part: loads the game's scenes, runs frames and feeds the touches, clicks and keys
// typed on standard input, one command a line (see README.md). An optional first argument seeds Random.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public static class Program
{
	public static void Main (string[] args)
	{
		if (args.Length > 0) UnityEngine.Random.InitState (int.Parse (args[0]));
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			try {
				Commands.Run (line);
			} catch (Exception e) when (e is NullReferenceException || e is IndexOutOfRangeException || e is FormatException) {
				Console.WriteLine ("(no such object, or a number missing: " + line + ")");
			}
		}
	}

	/// <summary>A fresh start of the game at the main menu.</summary>
	public static void Start ()
	{
		Engine.Reset ();
		Scenes.Register ();
		Engine.Load ("main_menu");
		Commands.Run ("wait 0.1");
	}
}

public static class Commands
{
	static float F (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	public static void Run (string line)
	{
		var a = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		string rest = string.Join (" ", a.Skip (1)), head = string.Join (" ", a.Skip (1).SkipLast (1));
		switch (a[0]) {
		case "tap":
			Touch (F (a[1]), F (a[2]), F (a[1]), F (a[2]));
			break;
		case "swipe":
			Touch (F (a[1]), F (a[2]), F (a[3]), F (a[4]));
			break;
		case "click":
			var button = Engine.Objects.Where (o => o.name == rest && o.activeInHierarchy).Select (o => o.GetComponent<Button> ()).FirstOrDefault (b => b != null);
			if (button == null || !button.Click ()) Debug.Log ("(nothing clickable named " + rest + ")");
			Step ();
			break;
		case "href":
			Engine.Find (head).GetComponent<TextPic> ().onHrefClick.Invoke (a[a.Length - 1]);
			Step ();
			break;
		case "back":
			Input.SetKeyDown (KeyCode.Escape);
			Step ();
			break;
		case "send":
			Engine.Find (head).SendMessage (a[a.Length - 1]);
			Step ();
			break;
		case "wait":
			for (int i = (int)Math.Ceiling (F (a[1]) * 60 - 0.001); i > 0; i--) Step ();
			break;
		case "show":
			foreach (var go in Engine.Objects.Where (o => a.Length > 1 ? o.name == rest : o.transform.parent == null))
				Show (go, "");
			break;
		default:
			Debug.Log ("(unknown command: " + a[0] + ")");
			break;
		}
	}

	static void Touch (float x1, float y1, float x2, float y2)
	{
		Input.SetTouch (TouchPhase.Began, x1, y1);
		Step ();
		Input.SetTouch (TouchPhase.Ended, x2, y2);
		Step ();
		Step ();
	}

	/// <summary>One frame, then the fist's contact: a move triggered on the player's Animator with its collider on reaches the enemy.</summary>
	public static void Step ()
	{
		int loads = Engine.loads;
		Engine.Frame ();
		if (Engine.loads != loads) Engine.Frame ();
		var player = Engine.Objects.FirstOrDefault (o => o.tag == "Player" && o.activeInHierarchy);
		var enemy = Engine.Objects.FirstOrDefault (o => o.tag == "Enemy" && o.activeInHierarchy);
		if (player == null || enemy == null) return;
		var anim = player.GetComponent<Animator> ();
		bool moved = anim.triggers.Any (t => !t.EndsWith ("Stance"));
		anim.triggers.Clear ();
		var collider = player.GetComponent<CircleCollider2D> ();
		if (moved && collider.enabled) {
			enemy.SendMessage ("OnTriggerEnter2D", collider);
			player.SendMessage ("OnTriggerEnter2D", enemy.GetComponent<CircleCollider2D> ());
		}
	}

	static string Tint (Color c) { return c.r == 1 && c.g == 1 && c.b == 1 && c.a == 1 ? "" : " " + c; }

	static void Show (GameObject go, string indent)
	{
		if (!go.activeInHierarchy) return;
		string s = indent + go.name;
		foreach (var c in go.GetComponents<Component> ()) {
			if (c is Text t) s += " \"" + t.text + "\"" + Tint (t.color);
			else if (c is Image i) s += " image" + Tint (i.color);
			else if (c is Button b) s += b.interactable ? " [button]" : " [locked]";
			else if (c is Animator an && an.state != "") s += " anim:" + an.state;
			else if (c is Camera cam) s += " size:" + cam.orthographicSize.ToString ("0.##") + " at " + cam.transform.position;
			else if (c is SpriteRenderer sr) s += " sprite" + Tint (sr.color);
			else if (c is HorizontalScrollSnap h) s += " page:" + h.StartingScreen;
			else if (c is GameController g) s += " state:" + g.state + " moves left:" + g.totalActions + (g.state == GameController.State.gameover ? " (" + g.gameOverStatus + ")" : "");
			else if (c is TutorialController tc) s += " step:" + tc.tutorialIndex;
			else if (c is TimeBarController tb) s += " time left:" + tb.value.ToString ("0.00");
		}
		Debug.Log (s);
		foreach (Transform child in go.transform) Show (child.gameObject, indent + "  ");
	}
}
