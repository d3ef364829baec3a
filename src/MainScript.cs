/*
 * Runs the main menu and game-run loop of a falling game. Awake seeds PlayerPrefs defaults, Start
 * restores the saved character, world and switches and signs the social user in, and Update does
 * all per-frame work: it animates the end-of-run buttons, handles taps by raycast, detects game
 * over, and stops obstacle spawning. A run starts when firstGame is seen, ends when the hero drops
 * below -6.5, and restarts from the Retry button. The Retry button works only after goOn is set,
 * once Retry has grown to full size. Many static flags, plus statics on SwipeScript, HighScore,
 * Scor, Tilt, Move and PlayerCH, carry state between these steps and other scripts.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class MainScript : MonoBehaviour
{
	/// <summary>
	/// Offset in the lerp parameter between the button groups: on show, Retry starts growing this
	/// much later than the other buttons; on hide, the others start shrinking this much after
	/// Retry.
	/// </summary>
	public float delay = 1f;
	/// <summary>
	/// Multiplies Time.deltaTime in every scale timer, so with 1 a full lerp takes one second.
	/// </summary>
	public float smooth = 1f;
	/// <summary>
	/// True while the end-of-run buttons are shown. Game over sets it and ActivIsFalse clears it.
	/// </summary>
	public static bool activ;
	
	/// <summary>
	/// Set from outside; Update consumes it once to begin the first run and resets it.
	/// </summary>
	public static bool firstGame=false;	

	/// <summary>
	/// i and j are the grow and shrink timers of the menu buttons; l and m do the same for the
	/// settings background. Each is zeroed while its opposite runs.
	/// </summary>
	float i;
	float j;
	float l;
	float m;
	/// <summary>
	/// Stops a second ShareScreenshot from starting while one is still running.
	/// </summary>
	private bool isProcessing;
	/// <summary>
	/// Makes the Retry-size check unlock goOn only once per game over. Retry clears it.
	/// </summary>
	private bool menuUnlocked;
	public GameObject buttons;
	/// <summary>
	/// Settings panel state: 0 closed, 1 opening or open, 2 closing. It returns to 0 once the
	/// panel's scale reaches zero.
	/// </summary>
	int set;
	GameObject settingsBg;
	bool settingsOpen;
	bool spinBack;
	public SpriteRenderer SettingsIcon;
	public SpriteRenderer ShareIcon;
	public GameObject SettingsContent;
	public SpriteRenderer MusicSwitcher;
	public SpriteRenderer FxSwitcher;
	public SpriteRenderer n;
	public Sprite m1;
	public Sprite m2;
	public SpriteRenderer p;
	public Sprite p1;
	public Sprite p2;
	public Sprite p3;
	/// <summary>
	/// Speed holds 1 to 3 and mode holds 1 or 2. Both stay 0 until the firstGame block loads them,
	/// and 0 matches none of the switch branches.
	/// </summary>
	int speed;
	int mode;
	public GameObject hero;
	public GameObject tilt;
	public GameObject slide;
	/// <summary>
	/// Unlock flags per world and per character, read from PlayerPrefsX "BG" and "CH". Update
	/// indexes them every frame by SwipeScript.world and character, so they must cover every index.
	/// </summary>
	public static bool[] bgs;
	public static bool[] chs;
	public Texture[] bgSprites;
	public GUITexture bg;
	public SpriteRenderer ch;
	public GameObject sageti;
	public GameObject priceText;
	public GameObject sagetiCh;
	public GameObject priceTextCh;
	public GameObject modeText;
	public GameObject speedText;
	public GameObject particleEffect;
	/// <summary>
	/// Indexed by the saved "ChInt"; the selected character's collider and sprite objects are
	/// switched on.
	/// </summary>
	public GameObject[] colliderSystem;
	public GameObject[] spriteSystem;
	public GameObject sbg;
	public GameObject sch;
	public GameObject group;
	/// <summary>
	/// Gate for the menu buttons. Pressing Retry, Share or Rank clears it so taps can't stack;
	/// Share and Rank set it again when they finish.
	/// </summary>
	public static bool goOn;
	public ParticleSystem settings_wave;
	public ParticleSystem share_wave;
	public ParticleSystem play_wave;
	public ParticleSystem rank_wave;
	/// <summary>
	/// Set 0.5 s after a first run starts and 1.2 s after Retry, and cleared at game over.
	/// </summary>
	public static bool gogo;
	public GameObject buttonSound;
	public GameObject switchSound;
	public GameObject bgMusic;
	public AudioClip[] soundPack;
	public GameObject whoosh;
	/// <summary>
	/// Retry's local position taken in Start. ActivIsFalse puts it back after BounceRetry's looping
	/// tween has moved it.
	/// </summary>
	public Vector3 intialPosRetry;
	public static bool gameOver;
	public string[] leaderBoardCodes;
	Vector3 initial_pos;
	/// <summary>
	/// Coins gathered during a run. They are added to the saved "Coins" and zeroed both in Start
	/// and at game over.
	/// </summary>
	public static int coins;
	public GameObject playerController;
	/// <summary>
	/// Set on a new high score. Update turns it into one fireworks burst once the buttons are up
	/// and goOn is set.
	/// </summary>
	public static bool particleGo;
	public GameObject scoreEnter;
	// animation
	public Animator anim;
	public static bool start_anim;
	/// <summary>
	/// Set true on Retry and never cleared in this class.
	/// </summary>
	public static bool fullAdDestroy;
	// tap icon
	public GameObject doubleTap1;
	public GameObject doubleTap2;
	public GameObject doubleTap;
	/// <summary>
	/// highsc is used only as a zero-filled template when "HS" is missing. highscVerify holds the
	/// best score for each world, indexed by world number.
	/// </summary>
	public int[] highsc;
	public int[] highscVerify;
	public GameObject[] rocks;
	/// <summary>
	/// True once social sign-in has succeeded. It gates score reporting and the leaderboard.
	/// </summary>
	public bool succes;
	public GameObject firework;
	public GameObject obj;
	public GameObject coinObject;
	int coinInt;
	public GameObject[] WorldSpecialItem;
	int spawnCount;
	/// <summary>
	/// Runs as the onComplete of the group pop-in at game over. Retry bobs down and up forever
	/// until a Retry tap cancels its tweens.
	/// </summary>
	void BounceRetry()
	{
		LeanTween.moveY(GameObject.Find("UI/Buttons/Retry"), -2.67f, 0.6f).setRepeat(-1).setLoopPingPong().setEase(LeanTweenType.easeInBounce).setDelay(0.3f);
	}
	public IEnumerator go()
	{
		yield return new WaitForSeconds (0.5f);
		gogo = true;
	}
	void Awake ()
	{
		// An empty array means "HS" was never saved, so a zero array of highsc's length is written
		// and read back.
		highscVerify = PlayerPrefsX.GetIntArray("HS");
		if (highscVerify.Length == 0) {
			for (int i = 0; i < highsc.Length; i++) {
				highsc [i] = 0;
			}
			PlayerPrefsX.SetIntArray ("HS", highsc);
			highscVerify = PlayerPrefsX.GetIntArray("HS");
		}
		// Each key is written only when missing, so saved choices survive restarts. Music,
		// effects, mode and speed default to 1; character, world and coins default to 0.
		if (PlayerPrefs.HasKey("HighScore")) {	
		}
		else {
			PlayerPrefs.SetInt ("HighScore", 0);
		}
		if (PlayerPrefs.HasKey("BM")) {	
		}
		else {
			PlayerPrefs.SetInt ("BM", 1);
		}
		if (PlayerPrefs.HasKey("FX")) {	
		}
		else {
			PlayerPrefs.SetInt ("FX", 1);
		}
		if (PlayerPrefs.HasKey("Mode")) {	
		}
		else {
			PlayerPrefs.SetInt ("Mode", 1);
		}
		if (PlayerPrefs.HasKey("Speed")) {	
		}
		else {
			PlayerPrefs.SetInt ("Speed", 1);
		}
		if (PlayerPrefs.HasKey("ChInt")) {	
		}
		else {
			PlayerPrefs.SetInt ("ChInt", 0);
		}
		if (PlayerPrefs.HasKey("BgInt")) {	
		}
		else {
			PlayerPrefs.SetInt ("BgInt", 0);
		}
		if (PlayerPrefs.HasKey("Coins")) {	
		}
		else {
			PlayerPrefs.SetInt ("Coins", 0);
		}
	}
	void Start ()
	{
		bgs = PlayerPrefsX.GetBoolArray ("BG");
		chs = PlayerPrefsX.GetBoolArray ("CH");
		// Sorting order 5 shows a switch as on and 7 as off. Taps toggle between the same two
		// values.
		if (PlayerPrefs.GetInt ("BM") == 1) {
			MusicSwitcher.sortingOrder = 5;
		} else if (PlayerPrefs.GetInt ("BM") == 0) {
			MusicSwitcher.sortingOrder = 7;
		}
		if (PlayerPrefs.GetInt ("FX") == 1) {
			FxSwitcher.sortingOrder = 5;
		} else if (PlayerPrefs.GetInt ("FX") == 0) {
			FxSwitcher.sortingOrder = 7;
		}
		// Adds any static coins still pending to the saved total and zeroes the counter, so they are not added twice.
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + coins);
		coins = 0;
		colliderSystem [PlayerPrefs.GetInt ("ChInt")].SetActive (true);
		spriteSystem [PlayerPrefs.GetInt ("ChInt")].SetActive (true);
		// Immediately overwritten each frame in Update by the best score of the world
		// SwipeScript.world currently shows.
		HighScore.hs = highscVerify[PlayerPrefs.GetInt("BgInt")];
		initial_pos = hero.transform.position;
		// Captured before any tween moves the button.
		intialPosRetry = GameObject.Find ("UI/Buttons/Retry").transform.localPosition;
		// Sign-in completes asynchronously; succes is set only inside the callback.
		Social.localUser.Authenticate((bool success) => {
			if (success) 
			{
				succes=true;
			}
		});
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The music stays silent while BM is off.
		bgMusic.audio.mute = PlayerPrefs.GetInt ("BM") == 0;
		// Fetched each frame because Retry can switch which character object is active.
		anim = spriteSystem [PlayerPrefs.GetInt ("ChInt")].GetComponent<Animator> ();
		if (start_anim == true) {
			anim.SetBool ("fall", true);
		}
		else {
			anim.SetBool ("fall", false);
		}
		if (firstGame == true)
		{
			firstGame=false;
			PlayerCH.started = true;
			speed = PlayerPrefs.GetInt ("Speed");
			mode = PlayerPrefs.GetInt ("Mode");
			if (mode == 1) {
				n.sprite = m1;
			}
			if (mode == 2) {
				n.sprite = m2;
			}
			if (speed == 1) {
				p.sprite = p1;
			}
			if (speed == 2) {
				p.sprite = p2;
			}
			if (speed == 3) {
				p.sprite = p3;
			}
			// Speed 1, 2 and 3 give Tilt.speed 15, 25, 45 and Move.speed 0.06, 0.08, 0.1, the same
			// mapping the speed switch uses.
			if (speed == 1) {
				Tilt.speed = 15f;
				Move.speed = 0.06f;
			} else if (speed == 2) {
				Tilt.speed = 25f;
				Move.speed = 0.08f;
			} else if (speed == 3) {
				Tilt.speed = 45f;
				Move.speed = 0.1f;
			}
			LeanTween.scaleX (scoreEnter, 0.15f, 0.6f).setEase (LeanTweenType.easeOutElastic).setDelay (0.55f);
			
			if (mode == 1) {
				hero.transform.parent = tilt.transform;
			} else if (mode == 2) {
				hero.transform.parent = slide.transform;
			}
			LeanTween.moveLocalY(doubleTap, 0.1f, 0.9f).setLoopPingPong().setEase(LeanTweenType.easeInOutSine);
			
			start_anim= true;
			particleEffect.SetActive(true);
			StartCoroutine (go ());	
			// First obstacle after 0.1 s, then one every 1.6 s. Only the PlayerCH.stoping check at
			// the end of Update cancels it.
			InvokeRepeating ("CreateObstacle", 0.1f, 1.6f);	
		}
		HighScore.hs = highscVerify[SwipeScript.world];
		if (activ == true) {
			j = 0;
			// Lerp clamps t to 0..1, so with smooth 1 and delay 1 the side buttons are full at i =
			// 1, while Retry's t = i - 1 stays 0 until then and reaches 1.28 at i = 2.
			i = i + Time.deltaTime * smooth;
			GameObject.Find ("UI/Buttons/Retry").transform.localScale = new Vector3 (Mathf.Lerp (0, 1.28f, i - delay), Mathf.Lerp (0, 1.28f, i - delay), 1);
			GameObject.Find ("UI/Buttons/Settings").transform.localScale = new Vector3 (Mathf.Lerp (0, 0.95f, i), Mathf.Lerp (0, 0.95f, i), 1f);
			GameObject.Find ("UI/Buttons/Rank").transform.localScale = new Vector3 (Mathf.Lerp (0, 0.95f, i), Mathf.Lerp (0, 0.95f, i), 1f);
			GameObject.Find ("UI/Buttons/Share").transform.localScale = new Vector3 (Mathf.Lerp (0, 0.705f, i), Mathf.Lerp (0, 0.705f, i), 1f);
			
		}
		if (activ == false) {
			i = 0;
			// In reverse, Retry shrinks over j 0 to 1, and the other buttons begin only once j
			// passes delay.
			j = j + Time.deltaTime * smooth;
			GameObject.Find ("UI/Buttons/Retry").transform.localScale = new Vector3 (Mathf.Lerp (1.28f, 0, j), Mathf.Lerp (1.28f, 0, j), 1);
			GameObject.Find ("UI/Buttons/Settings").transform.localScale = new Vector3 (Mathf.Lerp (0.95f, 0, j - delay), Mathf.Lerp (0.95f, 0, j - delay), 1f);
			GameObject.Find ("UI/Buttons/Rank").transform.localScale = new Vector3 (Mathf.Lerp (0.95f, 0, j - delay), Mathf.Lerp (0.95f, 0, j - delay), 1f);
			GameObject.Find ("UI/Buttons/Share").transform.localScale = new Vector3 (Mathf.Lerp (0.705f, 0, j - delay), Mathf.Lerp (0.705f, 0, j - delay), 1f);
		}
		if (menuUnlocked == false) {
			if (gameOver == true)
			{
				// Compared with 1.278 rather than 1.28 so a float just short of full size still
				// counts. `menuUnlocked` makes this unlock goOn only once per game over.
				if (GameObject.Find ("UI/Buttons/Retry").transform.localScale.x > 1.278f) {
					menuUnlocked=true;
					goOn=true;
				}
			}
		}
		// Grows the settings background to 1.3 over about 1/smooth seconds and turns it slowly
		// while it is open.
		if (set == 1) {
			m = 0;
			l = l + Time.deltaTime * smooth;
			settingsBg.transform.localScale = new Vector3 (Mathf.Lerp (0, 1.3f, l), Mathf.Lerp (0, 1.3f, l), 1);
			if (settingsOpen == true) {
				settingsBg.transform.Rotate (Vector3.forward * Time.deltaTime *4);
			}
			if (spinBack == true) {
				settingsBg.transform.Rotate (Vector3.back * Time.deltaTime *4);
			}
		} 
		if (set == 2) {
			l = 0;
			m = m + Time.deltaTime * smooth;
			settingsBg.transform.localScale = new Vector3 (Mathf.Lerp (1.3f, 0, m), Mathf.Lerp (1.3f, 0, m), 1);
			// Once m reaches 1, Lerp returns exactly 0, so this equality holds and the panel goes
			// back to closed.
			if (settingsBg.transform.localScale == new Vector3(0f, 0f ,1f)) {
				set=0;
			}
		}
		RaycastHit hit;
		// One raycast per click. The hit object's name picks the action, so each button is found
		// by name rather than by reference.
		if (Input.GetMouseButtonDown (0)) {
			if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit)) {
				if(hit.transform.name == "SpeedSwitch")
				{
					if(PlayerPrefs.GetInt("FX")==1)
					{
						switchSound.audio.Play();
					}
					// Cycles 1 → 2 → 3 → 1, saving the choice and applying the new speeds right
					// away.
					if (speed == 1) {
						speed = 2;
						p.sprite = p2;
						PlayerPrefs.SetInt ("Speed", 2);
						Tilt.speed = 25f;
						Move.speed = 0.08f;
					} else if (speed == 2) {
						speed = 3;
						p.sprite = p3;
						PlayerPrefs.SetInt ("Speed", 3);
						Tilt.speed = 45f;
						Move.speed = 0.1f;
					} else if (speed == 3) {
						speed = 1;
						p.sprite = p1;
						PlayerPrefs.SetInt ("Speed", 1);
						Tilt.speed = 15f;
						Move.speed = 0.06f;
					}
				}
				if(hit.transform.name == "ModeSwitch")
				{
					if(PlayerPrefs.GetInt("FX")==1)
					{
						switchSound.audio.Play();
					}
					if (mode == 1) {
						mode = 2;
						n.sprite = m2;
						PlayerPrefs.SetInt ("Mode", 2);
					} else if (mode == 2) {
						mode = 1;
						n.sprite = m1;
						PlayerPrefs.SetInt ("Mode", 1);
					}
				}
				// No click sound here. Update mutes or unmutes the music on the next frame from
				// the new "BM".
				if (hit.transform.name == "MusicSwitch") {
					if (MusicSwitcher.sortingOrder == 5) {
						MusicSwitcher.sortingOrder = 7;
						PlayerPrefs.SetInt ("BM", 0);
					} else if (MusicSwitcher.sortingOrder == 7) {
						MusicSwitcher.sortingOrder = 5;
						PlayerPrefs.SetInt ("BM", 1);
					}
				}
				if (hit.transform.name == "FXSwitch") {
					// The click plays only when effects are off, that is, when this tap turns them
					// on.
					if(PlayerPrefs.GetInt("FX")==0)
					{
						switchSound.audio.Play();
					}
					if (FxSwitcher.sortingOrder == 5) {
						FxSwitcher.sortingOrder = 7;
						PlayerPrefs.SetInt ("FX", 0);
					} else if (FxSwitcher.sortingOrder == 7) {
						FxSwitcher.sortingOrder = 5;
						PlayerPrefs.SetInt ("FX", 1);
					}
				}
				if (hit.transform.name == "Retry") {				
					if (goOn == true) {
						goOn = false;
						menuUnlocked = false;
						fullAdDestroy = true;
						if (mode == 1) {
							hero.transform.parent = tilt.transform;
						} else if (mode == 2) {
							hero.transform.parent = slide.transform;
						}
						// Stops the endless bounce from BounceRetry before the panel shrinks.
						LeanTween.cancel(GameObject.Find ("UI/Buttons/Retry"));
						start_anim=true;
						if(PlayerPrefs.GetInt("FX")==1)
						{
							buttonSound.audio.Play();
							whoosh.audio.Play();
						}
						play_wave.Play();
						LeanTween.cancel(group);
						LeanTween.cancel(sch);
						LeanTween.cancel(sbg);						
						// Staggered shrink of group, sch and sbg at 0, 0.12 and 0.24 s. sbg ends
						// last, at about 0.84 s, and calls ActivIsFalse. Deactivate moves the
						// buttons away at 1.2 s.
						LeanTween.scaleX(group, 0f, 0.6f).setEase(LeanTweenType.easeInElastic);
						LeanTween.scaleX(sch, 0f, 0.6f).setEase(LeanTweenType.easeInElastic).setDelay(0.12f);
						LeanTween.scaleX(sbg, 0f, 0.6f).setEase(LeanTweenType.easeInElastic).setDelay(0.24f).setOnComplete(ActivIsFalse);
						StartCoroutine (Deactivate ());
						//only bgs
						bgs = PlayerPrefsX.GetBoolArray ("BG");
						if (bgs [SwipeScript.world] == true) {
							if(SwipeScript.world!=PlayerPrefs.GetInt("BgInt"))
							{
								HighScore.diferit=true;
							}
							bg.texture = bgSprites [SwipeScript.world];
							PlayerPrefs.SetInt ("BgInt", SwipeScript.world);
						} else {
							SwipeScript.refresh = true;
							bgMusic.audio.clip=soundPack[PlayerPrefs.GetInt("BgInt")];
							bgMusic.audio.Play();
						}
						//chs
						chs = PlayerPrefsX.GetBoolArray ("CH");
						// A locked character leaves ChInt unchanged, so the colliderSystem line below turns on the
						// previously saved character.
						if (chs [SwipeScript.character] == true) {
							spriteSystem [SwipeScript.character].SetActive (true);
							PlayerPrefs.SetInt ("ChInt", SwipeScript.character);
						} else {
							SwipeScript.refreshCh = true;
						}
						colliderSystem [PlayerPrefs.GetInt ("ChInt")].SetActive (true);
						particleEffect.SetActive(true);
						
						// Resets score and spawn count so the first three spawns of the new run
						// are coins again, then restarts spawning.
						Scor.score = 0;
						spawnCount=0;
						gameOver = false;
						InvokeRepeating ("CreateObstacle", 0.1f, 1.6f);
						
					}
				}
				if (hit.transform.name == "Settings") {					
					if(goOn==true) 
					{
						if(PlayerPrefs.GetInt("FX")==1)
						{
							buttonSound.audio.Play();
						}
						settings_wave.Play();
						ShareIcon.sortingOrder = 3;
						SettingsIcon.sortingOrder = 5; 
						settingsBg = GameObject.Find ("UI/Buttons/Settings/Bg");
						// A tap while closing (set 2) matches neither branch and is ignored. While
						// open, Share and Retry lose their colliders so taps can't reach them.
						if (set == 0) {
							settingsOpen = true;
							set = 1;
							GameObject.Find ("UI/Buttons/Share").collider.enabled = false;
							GameObject.Find ("UI/Buttons/Retry").collider.enabled = false;
						} else if (set == 1) {
							settingsOpen = false;
							set = 2;
							// Content hides at once on close; Update shows it again only when the
							// background is back at full scale.
							SettingsContent.SetActive (false);
							GameObject.Find ("UI/Buttons/Share").collider.enabled = true;
							GameObject.Find ("UI/Buttons/Retry").collider.enabled = true;
						}
					}
				}
				if(hit.transform.name == "Share")
				{
					if(goOn==true)
					{
						goOn=false;
						if(PlayerPrefs.GetInt("FX")==1)
						{
							buttonSound.audio.Play();
						}
						share_wave.Play();
						// goOn stays false until ShareScreenshot sets it again.
						if (!isProcessing)
						{
							StartCoroutine(ShareScreenshot());
						}
					}
				}
				if(hit.transform.name == "Rank")
				{
					if(goOn==true)
					{
						goOn=false;
						if(PlayerPrefs.GetInt("FX")==1)
						{
							buttonSound.audio.Play();
						}
						rank_wave.Play();
						StartCoroutine(RankCall());
					}
				}
		}
	}
		// The arrows, price and double-tap hint show only for a locked world or character,
		// rechecked every frame.
		if (bgs [SwipeScript.world] == true) {
			sageti.SetActive(false);
			priceText.SetActive(false);
			doubleTap1.SetActive(false);
		} else {
			sageti.SetActive(true);
			priceText.SetActive(true);
			doubleTap1.SetActive(true);
		}
		if (chs [SwipeScript.character] == true) {
			sagetiCh.SetActive(false);
			priceTextCh.SetActive(false);
			doubleTap2.SetActive(false);
		}
		else {
			sagetiCh.SetActive(true);
			priceTextCh.SetActive(true);
			doubleTap2.SetActive(true);
		}
		// Lerp clamped at t = 1 gives exactly 1.3, so the content appears only after the opening
		// scale finishes.
		if (settingsOpen == true && GameObject.Find ("UI/Buttons/Settings/Bg").transform.localScale == new Vector3 (1.3f, 1.3f, 1f)) {
			if (SettingsContent.activeSelf== false) {
				SettingsContent.SetActive(true);
			}
			if (PlayerPrefs.GetInt ("Mode") == 1) {
				modeText.GetComponent<TextMesh> ().text = "Mode: TILT";
			} else if (PlayerPrefs.GetInt ("Mode") == 2) {
				modeText.GetComponent<TextMesh> ().text = "Mode: SLIDE";
			}
			if (PlayerPrefs.GetInt ("Speed") == 1) {
				speedText.GetComponent<TextMesh> ().text = "Speed: SLOW";
			} else if (PlayerPrefs.GetInt ("Speed") == 2) {
				speedText.GetComponent<TextMesh> ().text = "Speed: MEDIUM";
			} else if (PlayerPrefs.GetInt ("Speed") == 3) {
				speedText.GetComponent<TextMesh> ().text = "Speed: FAST";
			}
		}
		if (particleGo == true && activ == true && goOn == true) {
			particleGo = false;
			StartCoroutine (StartFireWorks ());
		}
		// Game over when the hero drops below -6.5. `gameOver` makes this block run once per run,
		// until Retry clears it.
		if (hero.transform.position.y < -6.5 && gameOver == false) {
			gameOver = true;
			if(PlayerPrefs.GetInt("FX")==1)
			{
				whoosh.audio.Play();
			}
			LeanTween.scaleX (sbg, 6f, 0.6f).setEase (LeanTweenType.easeOutElastic).setDelay (0.36f);
			LeanTween.scaleX (sch, 6f, 0.6f).setEase (LeanTweenType.easeOutElastic).setDelay (0.48f);
			LeanTween.scaleX (group, 1f, 0.6f).setEase (LeanTweenType.easeOutElastic).setDelay (0.6f).setOnComplete (BounceRetry);
			gogo = false;
			buttons.transform.localPosition = new Vector3 (0f, -0.6f, 0f);
			particleEffect.SetActive(false);
			activ = true;
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + coins);
			coins = 0;
			start_anim= false;
			hero.transform.parent = playerController.transform;
			// The hero returns to the player controller at its start position, with gravity set to
			// zero.
			hero.rigidbody2D.isKinematic = true;
			hero.rigidbody2D.gravityScale = 0;
			hero.rigidbody2D.isKinematic = false;
			hero.transform.localRotation = Quaternion.identity;
			hero.transform.position = initial_pos;
			PlayerCH.stoping=false;
			// The best score is kept per saved world. With a best of 12 and a score of 15, 15 is
			// stored, saved and triggers fireworks.
			if (Scor.score > highscVerify [PlayerPrefs.GetInt ("BgInt")]) {
				highscVerify [PlayerPrefs.GetInt ("BgInt")] = Scor.score;
				PlayerPrefsX.SetIntArray("HS", highscVerify);
				particleGo = true;
			}
			//Call High Score;
			if(succes==true)
			{
				Social.ReportScore(highscVerify[PlayerPrefs.GetInt("BgInt")], leaderBoardCodes[PlayerPrefs.GetInt("BgInt")], (bool reported) => {});
			}
		}
		// PlayerCH sets this flag; spawning stops on the frame it is seen. Game over clears it.
		if (PlayerCH.stoping == true) {
			CancelInvoke("CreateObstacle");
		}
	}
	/// <summary>
	/// Called when the last Retry shrink tween completes. It starts the button shrink, clears the
	/// world-changed flag and puts Retry back.
	/// </summary>
	void ActivIsFalse()
	{
		activ = false;
		HighScore.diferit = false;
		GameObject.Find("UI/Buttons/Retry").transform.localPosition=intialPosRetry;
	}
	/// <summary>
	/// Runs alongside the Retry tweens, moving the button panel out of view after 1.2 s.
	/// </summary>
	public IEnumerator Deactivate()
	{
		yield return new WaitForSeconds (1.2F);
		buttons.transform.localPosition = new Vector3 (0f, -20f, 0f);
		gogo = true;
	}
	/// <summary>
	/// i runs from 0 to 7, so eight fireworks spawn 0.2 s apart at random spots in the upper screen
	/// area.
	/// </summary>
	public IEnumerator StartFireWorks()
	{
		int i=0;
		while(i <=7)
		{
			Instantiate(firework, new Vector3(UnityEngine.Random.Range(-1.9f,1.9f), UnityEngine.Random.Range(2.55f,4.1f), -11f), Quaternion.identity);
			yield return new WaitForSeconds(0.2F);
			i++;
		}
	}
	/// <summary>
	/// Range(1, 51) gives 1 to 50, so values 1 to 24 (48%) spawn a coin and the rest spawn the
	/// world's special item. The first three spawns after a restart always give a coin.
	/// </summary>
	void CreateObstacle()
	{
		// Counts the spawns since the last restart.
		spawnCount++;
		coinInt = UnityEngine.Random.Range(1,51);
		int bg= PlayerPrefs.GetInt("BgInt");
		if(bg==0||bg==1||bg==2)
		{
			obj= Instantiate(rocks[bg], new Vector3(0f, -10f, 0f), Quaternion.identity)as GameObject;
			if(spawnCount > 3)
			{
				if(coinInt < 25)
				{
					Instantiate(coinObject, new Vector3(obj.transform.position.x+ UnityEngine.Random.Range(-2.5f, 2.6f), UnityEngine.Random.Range(-11.2f, -13.5f),0f), Quaternion.identity);
				}	
				else {
					Instantiate(WorldSpecialItem[bg], new Vector3(obj.transform.position.x+ UnityEngine.Random.Range(-2.5f, 2.6f), UnityEngine.Random.Range(-11.2f, -13.5f),0f), Quaternion.identity);
				}
			}
			else {
				Instantiate(coinObject, new Vector3(obj.transform.position.x+ UnityEngine.Random.Range(-2.5f, 2.6f), UnityEngine.Random.Range(-11.2f, -13.5f),0f), Quaternion.identity);
			}
		}
		// World 3 picks rocks 3 to 6 at random and world 4 picks 7 or 8, since Range's int maximum
		// is exclusive. A world number above 4 spawns nothing.
		if (bg == 3) {
			obj= Instantiate(rocks[UnityEngine.Random.Range (3, 7)], new Vector3(0f, -10f, 0f), Quaternion.identity)as GameObject;
			if(spawnCount > 3)
			{
				if(coinInt < 25)
				{
					Instantiate(coinObject, new Vector3(obj.transform.position.x+ UnityEngine.Random.Range(-2.5f, 2.6f), UnityEngine.Random.Range(-11.2f, -13.5f),0f), Quaternion.identity);
				}
				else {
					Instantiate(WorldSpecialItem[bg], new Vector3(obj.transform.position.x+ UnityEngine.Random.Range(-2.5f, 2.6f), UnityEngine.Random.Range(-11.2f, -13.5f),0f), Quaternion.identity);
				}
			}
			else {
				Instantiate(coinObject, new Vector3(obj.transform.position.x+ UnityEngine.Random.Range(-2.5f, 2.6f), UnityEngine.Random.Range(-11.2f, -13.5f),0f), Quaternion.identity);
			}
		}
		if (bg == 4) {
			obj= Instantiate(rocks[UnityEngine.Random.Range (7, 9)], new Vector3(0f, -10f, 0f), Quaternion.identity)as GameObject;
			if(spawnCount > 3)
			{
				if(coinInt < 25)
				{
					Instantiate(coinObject, new Vector3(obj.transform.position.x+ UnityEngine.Random.Range(-2.4f, 2.5f), UnityEngine.Random.Range(-12.7f, -13.3f),0f), Quaternion.identity);
				}
				else {
					Instantiate(WorldSpecialItem[bg], new Vector3(obj.transform.position.x+ UnityEngine.Random.Range(-2.4f, 2.5f), UnityEngine.Random.Range(-12.7f, -13.3f),0f), Quaternion.identity);
				}
			}
			else {
				Instantiate(coinObject, new Vector3(obj.transform.position.x+ UnityEngine.Random.Range(-2.4f, 2.5f), UnityEngine.Random.Range(-12.7f, -13.3f),0f), Quaternion.identity);
			}
		}
	}	
	/// <summary>
	/// The 0.6 s wait runs on scaled time before time is frozen. Outside the editor it builds an
	/// Android text share intent through JNI and opens a chooser, then restores time and goOn.
	/// </summary>
	public IEnumerator ShareScreenshot()
	{
		isProcessing = true;	
		yield return new WaitForSeconds(0.6F);	
		Time.timeScale=0;
		if(!Application.isEditor)
		{
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "http://play.google.com/store/apps/details?id=com.example.fallgame");
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			//We are using Unity Activity as a container  
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "YO BRO! WANNA SHARE?");
			currentActivity.Call ("startActivity", jChooser);
		}
		goOn=true;
		isProcessing = false;
		Time.timeScale=1;
	}
	/// <summary>
	/// After a 0.6 s delay, a signed-in user sees the current world's leaderboard. Otherwise
	/// sign-in is retried; on success the stored best is reported before the board opens. goOn is
	/// restored on either outcome.
	/// </summary>
	public IEnumerator RankCall()
	{
		yield return new WaitForSeconds (0.6F);
		if(succes==true)
		{
			((PlayGamesPlatform) Social.Active).ShowLeaderboardUI(leaderBoardCodes[SwipeScript.world]);
			goOn=true;
		}
		else {
			Social.localUser.Authenticate((bool success) => {
				if (success) 
				{
					succes=true;
					goOn=true;
					Social.ReportScore(highscVerify[SwipeScript.world], leaderBoardCodes[SwipeScript.world], (bool reported) => {});
					((PlayGamesPlatform) Social.Active).ShowLeaderboardUI(leaderBoardCodes[SwipeScript.world]);
				}
				else 
				{
					goOn=true;
				}
			});
		}
	}
}
