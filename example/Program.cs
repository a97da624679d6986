using System;
using UnityEngine;

/// <summary>
/// Does Unity's part for one run of the game: loads the level, runs 60 frames a second, presses
/// the shop's go-on button once the buttons are free, feeds the swipes named on the command line
/// (left, right, up, down, tap2) one a second, and prints the run once a second.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		string[] swipes = args.Length > 0 ? args : new[] { "left", "right", "up", "down", "up", "down", "tap2", "down", "up", "right", "down", "left", "up", "down", "up", "left", "right", "right", "left" };
		Engine.Reset(7);
		GameLevel level = GameLevel.Load();
		int swipe = 0, printed = 0;
		for (int frame = 1; frame <= 20 * 60; frame++)
		{
			Engine.Frame();
			Animate();
			// The shop's go-on button acts once the loading screen has freed the buttons.
			if (level.shop != null && PlayerPrefs.GetInt("ButtonStarBool") == 1)
				GameObject.Find("GoOn").SendMessage("OnClick");
			if (level.shop == null && frame % 60 == 30 && swipe < swipes.Length)
				Swipe(swipes[swipe++]);
			if (frame % 60 == 0)
			{
				string scenes = string.Join(", ", Application.requests.GetRange(printed, Application.requests.Count - printed));
				printed = Application.requests.Count;
				Console.WriteLine("t {0,2:F0}s  distance {1,6:F1}  score {2,4}  gold {3,3}  energy {4,3}  lane x {5,5:F2}{6}",
					Time.time, level.roleSports.GetRunDistance(), level.score.text, level.gold.text, level.energy.text,
					level.runner.transform.position.x, scenes.Length > 0 ? "  scenes: " + scenes : "");
			}
		}
	}

	/// <summary>The animator controller's part: the death and revive states the game waits for.</summary>
	static void Animate()
	{
		Animator animator = GameObject.FindWithTag("figureFbx").GetComponent<Animator>();
		foreach (string death in new[] { "death1", "death2", "death3" })
			if (animator.GetBool(death))
				animator.Play(death);
		if (animator.GetBool("FuHuo"))
			animator.Play("Run");
	}

	static void Swipe(string name)
	{
		Vector2 from = new Vector2(400f, 300f);
		if (name == "tap2")
		{
			Engine.GUI(EventType.MouseDown, from, 2);
			return;
		}
		Vector2 by = name == "left" ? new Vector2(-100f, 0f) : name == "right" ? new Vector2(100f, 0f) : name == "up" ? new Vector2(0f, -100f) : new Vector2(0f, 100f);
		Engine.GUI(EventType.MouseDown, from);
		Engine.GUI(EventType.MouseDrag, from + by);
	}
}
