/*
 * Drives the game's scenes end to end through Host and checks each outcome through scene objects,
 * PlayerPrefs, static game flags and the console log. The constructor clears all static state and
 * routes console output into a buffer before every test. Tap and Hit stand in for player input,
 * and Host.Run advances game time so delayed effects can be seen on both sides of their deadline.
 * Count reads the log to check what services were asked to do.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, through the example's scenes as Host runs them, then the rules and branches they rest on.
public class JobTests {
	/// <summary>
	/// Product ids put into GoogleIAB.owned to make the store treat that product as already bought.
	/// </summary>
	const string NoAdsSku = "com.daldalor.appleshooter3d.noads";
	const string UnlockSku = "com.daldalor.appleshooter3d.unlockalllevels";
	/// <summary>
	/// Receives everything written to the console, so each test sees only its own log lines.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for each test, so this resets the shared static state, saved
	/// prefs and purchase event handlers left by the previous test.
	/// </summary>
	public JobTests() {
		Scenes.Register();
		Host.Reset();
		PlayerPrefs.DeleteAll();
		MenuManager.classicMode = false;
		GameController.gamePaused = false;
		GameController.score = 0;
		GameController.num_jars = 0;
		soundcontroller.bowBool = true;
		PlayGameServices.signedIn = false;
		GoogleIAB.owned.Clear();
		GoogleIABManager.purchaseSucceededEvent = null;
		GoogleIABManager.purchaseFailedEvent = null;
		GoogleIABManager.queryInventorySucceededEvent = null;
		System.Console.SetOut(output);
	}

	/// <summary>
	/// Taps the centre of the named object's screen rect; a rect at x 10 with width 20 gives a tap
	/// at x 20.
	/// </summary>
	static void Tap(string name) {
		Rect r = GameObject.Find(name).guiTexture.GetScreenRect();
		Host.Tap(new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0));
	}

	/// <summary>
	/// Sets the level before loading InGame, since the scene reads "Level" when it starts.
	/// </summary>
	static GameManager StoryLevel(int level) {
		PlayerPrefs.SetInt("Level", level);
		Host.Load("InGame");
		return GameManager.obj;
	}

	/// <summary>
	/// Waits 0.6 s after loading so the results screen is ready before any button is tapped.
	/// </summary>
	static void Results() {
		Host.Load("LevelComplete");
		Host.Run(0.6f);
	}

	/// <summary>
	/// Splitting on the text gives one more piece than it has occurrences, so "a-a" split on "a"
	/// gives 3 pieces and a count of 2.
	/// </summary>
	int Count(string text) { return output.ToString().Split(text).Length - 1; }

	[Fact]
	public void MenuLeadsIntoEachScene() {
		Host.Load("menunew");
		Tap("play");
		Assert.Equal("InGame", Application.loadedLevelName);
		Assert.False(MenuManager.classicMode);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Host.Load("menunew");
		Tap("classic");
		Assert.Equal("classicmode", Application.loadedLevelName);
		Assert.True(MenuManager.classicMode);
		Host.Load("menunew");
		Tap("settings");
		Assert.Equal("settingsnew", Application.loadedLevelName);
		Host.Load("menunew");
		Tap("store");
		Assert.Equal("storenew", Application.loadedLevelName);
	}

	/// <summary>
	/// The menu starts the highest unlocked level but never past 25, so 30 unlocked gives level 25.
	/// </summary>
	[Theory]
	[InlineData(7, 7)]
	[InlineData(30, 25)]
	public void MenuPlayOpensTheHighestUnlockedLevelUpTo25(int unlocked, int level) {
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, unlocked);
		Host.Load("menunew");
		Tap("play");
		Assert.Equal(level, PlayerPrefs.GetInt("Level"));
	}

	/// <summary>
	/// Levels 1 and 10 use the first theme and level 11 the second; only level 1 opens paused
	/// behind the help popup with the arrow hint present.
	/// </summary>
	[Theory]
	[InlineData(1, true, true)]
	[InlineData(10, true, false)]
	[InlineData(11, false, false)]
	public void StoryLevelStartsWithItsThemeAndOnlyItsLevel(int level, bool theme1, bool help) {
		GameManager game = StoryLevel(level);
		Host.Frame();
		Assert.Equal(theme1, game.theme1.activeSelf);
		Assert.Equal(!theme1, game.theme2.activeSelf);
		// Exactly one of the 25 level roots, the one at index level − 1, is active.
		for (int i = 0; i < 25; i++) Assert.Equal(i == level - 1, game.lv[i].activeSelf);
		Assert.Equal(help, game.helppop.gameObject.activeSelf);
		Assert.Equal(help, GameController.gamePaused);
		// The cast uses the engine object's bool conversion, which is false once the object is
		// destroyed.
		Assert.Equal(help, (bool)game.noOfArrow);
	}

	[Fact]
	public void HelpTapUnpausesAndTheHintGoesAfterItsTweens() {
		GameManager game = StoryLevel(1);
		Tap("help");
		Assert.False(game.helppop.gameObject.activeSelf);
		Assert.False(GameController.gamePaused);
		Assert.True(game.noOfArrow.gameObject.activeSelf);
		// The hint still exists at 6 s and is gone by 6.4 s, once its tweens have run.
		Host.Run(6.0f);
		Assert.True(game.noOfArrow);
		Host.Run(0.4f);
		Assert.False(game.noOfArrow);
	}

	[Fact]
	public void PauseFreezesTimeOnceHelpIsAway() {
		GameManager game = StoryLevel(1);
		// Pause is ignored while the help popup is up.
		Tap("pause");
		Assert.False(game.pauseObj.activeSelf);
		Tap("help");
		Tap("pause");
		Assert.True(game.pauseObj.activeSelf);
		Assert.Equal(0, Time.timeScale);
		// With timeScale at 0, seven seconds pass without the hint going.
		Host.Run(7);
		Assert.True(game.noOfArrow);
	}

	[Fact]
	public void LevelCompletesOnlyOnceItsApplesAreHit() {
		StoryLevel(3);
		Host.Hit(GameObject.Find("apple1"));
		Host.Run(3);
		Assert.Equal("InGame", Application.loadedLevelName);
		Host.Hit(GameObject.Find("apple2"));
		// The results scene loads between 2.4 and 2.6 s after the last apple is hit.
		Host.Run(2.4f);
		Assert.Equal("InGame", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("LevelComplete", Application.loadedLevelName);
		Assert.Equal("Comp", PlayerPrefs.GetString("Win"));
	}

	[Fact]
	public void TheLastLevelEndsInAWin() {
		StoryLevel(25);
		for (int i = 1; i <= 4; i++) Host.Hit(GameObject.Find("apple" + i));
		Assert.Equal("Win", PlayerPrefs.GetString("Win"));
	}

	[Fact]
	public void TargetScoresByDistanceFromItsCentre() {
		StoryLevel(2);
		GameObject goal = GameObject.Find("Goal");
		TextMesh score = GameObject.Find("Score").GetComponent<TextMesh>();
		Host.Hit(goal);
		Assert.Equal("1000", score.text);
		// 1.5 units off centre scores 700 and 6 units scores 0, so the total is 1000 + 700 + 0 =
		// 1700.
		Host.Hit(goal, new Vector3(1.5f, 0, 0));
		Assert.Equal("700", score.text);
		Host.Hit(goal, new Vector3(0, 6, 0));
		Assert.Equal("0", score.text);
		Assert.Equal(1700, GameController.score);
		// An arrow that collides rather than triggers ends the slow motion and the target too.
		StoryLevel(2);
		goal = GameObject.Find("Goal");
		goal.GetComponent<Collider>().isTrigger = false;
		Host.Hit(goal);
		Host.Run(5);
		Assert.False(GameObject.Find("SlowCamera").camera.enabled);
		Assert.Null(GameObject.Find("Goal"));
	}

	[Fact]
	public void JarAndFanBreakForFiveHundredEach() {
		StoryLevel(2);
		Host.Hit(GameObject.Find("jar"));
		Host.Hit(GameObject.Find("fan"));
		Assert.Null(GameObject.Find("jar"));
		Assert.Null(GameObject.Find("fan"));
		// The score text shows only the last hit's 500, while the total and the jar count include
		// both the jar and the fan.
		Assert.Equal("500", GameObject.Find("Score").GetComponent<TextMesh>().text);
		Assert.Equal(1000, GameController.score);
		Assert.Equal(2, GameController.num_jars);
	}

	[Fact]
	public void LevelFailShowsLateAndBlocksPause() {
		GameManager game = StoryLevel(2);
		game.gameObject.SendMessage("LevelFailByTime");
		// The fail panel appears between 2.4 and 2.6 s after the fail message.
		Host.Run(2.4f);
		Assert.False(game.levelFail.activeSelf);
		Host.Run(0.2f);
		Assert.True(game.levelFail.activeSelf);
		Tap("pause");
		Assert.False(game.pauseObj.activeSelf);
	}

	[Fact]
	public void DistanceModeStepsThePlayerAndCameraBack() {
		Host.Load("menunew");
		Tap("classic");
		Transform player = GameObject.Find("Player").transform;
		Transform camera = Camera.main.transform;
		// Taken before stepping back, so the camera can be shown to keep its offset from the
		// player.
		Vector3 offset = camera.position - player.position;
		Host.Hit(GameObject.Find("apple1"));
		Host.Run(1.1f);
		Assert.Equal("Next Distance:15F", GameObject.Find("DistanceAnim").guiText.text);
		Tap("Nextlevel");
		// Stepping back moves the player to x −10, and each step adds 5 feet, taking the distance
		// from 15F to 20F.
		Assert.Equal(-10, player.position.x);
		Assert.Equal(offset, camera.position - player.position);
		Assert.Equal("Distance:15F", GameObject.Find("Distance").guiText.text);
		GameObject apple = GameObject.Find("headApple(Clone)");
		// The new apple is placed under the first level root.
		Assert.Same(GameManager.obj.lv[0].transform, apple.transform.parent);
		Host.Hit(apple);
		Assert.Equal("Next Distance:20F", GameObject.Find("DistanceAnim").guiText.text);
	}

	/// <summary>
	/// Story levels raise the unlocked count only when the level played is the highest unlocked one
	/// (3 → 4, but 12 leaves 20 alone); classic mode never changes it. Either way the score is
	/// added to a total of 500 and submitted once.
	/// </summary>
	[Theory]
	[InlineData(3, 3, false, 2000, 4)]
	[InlineData(12, 20, false, 1000, 20)]
	[InlineData(5, 5, true, 3000, 5)]
	public void LevelCompleteAddsTheScoreAndUnlocksInStoryMode(int level, int unlocked, bool classic, int score, int unlockedAfter) {
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, unlocked);
		PlayerPrefs.SetInt("TotalScore", 500);
		MenuManager.classicMode = classic;
		Host.Load("LevelComplete");
		Assert.Equal(score, PlayerPrefs.GetInt("Score"));
		Assert.Equal(500 + score, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(1, Count("submit score " + (500 + score) + " to " + GSConfig.LB_1));
		Assert.Equal(unlockedAfter, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}

	[Fact]
	public void AchievementsFollowTheLevelsPassedWhileSignedIn() {
		PlayerPrefs.SetInt("Level", 9);
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 9);
		// Not signed in: level 9 is passed and unlocked count goes to 10, but no achievement is
		// sent.
		Results();
		Host.Run(0.5f);
		Assert.Equal(0, Count("unlock achievement"));
		PlayGameServices.authenticate();
		// After signing in, the second pass sends exactly one achievement, the level 5 one.
		Results();
		Host.Run(0.5f);
		Assert.Equal(10, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal(1, Count(GSConfig.ACH_LEVEL5));
		Assert.Equal(1, Count("unlock achievement"));
	}

	[Fact]
	public void LevelCompletePlayLoadsTheNextLevelUpTo25() {
		// Story mode keeps level 25, while classic mode goes from 3 to 4 and reloads the classic
		// scene.
		PlayerPrefs.SetInt("Level", 25);
		Results();
		Tap("play");
		Assert.Equal("InGame", Application.loadedLevelName);
		Assert.Equal(25, PlayerPrefs.GetInt("Level"));
		MenuManager.classicMode = true;
		PlayerPrefs.SetInt("Level", 3);
		Results();
		Tap("play");
		Assert.Equal("classicmode", Application.loadedLevelName);
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void LevelCompleteSignsInBeforeShowingBoards() {
		Results();
		// When signed out, the first tap only signs in and a second tap opens the board;
		// achievements behave the same after signing out again.
		Tap("leaderboard");
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Equal(0, Count("show leaderboard"));
		Tap("leaderboard");
		Assert.Equal(1, Count("show leaderboard"));
		PlayGameServices.signedIn = false;
		Tap("achievements");
		Assert.Equal(0, Count("show achievements"));
		Tap("achievements");
		Assert.Equal(1, Count("show achievements"));
		Tap("home");
		Assert.Equal("menunew", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsHomeSlidesInThenLeadsHome() {
		Host.Load("settingsnew");
		// Home is ignored until the screen has had 0.3 s to slide in.
		Tap("home");
		Assert.Equal("settingsnew", Application.loadedLevelName);
		Host.Run(0.3f);
		Tap("home");
		Assert.Equal("menunew", Application.loadedLevelName);
	}

	[Fact]
	public void StorePurchaseAnsweredUnpaidKeepsTheButtonsAndQueriesAgain() {
		Host.Load("storenew");
		Host.Run(1);
		Tap("buy1");
		Tap("buy2");
		Assert.NotNull(GameObject.Find("buy1"));
		Assert.NotNull(GameObject.Find("buy2"));
		Assert.Equal("", PlayerPrefs.GetString(gameEnum.NoAds));
		// One load and two unpaid taps give three inventory answers in all.
		Assert.Equal(3, Count("queryInventorySucceededEvent"));
	}

	[Fact]
	public void StoreOwnedProductsHideTheirButtons() {
		// An unlock bought earlier hides its button on load and raises the unlocked count to 10.
		GoogleIAB.owned.Add(UnlockSku);
		Host.Load("storenew");
		Assert.Null(GameObject.Find("buy2"));
		Assert.Equal(10, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Host.Run(1);
		GoogleIAB.owned.Add(NoAdsSku);
		Tap("buy1");
		Assert.Null(GameObject.Find("buy1"));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.NoAds));
	}

	[Fact]
	public void BowPullPlaysOnceUntilReleased() {
		StoryLevel(2);
		GameObject sounds = GameObject.Find("soundclipps");
		sounds.SendMessage("bowpull");
		sounds.SendMessage("bowpull");
		Assert.Equal(1, Count("sound: bowpull"));
		sounds.SendMessage("bowreleasee");
		sounds.SendMessage("bowpull");
		Assert.Equal(2, Count("sound: bowpull"));
	}

	[Fact]
	public void AppleEffectSwitchesOnAfterAFifthOfASecond() {
		StoryLevel(2);
		Host.Hit(GameObject.Find("apple1"));
		NcParticleSystem particles = GameObject.Find("AppleEffect(Clone)").GetComponent<NcParticleSystem>();
		Assert.False(particles.enabled);
		Host.Run(0.2f);
		Assert.True(particles.enabled);
	}

	[Fact]
	public void TestingSceneSwapsCamerasOnEachTap() {
		Host.Load("testing");
		Camera main = GameObject.Find("Main Camera").camera;
		Camera other = GameObject.Find("Camera").camera;
		Assert.True(main.enabled);
		Assert.False(other.enabled);
		Host.Tap(new Vector3(10, 10, 0));
		Assert.False(main.enabled);
		Assert.True(other.enabled);
		Host.Tap(new Vector3(10, 10, 0));
		Assert.True(main.enabled);
		Assert.False(other.enabled);
	}
}
