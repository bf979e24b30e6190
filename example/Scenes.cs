// The game's scenes, built in code the way the engine would load them: each script gets the
// children, components and fields its code looks up; Inspector wiring becomes listeners; art is blank.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public static class Scenes
{
	static readonly string[] moves = { "Choku Zuki", "Kizami Zuki", "Mae Geri", "Morote Zuki", "Mawashi Geri Gedan", "Yoko Tobi Geri" };

	public static void Register ()
	{
		Engine.Register ("main_menu", MainMenu);
		Engine.Register ("level_menu", LevelMenu);
		for (int n = 1; n <= 33; n++) {
			int level = n;
			Engine.Register ("level " + n, () => Level (level));
		}
	}

	static GameObject Make (string name, GameObject parent, params Type[] components)
	{
		var go = new GameObject (name, components);
		if (parent != null) go.transform.SetParent (parent.transform);
		return go;
	}

	static GameObject UI (string name, GameObject parent, params Type[] components)
	{
		var go = Make (name, parent, typeof (RectTransform));
		foreach (var t in components) go.AddComponent (t);
		return go;
	}

	static GameObject Hidden (GameObject go) { go.SetActive (false); return go; }

	static Text Label (string name, GameObject parent, string text, params Type[] components)
	{
		var t = UI (name, parent, typeof (Text)).GetComponent<Text> ();
		t.text = text;
		foreach (var c in components) t.gameObject.AddComponent (c);
		return t;
	}

	static GameObject Btn (string name, GameObject parent, params ToDoOnClick.ToDo[] todo)
	{
		var go = UI (name, parent, typeof (Image), typeof (Button));
		foreach (var t in todo) go.AddComponent<ToDoOnClick> ().toDo = t;
		return go;
	}

	static Sprite Blank (int width, int height)
	{
		return Sprite.Create (new Texture2D (width, height), new Rect (0, 0, width, height), new Vector2 (0.5f, 0.5f));
	}

	static List<AudioClip> Clips (params string[] names)
	{
		return names.Select (n => new AudioClip { name = n }).ToList ();
	}

	static void MainMenu ()
	{
		Make ("LevelController", null, typeof (LevelController));
		Make ("AdsManager", null, typeof (AdsManager));
		var analytics = Make ("GoogleAnalytics", null, typeof (GoogleAnalyticsV3), typeof (GoogleAnalyticsController));
		analytics.GetComponent<GoogleAnalyticsController> ().googleAnalytics = analytics.GetComponent<GoogleAnalyticsV3> ();
		Make ("NativeToast", null, typeof (NativeToastMessage));
		Make ("Music", null, typeof (AudioSource), typeof (CheckMusicSettings));

		var canvas = UI ("Canvas", null, typeof (LevelLoader));
		var menu = UI ("Menu", canvas, typeof (ExitController));
		Label ("Title", menu, "KARATE");
		Btn ("LevelMenu", menu, ToDoOnClick.ToDo.levelMenu);
		Btn ("Play", menu).GetComponent<Button> ().onClick.AddListener (() => canvas.GetComponent<LevelLoader> ().LoadScene (1));
		var exit = Hidden (UI ("ExitPanel", canvas));
		menu.GetComponent<ExitController> ().exitPanel = exit;
		Label ("Question", exit, "Quit the game?");
		Btn ("No", exit).AddComponent<DisableExitPanelOnClick> ();
		Btn ("Yes", exit, ToDoOnClick.ToDo.quitApp);
		Hidden (Label ("Loading", canvas, "Loading...").gameObject);
		UI ("Links", canvas, typeof (TextPic), typeof (testHref)).GetComponent<TextPic> ().text = "<a href=more_games>More games</a>";

		var promo = UI ("CrossPromotion", null, typeof (CrossPromotion));
		promo.GetComponent<CrossPromotion> ().promoURL = Environment.GetEnvironmentVariable ("PROMO_URL") ?? "";
		var panel = Hidden (UI ("PromoPanel", promo));
		UI ("Banner", panel, typeof (Image), typeof (Button));
		Btn ("Close", panel);
	}

	static void LevelMenu ()
	{
		var canvas = UI ("Canvas", null);
		Label ("Title", canvas, "Select Level");
		var picker = UI ("Picker", canvas, typeof (HorizontalScrollSnap), typeof (StartLevelOnScreen));
		var content = UI ("Content", picker);
		for (int n = 1; n <= 33; n++) {
			var button = UI ("Level " + n, UI ("Page " + n, content), typeof (Image), typeof (Button), typeof (LevelUnlockController));
			button.GetComponent<LevelUnlockController> ().level = n;
			var front = UI ("Front", button);
			Label ("Number", front, "");
			UI ("Belt", front, typeof (Image));
			UI ("Lock", front, typeof (Image));
			var back = UI ("Back", button);
			UI ("Belt", back, typeof (Image));
			UI ("Frame", back, typeof (Image));
			Label ("Number", back, "");
			UI ("Lock", back, typeof (Image));
		}
		Btn ("Back", canvas, ToDoOnClick.ToDo.mainMenu);
		Hidden (Label ("Loading", canvas, "Loading...").gameObject);
	}

	static GameObject Fighter (string name, float x)
	{
		var go = Make (name, null, typeof (KarateMoves), typeof (Animator), typeof (StickmanAnimationController),
			typeof (AudioSource), typeof (AudioController), typeof (CircleCollider2D));
		go.tag = name;
		go.transform.position = new Vector3 (x, 0, 0);
		var audio = go.GetComponent<AudioController> ();
		audio.attackSounds = Clips ("attack1", "attack2");
		audio.hitSounds = Clips ("hit1", "hit2");
		audio.gruntsSounds = Clips ("grunt1", "grunt2");
		audio.yellSounds = Clips ("kiai");
		audio.stanceSound = new AudioClip { name = "stance" };
		return go;
	}

	static ParticleSystem Particles (string name, GameObject parent, Type timer)
	{
		return Hidden (Make (name, parent, typeof (ParticleSystem), timer)).GetComponent<ParticleSystem> ();
	}

	static void Level (int n)
	{
		var game = Make ("GameController", null, typeof (GameController)).GetComponent<GameController> ();
		game.tutorialFirst = n == 1;
		var cam = Make ("Main Camera", null, typeof (Camera), typeof (CameraSizeController), typeof (PerlinShake));
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3 (0, 0, -10);
		var bg = Make ("Background", null, typeof (SpriteRenderer), typeof (ResizingToCamera));
		bg.GetComponent<SpriteRenderer> ().sprite = Blank (1280, 720);
		bg.GetComponent<ResizingToCamera> ().cam = cam.GetComponent<Camera> ();

		var enemy = Fighter ("Enemy", 1.5f);
		enemy.AddComponent<EnemyController> ();
		var hips = Make ("Hips", Make ("Body", enemy));
		Make ("Face", Make ("Head", hips));
		Make ("ArmL", hips);
		Make ("ArmR", hips);
		Make ("Foot", Make ("LegL", hips));
		Make ("LegR", hips);
		Make ("Chest", hips);
		var bubble = Hidden (UI ("SpeechBubble", enemy, typeof (SpeechBubbleController), typeof (ScaleUp)));
		foreach (var m in moves) Hidden (Label (m, bubble, m + "!").gameObject);

		var player = Fighter ("Player", -1.5f);
		player.AddComponent<PlayerInputController> ().dustParticle = Particles ("Dust", player, typeof (AutoDeactive));
		foreach (var f in new[] { player, enemy }) {
			var anim = f.GetComponent<StickmanAnimationController> ();
			anim.attackingStance = f == player;
			anim.smokeParticle = Particles ("Smoke", f, typeof (AutoDeactive));
			anim.bloodParticle = Particles ("Blood", f, typeof (DisableByTimer));
			Make (f.name + "Shadow", null, typeof (SpriteRenderer), typeof (ShadowController)).GetComponent<ShadowController> ().target = f.transform;
		}

		if (game.tutorialFirst) {
			var tutorial = UI ("Tutorial", null, typeof (Animator), typeof (TutorialController)).GetComponent<TutorialController> ();
			tutorial.moveTutorial = TutorialController.MoveTutorial.CHOKU_ZUKI;
			tutorial.noInputAllowed = false;
			Btn ("NextTutorial", tutorial.gameObject, ToDoOnClick.ToDo.nextTutorial);
			Label ("MoveName", tutorial.gameObject, "", typeof (FadeMove)).GetComponent<FadeMove> ().fadeOut = false;
			Btn ("TutorialDone", tutorial.gameObject, ToDoOnClick.ToDo.startState, ToDoOnClick.ToDo.disableParent);
			Btn ("SkipTutorial", tutorial.gameObject, ToDoOnClick.ToDo.skipTutorial);
		}

		var hud = UI ("HUD", null);
		var hitText = UI ("HitText", null, typeof (Text), typeof (DisableByTimer));
		hitText.GetComponent<DisableByTimer> ().time = 1f;
		Label ("Time", hitText, "");
		Engine.Prefab (hitText);
		UI ("HitTexts", hud, typeof (PooledHitText)).GetComponent<PooledHitText> ().hitText = new[] { new HitText { obj = hitText } };
		UI ("Bar", UI ("Frame", UI ("TimeBar", hud, typeof (TimeBarController))), typeof (Image));
		Label ("Score", hud, "", typeof (ScoreUI)).GetComponent<ScoreUI> ().fadeText =
			Engine.Prefab (Label ("ScoreFade", null, "", typeof (FadeOutText)).gameObject).GetComponent<Text> ();
		Label ("GetReady", hud, "", typeof (GetReady));
		UI ("Belt", hud, typeof (Image), typeof (BeltColorChanger));
		Label ("Fps", hud, "", typeof (FpsCalculator));
		Btn ("Pause", hud, ToDoOnClick.ToDo.pause);
		Btn ("Resume", hud, ToDoOnClick.ToDo.resume);
		var play = Btn ("PlayButton", hud, ToDoOnClick.ToDo.disable);
		play.AddComponent<ChangeState> ();
		play.GetComponent<Button> ().onClick.AddListener (play.GetComponent<ChangeState> ().playState);
		Label ("TapToPlay", play, "Tap to play", typeof (BlinkText));
		UI ("Flash", hud, typeof (Image), typeof (FadeOutImage));

		var end = Hidden (UI ("EndScreen", UI ("EndPanel", hud, typeof (EnableOnGameEnd))));
		Label ("Result", end, "LEVEL COMPLETE", typeof (FailedTextChanger));
		Btn ("Restart", end, ToDoOnClick.ToDo.restartLevel);
		Btn ("NextLevel", end, ToDoOnClick.ToDo.nextLevel);
		Btn ("MainMenu", end, ToDoOnClick.ToDo.mainMenu);
		Btn ("Levels", end, ToDoOnClick.ToDo.levelMenu);

		var particles = UI ("EndParticles", hud, typeof (ParticleBackgroundController));
		Label ("MovesLeft", Hidden (Make ("GameOverParticles", particles, typeof (ParticleSystem))), "", typeof (GetMoveLeft));
		Label ("Kiai", Hidden (Make ("WinParticles", particles, typeof (ParticleSystem), typeof (FloatFadeOut))), "OSU!", typeof (FadeFloat));
		var sprites = UI ("TextSprites", hud, typeof (TextSpriteController));
		foreach (var s in new[] { "GameOverSprite", "WinSprite", "PerfectSprite" })
			Hidden (Make (s, sprites, typeof (SpriteRenderer), typeof (FadeOutSprite))).GetComponent<FadeOutSprite> ().fadeOut = false;
	}
}
