/*
 * Plays the game through Program.Run after a fresh Engine.Boot, then checks which objects are
 * shown, positions, score, cursor and the quit flag. The engine state is static, so every test
 * boots first, directly or through FirstEnemy or Crash, which bring the game to its first spawned
 * enemy and to the end of the game.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	static backround Game => Program.Game;
	/// <summary>
	/// Scene objects carrying a component of type T.
	/// </summary>
	static GameObject[] All<T>() => Engine.Objects.Where(o => o.GetComponent<T>() != null).ToArray();
	/// <summary>
	/// Names of active objects, leaving out copies, whose names end in "(Clone)".
	/// </summary>
	static string Shown() => string.Join(" ", Engine.Objects.Where(o => o.activeSelf && !o.name.EndsWith(")")).Select(o => o.name));

	static GameObject FirstEnemy()
	{
		Engine.Boot(Program.BuildScene);
		Program.Run("play");
		while (All<mouse>().Length == 0) Program.Run("");
		// Inverts ScreenToWorldPoint, where world x is screen x / 60 - 3: world x 1 gives screen x
		// 240; y 600 is the top of the screen.
		Program.Run($"mouse {All<mouse>()[0].transform.position.x * 60 + 180} 600");
		return All<mouse>()[0];
	}

	static void Crash()
	{
		FirstEnemy();
		// Holds the ship in the first enemy's column; the tests using Crash expect the game to be
		// over after these 700 frames.
		Program.Run("frames 700");
	}

	[Fact]
	public void TitleScreenIgnoresHiddenButtons()
	{
		Engine.Boot(Program.BuildScene);
		Program.Run("quit");
		Program.Run("frames 60");
		Assert.Equal("Camera Ship Background GameTitle PlayButton", Shown());
		Assert.True(Cursor.visible && !Engine.Quitting);
		Assert.Empty(All<mouse>());
	}

	[Fact]
	public void PlaySpawnsEnemiesEveryHalfSecondThatFallAway()
	{
		var first = FirstEnemy();
		Assert.Equal("Camera Ship Background ggg TXT", Shown());
		Assert.False(Cursor.visible);
		Object.Destroy(All<ship>()[0]);
		Program.Run("frames 99");
		Assert.Equal(4, All<mouse>().Count(e => e.transform.position.x is >= -2.95f and <= 2.95f));
		Assert.Equal(4f, first.transform.position.y, 3);
		Program.Run("frames 910");
		Assert.DoesNotContain(first, Engine.Objects);
		Assert.True(Game.IsPlaying);
	}

	[Fact]
	public void BackgroundLoopsEveryTenSeconds()
	{
		Engine.Boot(Program.BuildScene);
		Program.Run("frames 719");
		// Boot's own frame plus 719 makes 720 frames, 12 s at 1/60 s, two seconds into the second
		// loop.
		Assert.Equal(0.2f, Game.rend.material.mainTextureOffset.y, 2);
	}

	[Fact]
	public void ShipSteersWithinItsBandAndFires()
	{
		Engine.Boot(Program.BuildScene);
		Program.Run("mouse 180 60");
		// Screen (180, 60) maps to world (0, -4), and the ship stops at -3.99.
		Assert.Equal(new Vector3(0, -3.99f, 0), All<ship>()[0].transform.position);
		Program.Run("space");
		var bullet = All<laser>().Single();
		Program.Run("frames 43");
		Assert.Equal(5.21f, bullet.transform.position.y, 3);
		Program.Run("mouse 0 600");
		Assert.Empty(All<laser>());
		// Screen (0, 600) maps to world (-3, 5), held to the band at (-2.95, -2.5).
		Assert.Equal(new Vector3(-2.95f, -2.5f, 0), All<ship>()[0].transform.position);
	}

	[Fact]
	public void ShotEnemyExplodesAndScores()
	{
		var enemy = FirstEnemy();
		Program.Run("space");
		while (Engine.Objects.Contains(enemy)) Program.Run("");
		Assert.Empty(All<laser>());
		Assert.Equal(enemy.transform.position + new Vector3(0, 0.01f, 0), All<boom>().Single().transform.position);
		Assert.Equal("Score: 10", Game.ScoreText.text);
		Program.Run("frames 30");
		// 30 frames are the 0.5 s clip, after which the explosion is gone.
		Assert.Empty(All<boom>());
	}

	[Fact]
	public void CrashEndsTheGameAndRestartLoadsTheTitle()
	{
		Crash();
		Assert.Equal("Camera Background ggg GameOverTitle TXT RestartButton QuitButton", Shown());
		Assert.Equal(2, All<boom>().Length);
		int enemies = All<mouse>().Length;
		Program.Run("frames 60");
		// An unchanged enemy count shows that spawning has stopped.
		Assert.Equal((enemies, "Score: 0", true), (All<mouse>().Length, Game.ScoreText.text, Cursor.visible));
		Program.Run("restart");
		Assert.Equal(("Camera Ship Background GameTitle PlayButton", 0), (Shown(), Game.Score));
	}

	[Fact]
	public void QuitEndsTheProgram()
	{
		Crash();
		Program.Run("quit");
		Assert.True(Engine.Quitting);
	}
}
