using UnityEngine;
using Xunit;

// The engine stand-in is one static scene: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the stand-in loop for the tests.</summary>
static class Play
{
	public static void Frames(int n, float dt = 1f / 60f)
	{
		for (int i = 0; i < n; i++)
			Engine.Frame(dt);
	}

	public static void Click(GameObject go)
	{
		go.SendMessage("OnClick");
	}

	/// <summary>The game level after two frames; running at once unless it waits for the shop.</summary>
	public static GameLevel Level(bool running = true, int seed = 0)
	{
		Engine.Reset(seed);
		if (running)
			PlayerPrefs.SetInt("Noshop", 1);
		GameLevel level = GameLevel.Load();
		Frames(2);
		return level;
	}

	/// <summary>Touches the runner with a new pickup or obstacle of that tag, as the physics would.</summary>
	public static GameObject Touch(GameLevel level, string tag, int damage = 0)
	{
		GameObject holder = new GameObject("Things");
		GameObject thing = GameLevel.Make(tag, holder, tag);
		thing.transform.position = new Vector3(0f, 0f, 30f);
		BufferMagnetic magnetic = thing.AddComponent<BufferMagnetic>();
		magnetic.fatherobj = holder;
		magnetic.childobj = new GameObject[0];
		thing.AddComponent<Fly>().deductenergy = damage;
		thing.AddComponent<Animator>();
		thing.AddComponent<Carton>();
		Collider collider = GameLevel.Box(thing, true, Vector3.one);
		Frames(1);
		level.runner.SendMessage("OnTriggerEnter", collider);
		return thing;
	}

	public static Animator Model()
	{
		return GameObject.FindWithTag("figureFbx").GetComponent<Animator>();
	}
}
