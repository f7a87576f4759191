// Does the Unity editor's part: builds the scene in code, then plays it from commands on standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Replaced each time BuildScene runs, so after a level reload it points to the new level's
	/// background; Main and Run read it.
	/// </summary>
	public static backround Game;

	public static void BuildScene(int level)
	{
		Put("Camera", "MainCamera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);

		// Boom, Enemy and Bullet are made with new GameObject instead of Put, so they stay out of
		// Engine.Objects and get no frames or collisions themselves; they are reached only through
		// the fields they are assigned to below.
		var explosion = new GameObject("Boom");
		explosion.AddComponent<boom>();
		var clip = explosion.AddComponent<Animator>();
		(clip.clipLength, clip.endEvent) = (0.5f, "AnimationEnd");

		var enemy = new GameObject("Enemy");
		enemy.AddComponent<Collider2D>();
		enemy.AddComponent<mouse>().explo = explosion;

		var bullet = new GameObject("Bullet", "Bullet");
		bullet.AddComponent<Collider2D>();
		bullet.AddComponent<laser>();

		var player = Put("Ship", "Ship");
		player.AddComponent<Collider2D>();
		player.AddComponent<ship>().Bullet = bullet;

		var background = Put("Background");
		background.AddComponent<Renderer>();
		Game = background.AddComponent<backround>();
		(Game.Emeny, Game.GameTitle, Game.ggg, Game.GameOverTitle, Game.TXT) = (enemy, Put("GameTitle"), Put("ggg"), Put("GameOverTitle"), Put("TXT"));
		(Game.PlayButton, Game.RestartButton, Game.QuitButton) = (Put("PlayButton"), Put("RestartButton"), Put("QuitButton"));
		Game.ScoreText = Game.TXT.AddComponent<Text>();
		Game.ScoreText.text = "Score: 0";
	}

	/// <summary>
	/// Adding the object to Engine.Objects is what makes Frame start, update and collide it.
	/// </summary>
	static GameObject Put(string name, string tag = "Untagged")
	{
		Engine.Objects.Add(new GameObject(name, tag));
		return Engine.Objects[^1];
	}

	public static void Main()
	{
		Engine.Boot(BuildScene);
		// Stops when a quit sets Engine.Quitting or when standard input ends.
		for (string line; !Engine.Quitting && (line = Console.ReadLine()) != null;)
		{
			Run(line);
			Console.WriteLine($"t {Time.time:0.00} offset {Game.rend.material.mainTextureOffset.y:0.000} cursor {Cursor.visible} {Game.ScoreText.text} |" +
				string.Concat(Engine.Objects.Where(o => o.activeSelf).Select(o => $" {o.name} {o.transform.position.x:0.00},{o.transform.position.y:0.00}")));
		}
	}

	// Acts on one command, then runs its frames.
	public static void Run(string line)
	{
		// The appended empty word keeps word[0] valid for a blank line, which then just runs one
		// frame; a mouse or frames command without its numbers makes the Parse calls throw.
		var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").ToArray();
		switch (word[0])
		{
			case "mouse": Input.mousePosition = new Vector3(float.Parse(word[1]), float.Parse(word[2]), 0); break;
			// Frame clears keysDown, so the press counts for one frame only.
			case "space": Input.keysDown.Add(KeyCode.Space); break;
			case "play": Click(Game.PlayButton, Game.GameStart); break;
			case "restart": Click(Game.RestartButton, Game.ResetGame); break;
			case "quit": Click(Game.QuitButton, Game.QuitGame); break;
		}
		// "frames 60" runs 60 frames, "frames 0" runs none, and every other command runs exactly
		// one.
		for (int i = word[0] == "frames" ? int.Parse(word[1]) : 1; i > 0; i--) Engine.Frame();
	}

	// A hidden button takes no clicks.
	static void Click(GameObject button, Action onClick)
	{
		if (button.activeSelf) onClick();
	}
}
