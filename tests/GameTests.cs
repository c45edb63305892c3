/*
 * Drives the game end to end through its text commands and checks what follows. Each test starts
 * from a reset engine at MainMenu, feeds commands through Play, and reads back scene names, saved
 * PlayerPrefs, on-screen text, textures and positions, and the lines printed to the console. The
 * constructor's resets must come before Scenes.Start, so the first scene already sees empty prefs
 * and the default time scale, volume and vibration. The captured console output lets assertions
 * see calls that AdvertisementManager and Vibrator only report by printing a line.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game starts at MainMenu, as on the phone; each test plays on as a player would, with example/'s commands.
public class GameTests
{
	/// <summary>
	/// Holds everything written through Console once the constructor redirects it. Tests clear its
	/// StringBuilder when they want to compare only the lines from the next few commands.
	/// </summary>
	StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test and restores the
	/// defaults that the assertions rely on.
	/// </summary>
	public GameTests()
	{
		// ToArray takes a snapshot first, so the loop is not thrown off if Destroy changes
		// Engine.objects.
		foreach (GameObject go in Engine.objects.ToArray())
			UnityEngine.Object.Destroy(go);
		Engine.prefs.Clear();
		Engine.quit = false;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		// Pause and settings tests switch vibration off and on. Enabling it here gives every test
		// the same starting state.
		VibrationManager.EnableVibration();
		// Redirected before the first scene starts, so every line printed from then on is
		// captured.
		Console.SetOut(output);
		Scenes.Start("MainMenu");
	}

	/// <summary>
	/// Commands run one after another in the given order. For example, a tap after "key Escape"
	/// lands on whatever Escape opened.
	/// </summary>
	static void Play(params string[] commands)
	{
		foreach (string command in commands)
			Program.Command(command);
	}

	static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<GUIText>().text;
	}

	static string Picture(string name)
	{
		return GameObject.Find(name).GetComponent<GUITexture>().texture.name;
	}

	/// <summary>
	/// Tests compare these screen rects to see a button move, or to see it has zero width.
	/// </summary>
	static Rect Place(string name)
	{
		return GameObject.Find(name).GetComponent<GUIElement>().GetScreenRect();
	}

	/// <summary>
	/// Only x and y are checked, each within 0.1; z is ignored.
	/// </summary>
	static void AssertAt(float x, float y, string name)
	{
		Vector3 at = GameObject.Find(name).transform.position;
		Assert.Equal(x, at.x, 0.1f);
		Assert.Equal(y, at.y, 0.1f);
	}

	/// <summary>
	/// Example: "ads disabled\nquit\n" splits into "ads disabled", "quit" and "". Counting "ads
	/// disabled" in it gives 1.
	/// </summary>
	static int Count(string text, string line)
	{
		return text.Split('\n').Count(l => l.Trim() == line);
	}

	[Fact]
	public void MainMenuItemsOpenTheirScenes()
	{
		Play("tap OnePlayer");
		Assert.Equal("Levels", Engine.scene);
		Assert.Equal(1, PlayerPrefs.GetInt("GameType"));

		// Escape from Levels returns to MainMenu. There, TwoPlayer goes straight into Level02 with
		// no level choice.
		Play("key Escape", "tap TwoPlayer");
		Assert.Equal("Level02", Engine.scene);
		Assert.Equal(2, PlayerPrefs.GetInt("GameType"));

		// Loaded directly, because Escape inside a match pauses instead of leaving.
		Engine.Load("MainMenu");
		Play("tap Settings");
		Assert.Equal("Settings", Engine.scene);
		Play("key Escape", "tap help");
		Assert.Equal("Rules", Engine.scene);
	}

	[Fact]
	public void QuitDialogClosesOnNoAndQuitsOnYes()
	{
		// Escape on MainMenu opens the quit dialog. No closes it, so the following "tap Yes" must
		// not quit.
		Play("key Escape", "tap No", "tap Yes");
		Assert.False(Engine.quit);

		Play("key Escape", "tap Yes");
		Assert.True(Engine.quit);
		// Ads are disabled just before quitting, so the two lines must be adjacent and in this
		// order.
		Assert.Contains("ads disabled\nquit\n", output.ToString());

		Engine.quit = false;
		Engine.Load("MainMenu");
		// The menu's Quite item quits without a dialog and disables ads again, so the test sees
		// two "ads disabled" lines.
		Play("tap Quite");
		Assert.True(Engine.quit);
		Assert.Equal(2, Count(output.ToString(), "ads disabled"));
	}

	[Fact]
	public void LevelIconsFollowMaxLevelAndAnOpenOneStartsThatLevel()
	{
		// With maxLevel 3, level 2 shows Finshed, level 3 shows Current, and later levels show
		// Locked (checked at 4 and 24).
		PlayerPrefs.SetInt("maxLevel", 3);
		Engine.Load("Levels");
		Assert.Equal("Finshed", Picture("2"));
		Assert.Equal("Current", Picture("3"));
		Assert.Equal("Locked", Picture("4"));
		Assert.Equal("Locked", Picture("24"));

		// A finished level still opens. It loads Level01 and saves its number as CurrentLevel.
		Play("tap 2");
		Assert.Equal("Level01", Engine.scene);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
	}

	[Fact]
	public void LockedLevelShakesBackAndEscapeReturnsToTheMenu()
	{
		Engine.Load("Levels");
		// Level 5 is locked under empty prefs. A tap shifts its rect, and a second later the rect
		// is back without any change of scene.
		Rect before = Place("5");
		Play("tap 5");
		Assert.NotEqual(before, Place("5"));
		Play("wait 1");
		Assert.Equal(before, Place("5"));
		Assert.Equal("Levels", Engine.scene);

		Play("key Escape");
		Assert.Equal("MainMenu", Engine.scene);
	}

	[Fact]
	public void OnePlayerWinsAtTheWinningScore()
	{
		// "wait 1.5" lets the first serve happen. Each goal gets 2.5 s to score and re-serve. With
		// the default WinningScore of 5, four goals leave R1 at 4 and the fifth wins.
		Play("tap OnePlayer", "tap 1", "wait 1.5");
		for (int goal = 1; goal < 5; goal++)
			Play("move puck 9.5 0", "wait 2.5");
		Assert.Equal("4", Text("R1"));

		Play("move puck 9.5 0", "wait 2.5");
		Assert.Equal("Wins", Engine.scene);
		Assert.Equal(1, PlayerPrefs.GetInt("Winner"));
		// Winning level 1 unlocks level 2.
		Assert.Equal(2, PlayerPrefs.GetInt("maxLevel"));
	}

	[Fact]
	public void TableIsLaidOutToTheScreen()
	{
		Engine.Load("Level01");
		AssertAt(0, 4.81f, "Top_Frame");
		AssertAt(8.14f, -5.1f, "BR_Frame");
		AssertAt(-8.33f, 0, "LeftGoal");
		AssertAt(6.67f, 0, "computer");
	}

	[Fact]
	public void PuckIsServedAfterASecondAndAgainAfterEachGoal()
	{
		Engine.Load("Level01");
		// By 1.2 s the puck has been served at x = ±2.5, falling at about 3 units per second. The
		// side is not fixed here, hence Math.Abs. Values are compared to one decimal place.
		Play("wait 1.2");
		Assert.Equal(2.5f, Math.Abs(GameObject.Find("puck").transform.position.x), 1);
		Assert.Equal(-3, GameObject.Find("puck").rigidbody2D.velocity.y, 1);

		// A goal at x -9.5, the LeftGoal side, scores for R2, and the next serve comes from -2.5.
		// A goal at +9.5 scores for R1 and serves from +2.5.
		Play("move puck -9.5 0", "wait 2.5");
		Assert.Equal("0", Text("R1"));
		Assert.Equal("1", Text("R2"));
		Assert.Equal(-2.5f, GameObject.Find("puck").transform.position.x, 1);

		Play("move puck 9.5 0", "wait 2.5");
		Assert.Equal("1", Text("R1"));
		Assert.Equal(2.5f, GameObject.Find("puck").transform.position.x, 1);
	}

	[Fact]
	public void PlayerPaddleFollowsATouchOnItsHalfShortOfTheMiddleLine()
	{
		Engine.Load("Level01");
		// A touch at x 100 brings the paddle to -5.25. A touch at x 350 would pass the middle, but
		// the paddle stops at -0.9. A touch at 700, on the right half, leaves it where it is.
		Play("hold 3 100 240");
		AssertAt(-5.25f, 0, "player");
		Play("hold 3 350 240");
		AssertAt(-0.9f, 0, "player");
		Play("hold 3 700 100");
		AssertAt(-0.9f, 0, "player");

		// lifted while the paddle still moves, with a finger left on the other half: it stops
		Play("hold 1 100 240", "hold 1 200 240");
		// Position taken right after the finger lifts mid-move. Ten seconds with only a right-half
		// touch must not change it.
		Vector3 lifted = GameObject.Find("player").transform.position;
		Play("hold 10 700 240");
		Assert.Equal(lifted, GameObject.Find("player").transform.position);
	}

	[Fact]
	public void ComputerHeadsForThePuckOnItsHalfAndDrawsBackFromThePlayers()
	{
		Engine.Load("Level01");
		// "move puck x y vx vy" places the puck and sets its velocity. A still puck at x 3, on the
		// computer's half, must be reached within 0.9 s.
		Play("move puck 3 0 0 0", "wait 0.9");
		Vector2 gap = GameObject.Find("puck").transform.position - GameObject.Find("computer").transform.position;
		Assert.True(gap.magnitude < 0.75f);

		// With the puck back on the player's half, the computer returns to x 6.67 and lines up
		// with the puck's y of 2.
		Play("wait 0.5", "move puck -3 2 0 0", "wait 2");
		AssertAt(6.67f, 2, "computer");

		// the puck behind the paddle: it rises to the puck's side
		Engine.Load("Level01");
		Play("move computer 6.67 -3", "move puck 8 -1 0 0", "wait 0.3");
		// Starting below and left of a puck at (8, -1), after 0.3 s the paddle has moved right and
		// up to (7.27, -1.87).
		AssertAt(7.27f, -1.87f, "computer");
	}

	[Fact]
	public void WinnerAndNextLevelFollowTheRules()
	{
		// Each tuple holds the current level, the saved maxLevel, the goal's x, the expected
		// maxLevel and the winner. A win on an earlier level leaves a higher maxLevel alone, a win
		// on level 24 keeps it at 24, and a loss (winner 2) does not raise it.
		foreach (var (current, highest, goalAt, highestAfter, winner) in new[] { (1, 3, "9.5", 3, 1), (24, 24, "9.5", 24, 1), (2, 2, "-9.5", 2, 2) })
		{
			// WinningScore 1 makes the first goal end the match.
			PlayerPrefs.SetInt("WinningScore", 1);
			PlayerPrefs.SetInt("CurrentLevel", current);
			PlayerPrefs.SetInt("maxLevel", highest);
			Engine.Load("Level01");
			Play("wait 1.5", "move puck " + goalAt + " 0", "wait 2.5");
			Assert.Equal("Wins", Engine.scene);
			Assert.Equal(highestAfter, PlayerPrefs.GetInt("maxLevel"));
			Assert.Equal(winner, PlayerPrefs.GetInt("Winner"));
		}
	}

	[Fact]
	public void TwoPlayersDriveTheirPaddlesAndScore()
	{
		PlayerPrefs.SetInt("WinningScore", 2);
		// Two touches in one hold, one on each half, drive player1 and player2 to ±5.25.
		Play("tap TwoPlayer", "hold 3 100 240 700 240");
		AssertAt(-5.25f, 0, "player1");
		AssertAt(5.25f, 0, "player2");

		// one player lifts a moving paddle while the other holds: it stops
		Play("hold 1 150 240 650 240", "hold 1 100 240 700 240");
		Vector3 lifted = GameObject.Find("player1").transform.position;
		Play("hold 10 700 240");
		Assert.Equal(lifted, GameObject.Find("player1").transform.position);
		Play("hold 1 150 240 650 240", "hold 1 100 240 700 240");
		lifted = GameObject.Find("player2").transform.position;
		Play("hold 10 100 240");
		Assert.Equal(lifted, GameObject.Find("player2").transform.position);

		// One goal each brings R1 and R2 to 1. The next goal at -9.5 reaches WinningScore 2 for
		// R2, so player 2 wins.
		Play("wait 1.5", "move puck 9.5 0", "wait 2.5", "move puck -9.5 0", "wait 2.5");
		Assert.Equal("1", Text("R1"));
		Assert.Equal("1", Text("R2"));
		Play("move puck -9.5 0", "wait 2.5");
		Assert.Equal("Wins", Engine.scene);
		Assert.Equal(2, PlayerPrefs.GetInt("Winner"));
	}

	[Fact]
	public void PuckIsHeldToMaxSpeedAndHitsPaddlesAndWalls()
	{
		Engine.Load("Level02");
		// A velocity of (30, 40) has magnitude 50. After 0.05 s it must be (24, 32), magnitude 40:
		// the same direction scaled by 0.8 down to the cap.
		Play("wait 1.5", "move puck 0 -2 30 40", "wait 0.05");
		Assert.Equal(new Vector2(24, 32).magnitude, GameObject.Find("puck").rigidbody2D.velocity.magnitude, 1);
		Assert.Equal(32, GameObject.Find("puck").rigidbody2D.velocity.y, 1);

		output.GetStringBuilder().Clear();
		// The touch brings the paddle onto the puck. The hit prints the vibration before the sound
		// and sends the puck up at about 10/3.
		Play("move puck -5.25 0.9 0 0", "hold 3 100 249.6");
		Assert.Equal("vibrate 50 ms\nplay hitPlayer\n", output.ToString());
		Assert.Equal(10 / 3f, GameObject.Find("puck").rigidbody2D.velocity.y, 1);

		output.GetStringBuilder().Clear();
		// Moving up at 10 from y 4, the puck meets the top wall within 0.1 s with the same 50 ms
		// vibration.
		Play("move puck 0 4 0 10", "wait 0.1");
		Assert.Equal("vibrate 50 ms\nplay hitWall\n", output.ToString());
	}

	[Fact]
	public void PauseStopsTimeAndPlayResumesIt()
	{
		Engine.Load("Level01");
		Play("wait 1.5", "tap PauseBtn");
		Assert.Equal(0, Time.timeScale);
		Vector3 puck = GameObject.Find("puck").transform.position;
		Play("wait 1");
		Assert.Equal(puck, GameObject.Find("puck").transform.position);

		Play("tap Play");
		Assert.Equal(1, Time.timeScale);
		// Resuming with Play set timeScale back to 1. Escape in a match sets it to 0 again.
		Play("key Escape");
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void PauseSwitchesMusicAndVibration()
	{
		Engine.Load("Level01");
		// The pause panel's Music button toggles AudioListener.volume between 0 and 1 and swaps
		// the button's texture. Vibration toggles VibrationManager, and switching it back on
		// vibrates for 200 ms.
		Play("tap PauseBtn", "tap Music");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("Music_OFF", Picture("Music"));
		Play("tap Music");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("Music_ON", Picture("Music"));

		Play("tap Vibration");
		Assert.False(VibrationManager.GetIsActive());
		Assert.Equal("Vibration_OFF", Picture("Vibration"));
		Play("tap Vibration");
		Assert.True(VibrationManager.GetIsActive());
		Assert.Equal("Vibration_ON", Picture("Vibration"));
		Assert.EndsWith("vibrate 200 ms\n", output.ToString());
	}

	[Fact]
	public void PauseReplayAndMenuFollowTheGameType()
	{
		Play("tap TwoPlayer", "tap PauseBtn", "tap Replay");
		// Level02 loads twice, once from TwoPlayer and once from Replay, which also restores
		// timeScale to 1.
		Assert.Equal(2, Count(output.ToString(), "load Level02"));
		Assert.Equal(1, Time.timeScale);

		// Menu shows ads before loading. From a two-player match it goes to MainMenu, and from a
		// one-player match it goes to Levels.
		Play("tap PauseBtn", "tap Menu");
		Assert.Equal("MainMenu", Engine.scene);
		Assert.EndsWith("ads shown\nload MainMenu\n", output.ToString());

		Play("tap OnePlayer", "tap 1", "tap PauseBtn", "tap Replay");
		Assert.Equal(2, Count(output.ToString(), "load Level01"));
		Play("tap PauseBtn", "tap Menu");
		Assert.Equal("Levels", Engine.scene);
	}

	[Fact]
	public void SettingsSaveTheWinningScoreForTheNextMatch()
	{
		// Radio15 picks 15, and Save_Btn stores it and returns to MainMenu. The next match's
		// GoalControl reads it as max_goal.
		Play("tap Settings", "tap Radio15", "tap Save_Btn");
		Assert.Equal("MainMenu", Engine.scene);
		Assert.Equal(15, PlayerPrefs.GetInt("WinningScore"));

		Engine.Load("Level01");
		Assert.Equal(15, GameObject.Find("GoalControl").GetComponent<GoalControl>().max_goal);
	}

	[Fact]
	public void SettingsEscapeLeavesWithoutSaving()
	{
		// Escape drops the Radio10 choice, so WinningScore stays at its default of 5.
		Play("tap Settings", "tap Radio10", "key Escape");
		Assert.Equal("MainMenu", Engine.scene);
		Assert.Equal(5, PlayerPrefs.GetInt("WinningScore"));
	}

	[Fact]
	public void SettingsSwitchMusicAndVibration()
	{
		Play("tap Settings", "tap Music_Btn");
		Assert.Equal(0, AudioListener.volume);
		// Off-state textures on the settings screen are named Music_OF and Vibration_OF.
		Assert.Equal("Music_OF", Picture("Music_Btn"));
		Play("tap Music_Btn");
		Assert.Equal(1, AudioListener.volume);

		Play("tap Vibration_Btn");
		Assert.False(VibrationManager.GetIsActive());
		Assert.Equal("Vibration_OF", Picture("Vibration_Btn"));
		Play("tap Vibration_Btn");
		Assert.Equal("Vibration_ON", Picture("Vibration_Btn"));
		Assert.EndsWith("vibrate 200 ms\n", output.ToString());
	}

	[Fact]
	public void RulesBackAndEscapeReturnToTheMenu()
	{
		Play("tap help", "tap backBtn");
		Assert.Equal("MainMenu", Engine.scene);
		Play("tap help", "key Escape");
		Assert.Equal("MainMenu", Engine.scene);
	}

	[Fact]
	public void WinScreenPlayMovesToTheNextLevel()
	{
		// After a one-player win, Play moves CurrentLevel from 3 to 4 and opens Level01.
		PlayerPrefs.SetInt("Winner", 1);
		PlayerPrefs.SetInt("GameType", 1);
		PlayerPrefs.SetInt("CurrentLevel", 3);
		Engine.Load("Wins");
		Play("tap Play");
		Assert.Equal("Level01", Engine.scene);
		Assert.Equal(4, PlayerPrefs.GetInt("CurrentLevel"));
	}

	[Fact]
	public void WinScreenButtonsLeadWhereTheySay()
	{
		// At level 24, Play leaves CurrentLevel at 24. Replay follows GameType: Level01 by
		// default, Level02 for GameType 2.
		PlayerPrefs.SetInt("CurrentLevel", 24);
		Engine.Load("Wins");
		Play("tap Play");
		Assert.Equal(24, PlayerPrefs.GetInt("CurrentLevel"));

		Engine.Load("Wins");
		Play("tap Replay");
		Assert.Equal("Level01", Engine.scene);
		PlayerPrefs.SetInt("GameType", 2);
		Engine.Load("Wins");
		Play("tap Replay");
		Assert.Equal("Level02", Engine.scene);

		Engine.Load("Wins");
		Play("tap Menu");
		Assert.Equal("MainMenu", Engine.scene);
		Engine.Load("Wins");
		Play("key Escape");
		Assert.Equal("MainMenu", Engine.scene);
	}

	[Fact]
	public void LossPlaysTheLosingSoundAndShowsNoPlay()
	{
		// A one-player loss plays Lose as the scene loads, and the Play button has zero width.
		PlayerPrefs.SetInt("Winner", 2);
		PlayerPrefs.SetInt("GameType", 1);
		Engine.Load("Wins");
		Assert.EndsWith("play Lose\n", output.ToString());
		Assert.Equal(0, Place("Play").width);
	}

	[Fact]
	public void MusicIsKeptAcrossTheMenusGoneInAMatchAndBackAfterIt()
	{
		// GameMusic stays the same single object from MainMenu into Levels and is absent during a
		// match. It comes back once afterward and is listed in Engine.kept.
		GameObject music = GameObject.Find("GameMusic");
		Play("tap OnePlayer");
		Assert.Same(music, GameObject.Find("GameMusic"));
		Assert.Equal(1, Engine.objects.Count(go => go.name == "GameMusic"));

		Play("tap 1");
		Assert.Null(GameObject.Find("GameMusic"));

		Play("tap PauseBtn", "tap Menu");
		Assert.Equal(1, Engine.objects.Count(go => go.name == "GameMusic"));
		Assert.Contains(GameObject.Find("GameMusic"), Engine.kept);
	}

	[Fact]
	public void VibrationSwitchedOffDoesNothingAndOnAgainVibrates()
	{
		// Cleared so only this test's lines count. While disabled, StartVibration prints nothing.
		// Once enabled, it prints Vibrator's "vibrate 50 ms" line.
		output.GetStringBuilder().Clear();
		VibrationManager.DisableVibration();
		VibrationManager.StartVibration(50);
		Assert.Equal("", output.ToString());

		VibrationManager.EnableVibration();
		VibrationManager.StartVibration(50);
		Assert.Equal("vibrate 50 ms\n", output.ToString());
	}
}
