/*
 * The tests drive the game through Game.Launch, Application.LoadLevel and typed Game.Command
 * lines. They then check scene objects found by name, saved PlayerPrefs values and everything
 * printed to the console. The constructor clears saved data and sends the console to a fresh
 * writer, so a test starts from a first launch unless it sets PlayerPrefs or PlayerPrefsX values
 * before calling Launch. Run returns all text printed since the test began, not only the output of
 * its own commands.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each thing the game does, through the start's levels and typed commands.
public class GameTests
{
	StringWriter printed = new StringWriter();

	public GameTests()
	{
		// xUnit builds a new instance for each test, so each test gets its own writer and its
		// printed text starts empty.
		Console.SetOut(printed);
		PlayerPrefs.DeleteAll();
	}

	string Run(params string[] lines)
	{
		foreach (string line in lines)
			Game.Command(line);
		// This is the whole output so far, so a later Contains check also matches lines from
		// earlier commands. SettingsPanelSwitches cuts off the earlier text with Substring when it
		// must see one command's output alone.
		return printed.ToString();
	}

	static GameObject Find(string name) { return GameObject.Find(name); }
	static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }
	/// <summary>
	/// This matches by name prefix, so numbered names such as Rock3 or Item4 all count toward Rock
	/// or Item.
	/// </summary>
	static int Count(string prefix) { return GameObject.scene.Count(g => g.name.StartsWith(prefix)); }
	// The title choice, a crash and the fall, until the menu answers.
	static readonly string[] GameOver = { "tap tiltControl", "wait 1", "hit Rock", "wait 4" };

	[Fact]
	public void LoadingBarOpensGameOncePast13_4()
	{
		Game.Launch(null);
		Application.LoadLevel("Loading");
		Transform bar = Find("ProgressBar").transform;
		// The loop runs frame by frame until the level switch has created Main. The bar may never
		// pass 13.4 while loading, and it must end between 13.4 and 13.5.
		while (Find("Main") == null)
		{
			Assert.True(bar.localScale.x <= 13.4f);
			Engine.Frame();
		}
		Assert.InRange(bar.localScale.x, 13.4f, 13.5f);
	}

	[Theory]
	[InlineData("tiltControl", 1, "TiltController")]
	[InlineData("slideControl", 2, "SlideController")]
	public void TitleChoiceStartsFirstRun(string control, int mode, string controller)
	{
		Game.Launch(null);
		Assert.Contains("sound: ButtonSound", Run("tap " + control, "wait 0.6"));
		Assert.Equal(mode, PlayerPrefs.GetInt("Mode"));
		Assert.Equal(0f, Find(control).transform.localScale.x);
		Assert.Equal(controller, Find("Hero").transform.parent.name);
		Assert.Equal(15f, Tilt.speed);
		Assert.Equal(0.06f, Move.speed);
		// A second choice made after the title has gone must leave the saved mode and the two
		// starting rocks as they were.
		Run("wait 1.5", "tap slideControl");
		Assert.Null(Find("Title"));
		Assert.Equal(mode, PlayerPrefs.GetInt("Mode"));
		Assert.Equal(2, Count("Rock"));
	}

	[Fact]
	public void TiltAndDragSteerOnceLive()
	{
		Game.Launch(null);
		Run("tilt 0.5", "swipe Hero 1", "wait 0.5");
		Assert.Equal(0f, Find("TiltController").transform.position.x);
		Assert.Equal(0f, Find("SlideController").transform.position.x);
		// Tilt set before the title choice moves nothing. After choosing tilt, the window of 7.5
		// to 7.7 matches a tilt of 0.5 times the speed of 15 checked in the title test, over one
		// second.
		Run("tap tiltControl", "tilt 0", "wait 1", "tilt 0.5", "wait 1");
		Assert.InRange(Find("Hero").transform.position.x, 7.5f, 7.7f);
		// Clearing the prefs and launching again brings the title choice back, this time for slide
		// control.
		PlayerPrefs.DeleteAll();
		Game.Launch(null);
		Run("tap slideControl", "wait 1", "swipe Hero 1");
		Assert.InRange(Find("Hero").transform.position.x, 0.32f, 0.34f);
	}

	[Theory]
	[InlineData(0, "0")]
	[InlineData(3, "3456")]
	[InlineData(4, "78")]
	public void ObstaclesUseTheWorldsRocksAndCarryCoinsFirst(int world, string rocks)
	{
		// The world is saved before launch. The rocks string lists the digits allowed after "Rock"
		// for that world, for example 3 to 6 in world 3.
		PlayerPrefs.SetInt("BgInt", world);
		Game.Launch(null);
		Run("tap tiltControl", "wait 4");
		Assert.Equal(3, Count("Rock"));
		// name[4] is the character right after "Rock".
		Assert.All(GameObject.scene.Where(g => g.name.StartsWith("Rock")), g => Assert.Contains(g.name[4], rocks));
		Assert.Equal(3, Count("Coin"));
		Run("wait 1.6");
		// The next obstacle may carry a coin or the world's item, so only their sum of four is
		// fixed.
		Assert.Equal(4, Count("Coin") + Count("Item" + world));
	}

	[Fact]
	public void CoinsArePickedUpAndScoreCounts()
	{
		Game.Launch(null);
		Run("tap tiltControl", "wait 3.4", "hit Coin", "hit Coin");
		// Two of the three coins are hit, which leaves one coin in the scene and makes the score
		// 2.
		Assert.Equal(2, MainScript.coins);
		Assert.Equal(1, Count("Coin"));
		Assert.Equal("2", Text("Score"));
		Run("wait 2");
		Assert.Equal("4", Text("Score"));
	}

	[Fact]
	public void CrashEndsRunAndGameOverBanksCoinsAndBest()
	{
		Game.Launch("player");
		string shown = Run("tap tiltControl", "wait 3.4", "hit Coin", "hit Rock", "wait 0.5");
		Assert.Contains("ad: fullscreen", shown);
		Assert.True(Find("Hero").transform.position.y < 2f);
		Assert.Equal(3, Count("Rock"));
		shown = Run("wait 3.5");
		Assert.Equal(3, Count("Rock"));
		// One coin is banked, and world 0's best becomes 2 in the five-entry high score list.
		Assert.Equal(1, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("2,0,0,0,0", PlayerPrefs.GetString("HS"));
		Assert.Contains("leaderboard board0: 2 reported", shown);
		Assert.True(Count("Firework") > 0);
		// A retry that crashes at once scores less, so the best of 2 stays.
		Run("tap Retry", "wait 1.3", "hit Rock", "wait 4");
		Assert.Equal("2,0,0,0,0", PlayerPrefs.GetString("HS"));
		// A coin still pending when the level opens again is banked once, not again at game over.
		Run("tap Retry", "wait 1.3", "hit Coin");
		// The Game level is reopened directly while the hit coin is still pending.
		Application.LoadLevel("Game");
		Run("wait 1", "tap tiltControl", "wait 1", "hit Rock", "wait 4");
		Assert.Equal(2, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void SwipesShowWorldsAndCharactersWithLocks()
	{
		// These are the bests for worlds 0 and 1. The Best text must follow the world shown.
		PlayerPrefsX.SetIntArray("HS", new int[] { 5, 9, 0, 0, 0 });
		Game.Launch(null);
		Run(GameOver);
		Assert.Null(Find("Arrows"));
		// A swipe of -1 moves to the next world. World 1 is not owned, so the lock arrows and its
		// price of 20 appear.
		Run("swipe ScrollBackground -1", "wait 0.1");
		Assert.Equal(1, SwipeScript.world);
		Assert.True(Find("Arrows").activeSelf && Find("DoubleTap1").activeSelf);
		Assert.Equal("20", Text("Price"));
		Assert.Equal("9", Text("Best"));
		Run("swipe ScrollBackground 1", "swipe ScrollCharacter -1", "wait 0.1");
		Assert.Equal(0, SwipeScript.world);
		Assert.Null(Find("Arrows"));
		Assert.Equal("5", Text("Best"));
		Assert.Equal(1, SwipeScript.character);
		Assert.Equal("10", Text("PriceCh"));
		Assert.True(Find("ArrowsCh").activeSelf);
	}

	[Fact]
	public void DoubleTapBuysWhenCoinsCoverThePrice()
	{
		PlayerPrefs.SetInt("Coins", 30);
		Game.Launch(null);
		Run(GameOver);
		// 30 coins cover world 1 at 20 plus character 1 at 10, which leaves 0.
		Run("swipe ScrollBackground -1", "tap2 ScrollBackground", "swipe ScrollCharacter -1", "tap2 ScrollCharacter");
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("1,1,0,0,0", PlayerPrefs.GetString("BG"));
		Assert.Equal("1,1,0", PlayerPrefs.GetString("CH"));
		// World 2 with 0 coins left is refused, and the owned worlds stay unchanged.
		Run("swipe ScrollBackground -1", "tap2 ScrollBackground");
		Assert.Equal("1,1,0,0,0", PlayerPrefs.GetString("BG"));
	}

	[Fact]
	public void RetryStartsNewRunWithOwnedWorldOnly()
	{
		PlayerPrefsX.SetBoolArray("BG", new bool[] { true, true, false, false, false });
		Game.Launch(null);
		Run(GameOver);
		// World 1 is owned here, so a retry from it saves BgInt 1 and shows World1.
		string shown = Run("swipe ScrollBackground -1", "tap Retry", "wait 2");
		Assert.Equal(1, PlayerPrefs.GetInt("BgInt"));
		Assert.Equal("World1", Find("Background").GetComponent<GUITexture>().texture.name);
		Assert.Contains("ad: fullscreen released", shown);
		Assert.Equal(-20f, Find("Buttons").transform.localPosition.y);
		Assert.Equal("0", Text("Score"));
		// Retrying while the unowned world 2 is shown keeps world 1 in both the saved value and
		// the music.
		shown = Run("hit Rock", "wait 4", "swipe ScrollBackground -1", "tap Retry");
		Assert.Contains("sound: Music World1", shown);
		Assert.Equal(1, PlayerPrefs.GetInt("BgInt"));
		Assert.Equal(1, SwipeScript.world);
	}

	[Fact]
	public void SettingsPanelSwitches()
	{
		Game.Launch(null);
		Run(GameOver);
		Run("tap Settings", "wait 1.2");
		Assert.Equal("Mode: TILT", Text("ModeText"));
		Assert.Equal("Speed: SLOW", Text("SpeedText"));
		// Share tapped while settings are open must not reach the Android side.
		Assert.DoesNotContain("android", Run("tap Share", "wait 1"));
		// Speed cycles from SLOW to MEDIUM, FAST and back to SLOW, so the full cycle ends at the
		// starting speed of 15.
		foreach (string speed in new string[] { "MEDIUM", "FAST", "SLOW" })
		{
			Run("tap SpeedSwitch");
			Assert.Equal("Speed: " + speed, Text("SpeedText"));
		}
		Assert.Equal(15f, Tilt.speed);
		Run("tap ModeSwitch", "tap MusicSwitch");
		Assert.Equal("Mode: SLIDE", Text("ModeText"));
		Assert.True(Find("Music").GetComponent<AudioSource>().mute);
		Run("tap MusicSwitch", "tap FXSwitch");
		Assert.False(Find("Music").GetComponent<AudioSource>().mute);
		Assert.Equal(0, PlayerPrefs.GetInt("FX"));
		// This marks the end of the output so far, so only the last tap's text is searched.
		int before = printed.ToString().Length;
		Assert.DoesNotContain("SwitchSound", Run("tap SpeedSwitch").Substring(before));
		Run("tap Settings", "wait 1");
		Assert.Null(Find("SettingsContent"));
	}

	[Fact]
	public void ShareSendsIntentThroughChooser()
	{
		Game.Launch(null);
		Run(GameOver);
		string shown = Run("tap Share", "wait 1");
		Assert.Contains("android.content.Intent.setType(text/plain)", shown);
		Assert.Contains("EXTRA_TEXT, http://play.google.com/store/apps/details?id=com.example.fallgame)", shown);
		Assert.Contains("startActivity(android.content.Intent.createChooser())", shown);
		Assert.True(MainScript.goOn);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void RankSignsInReportsAndShowsBoard()
	{
		PlayerPrefsX.SetIntArray("HS", new int[] { 0, 7, 0, 0, 0 });
		Game.Launch(null);
		Run(GameOver);
		// With no account set, Rank reports nothing yet still lets the game go on.
		Assert.DoesNotContain("leaderboard board", Run("tap Rank", "wait 1"));
		Assert.True(MainScript.goOn);
		GooglePlayGames.PlayGamesPlatform.account = "player";
		// World 1 is chosen, so its board gets the saved best of 7.
		string shown = Run("swipe ScrollBackground -1", "tap Rank", "wait 1");
		Assert.Contains("leaderboard board1: 7 reported", shown);
		Assert.Contains("leaderboard board1: best 7", shown);
	}

	[Fact]
	public void AdsBannerOnceFullscreenPerCrashBackQuits()
	{
		Game.Launch(null);
		Run(GameOver);
		string shown = Run("tap Retry", "wait 2", "hit Rock", "wait 4", "back");
		// Over two runs the banner is shown once, and a fullscreen ad is shown for each of the two
		// crashes.
		Assert.Single(shown.Split('\n'), l => l.StartsWith("ad: banner"));
		Assert.Contains("ad: banner BOTTOM 1080x256", shown);
		Assert.Equal(2, shown.Split('\n').Count(l => l.Trim() == "ad: fullscreen"));
		Assert.Contains("ad: fullscreen released", shown);
		Assert.True(Application.quit);
	}

	[Fact]
	public void CameraShakesAndComesToRest()
	{
		Game.Launch(null);
		Run("wait 0.1");
		// The camera is rotated 0.1 s in, and by 0.6 s its rotation is within 0.001 of none.
		Assert.NotEqual(1f, Camera.main.transform.localRotation.w);
		Run("wait 0.5");
		Quaternion q = Camera.main.transform.localRotation;
		Assert.InRange(Math.Abs(q.x) + Math.Abs(q.y) + Math.Abs(q.z), 0f, 0.001f);
	}

	[Fact]
	public void FirstLaunchDefaultsSecondLaunchKeeps()
	{
		Game.Launch(null);
		Assert.Equal("0,0,0,0,0", PlayerPrefs.GetString("HS"));
		Assert.Equal("1,0,0,0,0", PlayerPrefs.GetString("BG"));
		Assert.Equal("1,0,0", PlayerPrefs.GetString("CH"));
		Assert.Contains("Coins=0  BgInt=0  ChInt=0  Mode=1  Speed=1  BM=1  FX=1", Game.Status());
		Run("tap slideControl");
		// Saving to a file and loading it back, then launching again, must keep the slide mode and
		// not reset the owned worlds.
		string file = Path.GetTempFileName();
		PlayerPrefs.Save(file);
		PlayerPrefs.Load(file);
		Game.Launch(null);
		Assert.Equal(2, PlayerPrefs.GetInt("Mode"));
		Assert.Equal("1,0,0,0,0", PlayerPrefs.GetString("BG"));
	}
}
