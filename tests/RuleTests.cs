/*
 * Checks the rules under the jobs: the gesture limits, the hit-rating bands, the belt bands shared
 * by names and colours, the level file's size and limits, the ad counters, the promotion modes,
 * answer timing and pausing. Many facts set fields directly (moveTutorial, maxMoves,
 * selectedLevel, AdsManager's counters) to reach an edge at once. The private ad handlers are
 * reached by reflection. Tutorial and Steps turn the tutorial into a probe: set the asked move,
 * run one gesture, and read how far tutorialIndex moved.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using FyberPlugin;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the jobs rest on: their branches, bands and error paths.</summary>
public class RuleTests : GameTest
{
	void Tutorial (int move) { TutorialController.s.moveTutorial = (TutorialController.MoveTutorial)move; }

	/// <summary>
	/// Counts the steps across the gesture plus half a second, so a gesture that is not accepted
	/// gives 0.
	/// </summary>
	int Steps (string gesture)
	{
		int before = TutorialController.s.tutorialIndex;
		Run (gesture, "wait 0.5");
		return TutorialController.s.tutorialIndex - before;
	}

	[Fact]
	public void GesturesAreClassifiedByShareOfScreenDirectionAndLimits ()
	{
		Program.Start ();
		Run ("click Play", "wait 1.1");
		Tutorial (1);
		// A 64-pixel drag still counts as the tap asked for, and so does a 36-pixel vertical one.
		// The next case shows that 65 pixels to the right already counts as the swipe of move 3.
		Assert.Equal (1, Steps ("swipe 600 300 664 300"));
		Assert.Equal (1, Steps ("swipe 1000 300 1000 336"));
		Tutorial (3);
		Assert.Equal (1, Steps ("swipe 600 300 665 300"));
		Tutorial (4);
		// The same vertical swipe as Gesture(4), but made at x 200, does not count as move 4.
		Assert.Equal (0, Steps ("swipe 200 200 200 600"));
		// With maxMoves lowered to 3, even the exact Gesture(4) counts for nothing.
		GameController.s.maxMoves = 3;
		Assert.Equal (0, Steps (Gesture (4)));
		Tutorial (1);
		// The first tap runs with no wait, so the second tap and its wait leave the index where it
		// was.
		Run (Gesture (1));
		Assert.Equal (0, Steps (Gesture (1)));
		TutorialController.s.noInputAllowed = true;
		Assert.Equal (0, Steps (Gesture (1)));
	}

	[Fact]
	public void HitRatingBandsAndColours ()
	{
		Play ();
		// Each time falls in its own band, roughly 0.1 wide from 1.0 up. For example, 1.05 rates
		// Master in blue, and both 1.55 and 1.7 rate Nice in red.
		float[] times = { 0.99f, 1.05f, 1.15f, 1.25f, 1.35f, 1.45f, 1.55f, 1.7f };
		string[] names = { "GrandMaster", "Master", "Perfect", "Great", "Excelent", "Good", "Nice", "Nice" };
		var colours = new[] { new Color (0, 1, 0), new Color (0, 0, 1), new Color (0, 1, 1), new Color (0, 0.5f, 1),
			new Color (1, 1, 0), new Color (1, 0.5f, 0), new Color (1, 0, 0), new Color (1, 0, 0) };
		foreach (var t in times) PooledHitText.s.spawn (0, new Vector3 (), t);
		var labels = Find ("HitTexts").transform.Cast<Transform> ().Select (c => c.GetComponent<Text> ()).ToArray ();
		Assert.Equal (names, labels.Select (l => l.text));
		Assert.Equal (colours, labels.Select (l => l.color));
		// The time itself is shown on the label's first child.
		Assert.Equal ("1.05", labels[1].transform.GetChild (0).GetComponent<Text> ().text);
		Run ("wait 1.1");
		PooledHitText.s.spawn (0, new Vector3 (), 0.5f);
		// After 1.1 s the labels have run out, and a ninth spawn reuses one of them instead of
		// adding a child.
		Assert.Equal (8, Find ("HitTexts").transform.childCount);
	}

	static string Bands (System.Func<int, object> belt)
	{
		// Range(2, 32) covers levels 2 to 33 and marks '.' where a level keeps its predecessor's
		// value and '|' where it changes. For example, the third mark is '|' because level 4 is
		// Yellow while level 3 is White.
		return string.Join ("", Enumerable.Range (2, 32).Select (n => belt (n).Equals (belt (n - 1)) ? "." : "|"));
	}

	[Fact]
	public void BeltNamesAndColoursShareTheirBands ()
	{
		// These marks split the levels into nine bands: 1-3, 4-6, 7-8, 9-11, 12-15, 16-19, 20-23,
		// 24-28 and 29-33.
		const string bands = "..|..|.|..|...|...|...|....|....";
		Program.Start ();
		Assert.Equal (bands, Bands (n => LevelController.control.getLevelName (n)));
		Run ("click LevelMenu");
		Assert.Equal (bands, Bands (n => Find ("Level " + n).transform.GetChild (1).GetChild (0).GetComponent<Image> ().color));
		Assert.Equal (new Color (1, 1, 1, 1), Find ("Level 1").transform.GetChild (1).GetChild (0).GetComponent<Image> ().color);
		// On Level 4, still locked on a fresh start, the image under the first child is drawn at
		// half alpha.
		Assert.Equal (0.5f, Find ("Level 4").transform.GetChild (0).GetChild (1).GetComponent<Image> ().color.a);
		// Bands calls the lambda twice for each level, for n and for n - 1, so every level scene
		// is loaded and read more than once.
		Assert.Equal (bands, Bands (n => {
			LevelController.control.selectedLevel = n;
			Application.LoadLevel ("level " + n);
			Run ("wait 0.02");
			return Get<Image> ("Belt").color;
		}));
	}

	[Fact]
	public void LevelFileIsCreatedUnlockedToTheLastAndCleared ()
	{
		Program.Start ();
		var levels = LevelController.control;
		string file = Path.Combine (dir, "levelInfo.dat");
		// The file is 4 bytes plus 4 for each of the 33 levels: 136 bytes.
		Assert.Equal (4 + 33 * 4, new FileInfo (file).Length);
		for (levels.selectedLevel = 1; levels.selectedLevel <= 33; levels.selectedLevel++) levels.UnlockNextLevel ();
		// Unlocking after every level, including the 33rd, stops at 32.
		Assert.Equal (32, levels.highestUnlockedLevel);
		levels.Load ();
		Assert.Equal (32, levels.highestUnlockedLevel);
		// clearFile makes Load reset progress to only level 1 open. The next Program.Start still
		// reads 0, so the cleared state is what was saved.
		levels.clearFile = true;
		levels.Load ();
		Assert.Equal (0, levels.highestUnlockedLevel);
		Assert.Equal (1, levels.getLevel (1));
		Program.Start ();
		Assert.Equal (0, LevelController.control.highestUnlockedLevel);
		// An empty file is expected to be rebuilt to full size on the next start, with level 0
		// reading 0.
		File.WriteAllBytes (file, new byte[0]);
		Program.Start ();
		Assert.Equal (0, LevelController.control.getLevel (0));
		Assert.Equal (4 + 33 * 4, new FileInfo (file).Length);
	}

	[Fact]
	public void NextLevelAfterTheLastGoesToTheMainMenu ()
	{
		Play ();
		// With level 33 selected there is no next level, so NextLevel returns to the main menu.
		LevelController.control.selectedLevel = 33;
		Answer (false);
		Run ("click NextLevel");
		Assert.Equal ("main_menu", Engine.scene);
	}

	[Fact]
	public void CheckAdRequestsBelowTheLimitShowsAtItAndResets ()
	{
		Program.Start ();
		var ads = AdsManager.Instance;
		AdsManager.levels = 2;
		// With levels at 2 and no retries, checkAd only requests an ad and leaves the counter.
		// Adding 3 retries makes it show the ad and zero both counters, and 2 retries alone
		// request again.
		ads.checkAd ();
		Assert.Equal (2, AdsManager.levels);
		Assert.NotNull (ads.interstitialAd);
		Assert.False (Logged ("Interstitial SHOWN"));
		AdsManager.retries = 3;
		ads.checkAd ();
		Assert.True (Logged ("[Analytics] event ADS / Interstitial SHOWN"));
		Assert.Equal (0, AdsManager.levels + AdsManager.retries);
		Assert.Null (ads.interstitialAd);
		AdsManager.retries = 2;
		ads.checkAd ();
		Assert.NotNull (ads.interstitialAd);
	}

	[Fact]
	public void AdFailuresAreReportedAndAllowANewRequest ()
	{
		Program.Start ();
		var ads = AdsManager.Instance;
		// Invokes a private one-argument handler of the live AdsManager, as the plug-in's events
		// would.
		void Call (string method, object arg) { typeof (AdsManager).GetMethod (method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke (ads, new[] { arg }); }
		Call ("OnAdNotAvailable", AdFormat.INTERSTITIAL);
		Assert.True (Logged ("[Analytics] event ADS / Interstitial FAILED"));
		Call ("OnRequestFail", new RequestError { Description = "no fill" });
		// The request error's description becomes the event's label.
		Assert.True (Logged ("[Analytics] event ADS / Ad FAILED / no fill"));
		ads.RequestInterstitial ();
		Assert.True (Logged ("[Fyber] interstitial requested"));
	}

	[Fact]
	public void CrossPromotionModesAndABadConfig ()
	{
		// Mode 3 shows nothing. A mode that isn't a number logs a FormatException and shows
		// nothing either.
		Promo ("3");
		Program.Start ();
		Assert.False (Logged ("Promo Shown"));
		Promo ("x");
		Program.Start ();
		Assert.True (Logged ("FormatException"));
		Assert.False (Logged ("Promo Shown"));
		Promo ("1");
		Program.Start ();
		// Close removes the promotion without logging a click.
		Run ("click Close");
		Assert.Null (Find ("CrossPromotion"));
		Assert.False (Logged ("Promo Clicked"));
		Promo ("2");
		int shown = 0;
		for (int seed = 0; seed < 20; seed++) {
			log.Clear ();
			UnityEngine.Random.InitState (seed);
			Program.Start ();
			if (Logged ("Promo Shown")) shown++;
		}
		// Mode 2 is expected to depend on the random draw: across 20 seeds it shows at least once
		// and is skipped at least once.
		Assert.InRange (shown, 1, 19);
	}

	[Fact]
	public void AnAnswerInTimeScoresAndALateOneTimesOut ()
	{
		Play ();
		AwaitCall ();
		// An answer 1.2 s after the call still counts and scores 4. Then 1.5 s of silence after
		// the next call ends the fight, and the speech bubble goes with it.
		Run ("wait 1.2", Gesture (EnemyController.e.targetMove.action));
		Assert.Equal (GameController.State.play, GameController.s.state);
		Assert.Equal (4, GameController.s.totalActions);
		AwaitCall ();
		Run ("wait 1.5");
		Assert.Equal (GameController.State.gameover, GameController.s.state);
		Assert.False (Find ("SpeechBubble") != null);
	}

	[Fact]
	public void PauseFreezesTheEnemysTimer ()
	{
		Play ();
		AwaitCall ();
		float left = EnemyController.e.getTime ();
		// While paused, the enemy's remaining time stays fixed over 5 s. After Resume, 1.6 s
		// without an answer ends the fight.
		Run ("click Pause", "wait 5");
		Assert.Equal (GameController.State.paused, GameController.s.state);
		Assert.Equal (left, EnemyController.e.getTime ());
		Run ("click Resume", "wait 1.6");
		Assert.Equal (GameController.State.gameover, GameController.s.state);
	}

	[Fact]
	public void DisableButtonsHideSelfParentAndGrandparent ()
	{
		Play ();
		// Play is expected to hide the play button and the tutorial.
		Assert.Null (Find ("PlayButton"));
		Assert.Null (Find ("Tutorial"));
		var top = new GameObject ("Top");
		var middle = new GameObject ("Middle");
		middle.transform.SetParent (top.transform);
		var button = new GameObject ("Button");
		button.transform.SetParent (middle.transform);
		button.AddComponent<Button> ();
		// disableParentParent deactivates the button's grandparent. The stub's Click only runs on
		// an active, interactable button, and these new objects are both.
		button.AddComponent<ToDoOnClick> ().toDo = ToDoOnClick.ToDo.disableParentParent;
		Run ("click Button");
		Assert.False (top.activeSelf);
	}

	[Fact]
	public void EffectsRunOnTheirTimers ()
	{
		Play ();
		Assert.Equal ("Get Ready In 3", TextOf ("GetReady"));
		Answer ();
		// A right hit leaves smoke but no blood. The smoke and flash last under a second, and the
		// countdown lasts under three.
		Assert.NotNull (Find ("Smoke"));
		Assert.Null (Find ("Blood"));
		Run ("wait 1");
		Assert.Null (Find ("Smoke"));
		Assert.Null (Find ("Flash"));
		Run ("wait 2");
		Assert.Null (Find ("GetReady"));
		// The shadow is expected to follow the player's x within 0.1 s.
		Find ("Player").transform.position = new Vector3 (-2, 0, 0);
		Run ("wait 0.1");
		Assert.Equal (-2f, Find ("PlayerShadow").transform.position.x);
	}
}
