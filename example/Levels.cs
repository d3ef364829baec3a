// The start's two levels, built as the engine would load them: every object that the scripts' fields,
// Find paths and name checks need. Sprites, textures and clips are blank placeholders; prices are data.
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// Makes an object, parents it first and only then sets the local place, so x and y are offsets
	/// from the parent: O("Hero", pc) under PlayerController at (0, 2.5) ends at world (0, 2.5).
	/// Scale z is always 1, and the object joins the open scene as it is made.
	/// </summary>
	static GameObject O(string name, GameObject parent = null, float x = 0f, float y = 0f, float sx = 1f, float sy = 1f, float z = 0f)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		g.transform.localScale = new Vector3(sx, sy, 1f);
		return g;
	}

	// A tap target: a sprite with a box collider.
	static GameObject Button(string name, GameObject parent, float x, float y, float sx, float sy, float z = 0f)
	{
		GameObject g = O(name, parent, x, y, sx, sy, z);
		g.AddComponent<SpriteRenderer>();
		// A 3D Collider rather than Collider2D, so Game.Hit, which looks only for Collider2D,
		// never picks a button.
		g.AddComponent<Collider>();
		return g;
	}

	static GameObject Text(string name, GameObject parent, float x, float y)
	{
		GameObject g = O(name, parent, x, y);
		// Game.Status lists every active object that has a TextMesh, so each text made here shows
		// up in the status line while it is active.
		g.AddComponent<Renderer>();
		g.AddComponent<TextMesh>();
		return g;
	}

	/// <summary>
	/// Taken out of the scene list at once, so Find, Press, Hit and Status never see it and the
	/// frame loop runs nothing on it; it still serves as the pattern that Instantiate copies.
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject g = O(name);
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<Collider2D>();
		GameObject.scene.Remove(g);
		return g;
	}

	static GameObject Sound(string name)
	{
		GameObject g = O(name);
		g.AddComponent<AudioSource>();
		return g;
	}

	/// <summary>
	/// Fills n new assets named by the name plus an index: Blank&lt;Texture&gt;("World", 5) gives
	/// World0 to World4.
	/// </summary>
	static T[] Blank<T>(string name, int n) where T : Object, new()
	{
		T[] a = new T[n];
		for (int i = 0; i < n; i++)
			a[i] = new T { name = name + i };
		return a;
	}

	/// <summary>
	/// Makes no object named Main, so Game.Launch keeps stepping frames through this level until
	/// the Game level, which does make one, has opened.
	/// </summary>
	public static void Loading()
	{
		O("Main Camera", null, 0f, 0f, 1f, 1f, -10f).AddComponent<Camera>();
		AfterSplash s = O("Splash").AddComponent<AfterSplash>();
		s.levelToLoad = "Game";
		s.backBar = O("BackBar").AddComponent<SpriteRenderer>();
		s.progressBar = O("ProgressBar");
		s.progressBar.AddComponent<SpriteRenderer>();
	}

	public static void Game()
	{
		GameObject cam = O("Main Camera", null, 0f, 0f, 1f, 1f, -10f);
		cam.AddComponent<Camera>();
		cam.AddComponent<ExampleCameraShake>();
		O("Ads").AddComponent<Ads>();

		// The selector first, so that the others read its choice in the same frame.
		GameObject main = O("Main");
		main.AddComponent<SwipeScript>();
		MainScript m = main.AddComponent<MainScript>();
		Buy buy = main.AddComponent<Buy>();
		// Five worlds, three characters; world 0 and character 0 are free.
		buy.store = new bool[5];
		buy.price = new int[] { 0, 20, 40, 60, 80 };
		buy.storeCh = new bool[3];
		buy.priceCh = new int[] { 0, 10, 20 };
		// One score slot per world, like the five textures, clips, boards and items next to it.
		m.highsc = new int[5];
		m.bgSprites = Blank<Texture>("World", 5);
		m.soundPack = Blank<AudioClip>("World", 5);
		m.leaderBoardCodes = new string[] { "board0", "board1", "board2", "board3", "board4" };
		// Rock0 to Rock8; PlayerCH counts any name that starts with Rock, so clones named like
		// Rock3(Clone) still stop the player.
		m.rocks = new GameObject[9];
		for (int r = 0; r < 9; r++)
			m.rocks[r] = Prefab("Rock" + r);
		m.WorldSpecialItem = new GameObject[5];
		for (int w = 0; w < 5; w++)
			m.WorldSpecialItem[w] = Prefab("Item" + w);
		// Its clones are named Coin(Clone), which PlayerCH's Coin prefix check picks up.
		m.coinObject = Prefab("Coin");
		m.firework = Prefab("Firework");
		m.bg = O("Background").AddComponent<GUITexture>();
		// The background and, below, the music start on world 0's blank texture and clip.
		m.bg.texture = m.bgSprites[0];

		m.buttonSound = Sound("ButtonSound");
		m.switchSound = Sound("SwitchSound");
		m.whoosh = Sound("Whoosh");
		m.bgMusic = Sound("Music");
		m.bgMusic.audio.clip = m.soundPack[0];

		// The hero and its two controllers.
		m.playerController = O("PlayerController", null, 0f, 2.5f);
		// Hero sits at local zero under PlayerController, so it starts at world (0, 2.5) and moves
		// with that parent; Game finds it by the name Hero.
		m.hero = O("Hero", m.playerController);
		m.hero.AddComponent<PlayerCH>();
		// Gravity 0 keeps the hero in place until PlayerCH sets it to 1 on a rock.
		m.hero.AddComponent<Rigidbody2D>().gravityScale = 0f;
		m.colliderSystem = new GameObject[3];
		m.spriteSystem = new GameObject[3];
		// One collider child and one sprite child per character, all made inactive, so Press, Hit
		// and Status skip them until one is switched on.
		for (int c = 0; c < 3; c++)
		{
			m.colliderSystem[c] = O("Collider" + c, m.hero);
			m.colliderSystem[c].AddComponent<Collider2D>();
			m.colliderSystem[c].SetActive(false);
			m.spriteSystem[c] = O("Character" + c, m.hero);
			m.spriteSystem[c].AddComponent<SpriteRenderer>();
			m.spriteSystem[c].AddComponent<Animator>();
			m.spriteSystem[c].SetActive(false);
		}
		// Both controllers start at the same height as PlayerController; Tilt and Move each move
		// only their own object.
		m.tilt = O("TiltController", null, 0f, 2.5f);
		m.tilt.AddComponent<Tilt>();
		m.slide = O("SlideController", null, 0f, 2.5f);
		m.slide.AddComponent<Move>();
		m.particleEffect = O("Trail");
		m.particleEffect.AddComponent<ParticleSystem>();
		m.particleEffect.SetActive(false);

		// The title: the logo, the prompt and the two control choices.
		GameObject title = O("Title");
		Load load = title.AddComponent<Load>();
		load.speed = 2f;
		load.logo = O("Logo", title, 0f, 2.2f);
		load.TouchNowFadeIn = Text("TouchNow", title, 0f, -2.5f);
		load.TouchNowFadeIn.GetComponent<TextMesh>().text = "Touch now";
		load.tiltControlSprite = Button("tiltControl", title, -1.2f, -1f, 0.65f, 0.65f);
		load.slideControlSprite = Button("slideControl", title, 1.2f, -1f, 0.65f, 0.65f);
		load.bsound = m.buttonSound;

		m.scoreEnter = Text("Score", null, 0f, 4.2f);
		// Zero x scale leaves the score text flat until something widens it.
		m.scoreEnter.transform.localScale = new Vector3(0f, 1f, 1f);
		m.scoreEnter.AddComponent<Scor>();
		Text("Best", null, 0f, 3.6f).AddComponent<HighScore>();

		// The game-over menu; the buttons wait off screen, scaled to nothing.
		m.buttons = O("Buttons", O("UI"), 0f, -20f);
		GameObject retry = Button("Retry", m.buttons, 0f, -2f, 0f, 0f);
		m.play_wave = retry.AddComponent<ParticleSystem>();
		GameObject settings = Button("Settings", m.buttons, -1.7f, -3f, 0f, 0f);
		m.SettingsIcon = settings.GetComponent<SpriteRenderer>();
		m.settings_wave = settings.AddComponent<ParticleSystem>();
		m.rank_wave = Button("Rank", m.buttons, 1.7f, -3f, 0f, 0f).AddComponent<ParticleSystem>();
		GameObject share = Button("Share", m.buttons, 0f, -3.6f, 0f, 0f);
		m.ShareIcon = share.GetComponent<SpriteRenderer>();
		m.share_wave = share.AddComponent<ParticleSystem>();

		// The settings panel opens at the middle of the screen, over the selectors.
		m.SettingsContent = O("SettingsContent", O("Bg", settings, 1.7f, 3.6f, 0f, 0f));
		m.SettingsContent.SetActive(false);
		// The four switches sit at z -1, nearer the camera at -10 than the selectors at z 0.
		m.p = Button("SpeedSwitch", m.SettingsContent, -0.6f, 0.4f, 0.6f, 0.6f, -1f).GetComponent<SpriteRenderer>();
		m.n = Button("ModeSwitch", m.SettingsContent, 0.6f, 0.4f, 0.6f, 0.6f, -1f).GetComponent<SpriteRenderer>();
		m.MusicSwitcher = Button("MusicSwitch", m.SettingsContent, -0.6f, -0.4f, 0.6f, 0.6f, -1f).GetComponent<SpriteRenderer>();
		m.FxSwitcher = Button("FXSwitch", m.SettingsContent, 0.6f, -0.4f, 0.6f, 0.6f, -1f).GetComponent<SpriteRenderer>();
		m.modeText = Text("ModeText", m.SettingsContent, 0f, 1.2f);
		m.speedText = Text("SpeedText", m.SettingsContent, 0f, -1.2f);
		// Blank sprites named for the two controls and the three speeds.
		m.m1 = new Sprite { name = "tilt" };
		m.m2 = new Sprite { name = "slide" };
		m.p1 = new Sprite { name = "slow" };
		m.p2 = new Sprite { name = "medium" };
		m.p3 = new Sprite { name = "fast" };

		// The world and character selectors, with their lock arrows, prices and double-tap hints.
		m.sbg = Button("ScrollBackground", null, 0f, 2f, 0f, 1.2f);
		m.sch = Button("ScrollCharacter", null, 0f, 0.4f, 0f, 1.2f);
		m.group = O("Group", null, 0f, 0f, 0f, 1f);
		m.sageti = O("Arrows", m.group, 0f, 2f);
		m.priceText = Text("Price", m.group, 0f, 2.8f);
		m.priceText.AddComponent<PriceText>();
		m.sagetiCh = O("ArrowsCh", m.group, 0f, 0.4f);
		m.priceTextCh = Text("PriceCh", m.group, 0f, 1.2f);
		m.priceTextCh.AddComponent<PriceTextCh>();
		m.doubleTap = O("DoubleTap", m.group);
		m.doubleTap1 = O("DoubleTap1", m.doubleTap, 0f, 1.5f);
		m.doubleTap2 = O("DoubleTap2", m.doubleTap, 0f, -0.1f);
	}
}
