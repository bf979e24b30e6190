/*
 * Runs one end-to-end check for each job the player sees. Each check drives the example only
 * through Program.Start and text commands (click, wait, tap, swipe, back, send, href), then reads
 * back scenes, objects, fields and captured log lines. Every fact gets a fresh data folder, a
 * seeded random and a reset engine from GameTest, so the level file and prefs written by one fact
 * never reach another. Play and Answer from the base class carry most facts from the menu into a
 * fight. Answer(false) is the quick way to end a level, because one wrong move is expected to end
 * it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

/// <summary>One short test a job, through the example's scenes and commands.</summary>
public class JobTests : GameTest
{
	/// <summary>
	/// Five right answers in a row are expected to win level 1. A fresh Program.Start must then
	/// show the unlock: highest level 1, the picker opening on page 1 (the second level), and Level
	/// 2 clickable.
	/// </summary>
	[Fact]
	public void LevelProgressIsSavedAndReadBack ()
	{
		Play ();
		Assert.True (File.Exists (Path.Combine (dir, "levelInfo.dat")));
		Assert.Equal (1, LevelController.control.getLevel (1));
		for (int i = 0; i < 5; i++) Answer ();
		Assert.Equal (GameController.State.win, GameController.s.state);
		Program.Start ();
		Assert.Equal (1, LevelController.control.highestUnlockedLevel);
		Run ("click LevelMenu");
		Assert.Equal (1, Get<HorizontalScrollSnap> ("Picker").StartingScreen);
		Assert.True (Get<Button> ("Level 2").interactable);
	}

	[Fact]
	public void LevelPickerShowsLocksAndLoadsUnlockedLevels ()
	{
		Program.Start ();
		Run ("click LevelMenu");
		// The level number is the text on the button's first grandchild.
		Assert.Equal ("1", Find ("Level 1").transform.GetChild (0).GetChild (0).GetComponent<Text> ().text);
		Assert.True (Get<Button> ("Level 1").interactable);
		Assert.False (Get<Button> ("Level 2").interactable);
		Assert.Equal (0, Get<HorizontalScrollSnap> ("Picker").StartingScreen);
		// Level 2 is not interactable, so the click does nothing and the scene is still the level
		// menu half a second later.
		Run ("click Level 2", "wait 0.5");
		Assert.Equal ("level_menu", Engine.scene);
		Run ("click Level 1");
		// Loading appears at once, while the level scene itself is expected only after 0.3 s.
		Assert.NotNull (Find ("Loading"));
		Run ("wait 0.3");
		Assert.Equal ("level 1", Engine.scene);
	}

	[Fact]
	public void RightMoveScoresWrongMoveEndsTheFight ()
	{
		Play ();
		// Answer replies as soon as the call shows, which is expected to rate GrandMaster and put
		// 4 on the score.
		Answer ();
		Assert.Equal ("GrandMaster", TextOf ("HitText(Clone)"));
		Assert.Equal ("4", TextOf ("Score"));
		Assert.Null (Find ("Result"));
		// A wrong move ends the fight at once with WrongMove, the GAME OVER result and the
		// game-over sprite, while MovesLeft still reads 4.
		Answer (false);
		Assert.Equal (GameController.GameOverStatus.WrongMove, GameController.s.gameOverStatus);
		Assert.Equal ("GAME OVER", TextOf ("Result"));
		Assert.Equal ("4", TextOf ("MovesLeft"));
		Assert.NotNull (Find ("GameOverSprite"));
	}

	[Fact]
	public void EachGestureMakesItsMove ()
	{
		Program.Start ();
		Run ("click Play", "wait 1.1");
		// The cast relies on the enum's values matching Gesture's action numbers 1 to 6. Each
		// matching gesture moves tutorialIndex up by one from 0, so after action n it equals n.
		for (int action = 1; action <= 6; action++) {
			TutorialController.s.moveTutorial = (TutorialController.MoveTutorial)action;
			Run (Gesture (action), "wait 0.5");
			Assert.Equal (action, TutorialController.s.tutorialIndex);
		}
	}

	[Fact]
	public void TutorialPlaysOnlyTheAskedMove ()
	{
		Program.Start ();
		Run ("click Play", "wait 1.1");
		Assert.Equal ("Choku Zuki", TextOf ("MoveName"));
		// Gesture 2 is the wrong answer to the first move, Choku Zuki, so the index stays at 0.
		Run (Gesture (2), "wait 0.5");
		Assert.Equal (0, TutorialController.s.tutorialIndex);
		Run (Gesture (1), "wait 0.5");
		Assert.Equal (1, TutorialController.s.tutorialIndex);
		Run ("click NextTutorial");
		// The step shown is read from the Animator's Index integer, which reads 2 once the first
		// step is done.
		Assert.Equal (2, Get<Animator> ("Tutorial").integers["Index"]);
		Run ("click SkipTutorial");
		Assert.Null (Find ("Tutorial"));
		Assert.Equal (GameController.State.start, GameController.s.state);
	}

	[Fact]
	public void ButtonsPauseResumeAndMoveBetweenScenes ()
	{
		Play ();
		Run ("click Pause");
		Assert.Equal (0f, Time.timeScale);
		Run ("click Resume");
		Assert.Equal (GameController.State.play, GameController.s.state);
		// Even a lost level 1 offers NextLevel, which moves on to level 2.
		Answer (false);
		Run ("click NextLevel");
		Assert.Equal ("level 2", Engine.scene);
		Run ("click PlayButton");
		Answer (false);
		// Restart counts one retry for the ad logic and reloads the same level.
		Run ("click Restart");
		Assert.Equal (1, AdsManager.retries);
		Assert.Equal ("level 2", Engine.scene);
		Run ("click PlayButton");
		Answer (false);
		Run ("click Levels");
		Assert.Equal ("level_menu", Engine.scene);
		Run ("click Back");
		Assert.Equal ("main_menu", Engine.scene);
		// The back key opens the exit panel, and Yes quits the application.
		Run ("back", "click Yes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void BackKeyShowsTheExitPanelAndNoHidesIt ()
	{
		Program.Start ();
		Run ("back");
		Assert.NotNull (Find ("ExitPanel"));
		Assert.Null (Find ("Menu"));
		Run ("click No");
		Assert.Null (Find ("ExitPanel"));
		Assert.NotNull (Find ("Menu"));
	}

	[Fact]
	public void SecondNextLevelShowsTheRequestedAd ()
	{
		Play ();
		Answer (false);
		Run ("click NextLevel");
		// The first NextLevel only requests an interstitial. The second shows it, logs the SHOWN
		// event and sets the level counter back to 0.
		Assert.NotNull (AdsManager.Instance.interstitialAd);
		Run ("click PlayButton");
		Answer (false);
		Run ("click NextLevel");
		Assert.True (Logged ("[Analytics] event ADS / Interstitial SHOWN"));
		Assert.Equal (0, AdsManager.levels);
	}

	[Fact]
	public void CrossPromotionShowsTheBannerAndOpensTheGame ()
	{
		// In mode 1 the banner shows at start. Clicking it opens the third line of promo.txt, logs
		// the click and removes the promotion.
		Promo ("1");
		Program.Start ();
		Assert.True (Logged ("[Analytics] screen Promo Shown"));
		Run ("click Banner");
		Assert.True (Logged ("[Application] OpenURL https://example.com/game"));
		Assert.True (Logged ("[Analytics] screen Promo Clicked"));
		Assert.Null (Find ("CrossPromotion"));
	}

	[Fact]
	public void HitsPlaySoundsUnlessMuted ()
	{
		Play ();
		Answer ();
		Assert.True (Logged ("[Audio] Enemy plays hit"));
		Assert.True (Logged ("[Audio] Enemy plays grunt"));
		Run ("send Player playYellSound");
		Assert.True (Logged ("[Audio] Player plays kiai"));
		// Sound=1 and Music=1 are expected to mute everything: after a fresh start no [Audio] line
		// is logged, and no Music object is left on the main menu. The log is cleared first so the
		// lines from the first fight don't count.
		File.WriteAllText (Path.Combine (dir, "PlayerPrefs.txt"), "Sound=1\nMusic=1\n");
		log.Clear ();
		Play ();
		Answer ();
		Run ("send Player playAttackSound");
		Assert.False (Logged ("[Audio]"));
		Answer (false);
		Run ("click MainMenu");
		Assert.Null (Find ("Music"));
	}

	[Fact]
	public void CameraZoomsInForPlayAndOutAfter ()
	{
		Play ();
		Run ("wait 1");
		Assert.Equal (3f, Get<Camera> ("Main Camera").orthographicSize);
		Assert.True (Get<SpriteRenderer> ("Background").color.a > 0f);
		Assert.Equal (new Color (1, 1, 1, 1), Get<Image> ("Belt").color);
		Assert.Equal (0f, Find ("Main Camera").transform.position.x);
		// A single shake moves the camera off x 0 within 0.1 s.
		Run ("send Main Camera PlayShake", "wait 0.1");
		Assert.NotEqual (0f, Find ("Main Camera").transform.position.x);
		Run ("send Main Camera PlayShake", "wait 0.1");
		// With no answers, this wait is expected to end the fight by timeout. After that the
		// camera is back at size 5 and its home position, even after two shakes.
		Run ("wait 6");
		Assert.Equal ("state:gameover fps: 60", TextOf ("Fps"));
		Assert.Equal (5f, Get<Camera> ("Main Camera").orthographicSize);
		Assert.Equal (new Vector3 (0, 0, -10), Find ("Main Camera").transform.position);
	}

	[Fact]
	public void BeltNames ()
	{
		// The controller is built on its own, without Program.Start. Each name keeps a trailing
		// space.
		var levels = new GameObject ("LevelController").AddComponent<LevelController> ();
		Assert.Equal ("White Belt ", levels.getLevelName (3));
		Assert.Equal ("Yellow Belt ", levels.getLevelName (4));
		Assert.Equal ("Red Belt ", levels.getLevelName (28));
		Assert.Equal ("Black Belt ", levels.getLevelName (29));
	}

	[Fact]
	public void LinkClicksAreLogged ()
	{
		Program.Start ();
		// href raises the link click on the Links text with that id, and the handler is expected
		// to log it.
		Run ("href Links more_games");
		Assert.True (Logged ("Click on the more_games"));
	}
}
