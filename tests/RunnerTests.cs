/*
 * Tests for a running level built by Play.Level. They cover the wait for the shop, movement by GUI
 * drags, pickups and obstacles delivered through Play.Touch, death and revival, pause and resume,
 * and the camera. Expected values are traced by hand from the per-frame rules and compared with a
 * tolerance where frame timing blurs them. The Energy, Swipe and Field helpers read the energy
 * label, feed GUI mouse events and read private fields.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The runner, its pickups and obstacles, death, pause, camera.</summary>
public class RunnerTests
{
	/// <summary>
	/// Parses the energy label, which the game shows as a rounded integer.
	/// </summary>
	static int Energy(GameLevel level)
	{
		return int.Parse(level.energy.text);
	}

	/// <summary>
	/// Sends a mouse-down at (400, 300) with the given click count. Unless both deltas are 0, it
	/// also sends a drag to that point plus (dx, dy). A call with clicks 2 and no drag is the
	/// double tap.
	/// </summary>
	static void Swipe(float dx, float dy, int clicks = 1)
	{
		Vector2 from = new Vector2(400f, 300f);
		Engine.GUI(EventType.MouseDown, from, clicks);
		if (dx != 0f || dy != 0f)
			Engine.GUI(EventType.MouseDrag, from + new Vector2(dx, dy));
	}

	/// <summary>
	/// Reads a non-public instance field by reflection. If no field of that name exists, GetField
	/// returns null and the call throws.
	/// </summary>
	static object Field(object o, string name)
	{
		return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
	}

	[Fact]
	public void RunWaitsForTheShopThenGrowsDistanceSpeedScoreAndDrainsEnergy()
	{
		// Without Noshop, the level requests Shop and then Scenario, and the runner stays at
		// distance 0 even after 70 frames. Only the GoOn click starts the run.
		GameLevel level = Play.Level(false);
		Assert.Equal(new[] { "Shop", "Scenario" }, Application.requests);
		Play.Frames(70);
		Assert.Equal(0f, level.roleSports.GetRunDistance());
		Assert.Equal(1, PlayerPrefs.GetInt("ButtonStarBool"));
		Play.Click(GameObject.Find("GoOn"));
		Assert.Equal(0f, level.roleSports.GetRunDistance());

		// Mirrors each 1/60 s frame. Energy falls by 2·(1 + distance/1000)·dt, distance grows by
		// speed·dt, and then speed becomes 4.5·(1 + distance/1000). In the first frame, energy
		// becomes about 79.967, distance 0.075, and speed about 4.50034.
		float distance = 0f, speed = 4.5f, energy = 80f, dt = 1f / 60f;
		for (int i = 0; i < 120; i++)
		{
			Play.Frames(1);
			energy -= 2f * (1f + distance / 1000f) * dt;
			distance += speed * dt;
			speed = 4.5f * (1f + distance / 1000f);
		}
		Assert.Equal(distance, level.roleSports.GetRunDistance(), 3);
		Assert.Equal(speed, level.roleSports.GetStillnessSpeed(), 4);
		// The score is distance times 3, rounded. The energy bar's x scale is the rounded energy
		// divided by 100.
		Assert.Equal(Mathf.RoundToInt(distance * 3f).ToString(), level.score.text);
		Assert.Equal(Mathf.RoundToInt(energy), Energy(level));
		Assert.Equal(Mathf.RoundToInt(energy) / 100f, level.roleSports.shapeshifting[0].transform.localScale.x, 4);
		Assert.Equal("0", level.gold.text);
		Assert.Equal("0", level.fullBlood.text);
		Assert.True(level.shop == null);
		Assert.True(level.pauseButton.activeSelf);
	}

	[Fact]
	public void RunStartsAtOnceWhenTheShopWasPassed()
	{
		// Play.Level sets Noshop, so running starts at once and Noshop is cleared. Sixty frames at
		// about 4.5 per second give a distance of 4.5 to 4.8.
		GameLevel level = Play.Level();
		Play.Frames(60);
		Assert.InRange(level.roleSports.GetRunDistance(), 4.5f, 4.8f);
		Assert.DoesNotContain("Shop", Application.requests);
		Assert.Equal(0, PlayerPrefs.GetInt("Noshop"));
	}

	[Fact]
	public void SwipesChangeLaneJumpAndSlide()
	{
		GameLevel level = Play.Level();
		// A 100 drag to the right moves one lane to x 1.5, and two left drags move two lanes to
		// -1.5. The diagonal 30, 20 drag changes nothing.
		Swipe(100f, 0f);
		Play.Frames(30);
		Assert.Equal(1.5f, level.runner.transform.position.x, 2);
		Swipe(-100f, 0f);
		Swipe(-100f, 0f);
		Play.Frames(40);
		Assert.Equal(-1.5f, level.runner.transform.position.x, 2);
		Swipe(30f, 20f);
		Play.Frames(30);
		Assert.Equal(-1.5f, level.runner.transform.position.x, 2);

		// A drag with negative y jumps above 0.5 within 10 frames and lands within 60 more. A drag
		// with positive y sets Wallow for one frame only.
		Swipe(0f, -100f);
		Play.Frames(10);
		Assert.True(level.runner.transform.position.y > 0.5f);
		Assert.True(Play.Model().GetBool("Jump") || !level.roleSports.IsGround());
		Play.Frames(60);
		Assert.True(level.roleSports.IsGround());
		Swipe(0f, 100f);
		Play.Frames(1);
		Assert.True(Play.Model().GetBool("Wallow"));
		Play.Frames(1);
		Assert.False(Play.Model().GetBool("Wallow"));
	}

	[Fact]
	public void JumpNeedsGroundAndTheRunState()
	{
		GameLevel level = Play.Level();
		// While death1 plays, a jump does nothing. From shoushang, two drags 5 frames apart leave
		// the height between 0.5 and 1.1.
		Play.Model().Play("death1");
		Swipe(0f, -100f);
		Play.Frames(10);
		Assert.Equal(0f, level.runner.transform.position.y);
		Play.Model().Play("shoushang");
		Swipe(0f, -100f);
		Play.Frames(5);
		Swipe(0f, -100f);
		Play.Frames(5);
		Assert.InRange(level.runner.transform.position.y, 0.5f, 1.1f);
	}

	[Fact]
	public void DoubleTapSpendsAFullBloodItemOnlyWhenOneIsLeft()
	{
		GameLevel level = Play.Level();
		Play.Frames(30);
		// With no FullBlood items, the double tap changes nothing, so energy is 70 to 79 after 30
		// frames. With one item, it sets energy to 125, uses the item and shows "0".
		Swipe(0f, 0f, 2);
		Play.Frames(1);
		Assert.InRange(Energy(level), 70, 79);
		PlayerPrefs.SetInt("FullBlood", 1);
		Swipe(0f, 0f, 2);
		Play.Frames(1);
		Assert.Equal(125, Energy(level));
		Assert.Equal(0, PlayerPrefs.GetInt("FullBlood"));
		Assert.Equal("0", level.fullBlood.text);
	}

	[Fact]
	public void PickupsAddGoldEnergyChestsAndTheSuperForm()
	{
		GameLevel level = Play.Level();
		// A touched coin moves up to y 100. BagB and BagJ are counted separately, and the gold
		// label shows "1" one frame later.
		GameObject coin = Play.Touch(level, "Gold");
		Assert.Equal(100f, coin.transform.position.y);
		Play.Touch(level, "BagB");
		Play.Touch(level, "BagJ");
		Play.Touch(level, "BagJ");
		Assert.Equal(1, level.roleSports.GetBagBNumber());
		Assert.Equal(2, level.roleSports.GetBagJNumber());
		Play.Frames(1);
		Assert.Equal("1", level.gold.text);

		float speed = level.roleSports.GetStillnessSpeed();
		// Hamburg raises energy to between 105 and 110, adds 3 to speed, scales the model to (2,
		// 1, 2) and plays the super effect. The three other foods then bring energy to 125.
		Play.Touch(level, "Hamburg");
		Play.Frames(2);
		Assert.InRange(Energy(level), 105, 110);
		Assert.Equal(speed + 3f, level.roleSports.GetStillnessSpeed(), 1);
		Assert.Equal(new Vector3(2f, 1f, 2f), GameObject.FindWithTag("figureFbx").transform.localScale);
		Assert.True(level.roleSports.SupermanSystem.isPlaying);
		Play.Touch(level, "Pizza");
		Play.Touch(level, "Frenchfries");
		Play.Touch(level, "Bagelsmm");
		Play.Frames(1);
		Assert.Equal(125, Energy(level));
	}

	[Fact]
	public void DoubleScoreAndMagnetLastTheirTime()
	{
		GameLevel level = Play.Level();
		// TowScore and suctionGold turn on their panels and the magnet. These are still on at
		// frame 291 and off by frame 311, which is about five seconds.
		Play.Touch(level, "TowScore");
		float from = level.roleSports.GetRunDistance();
		Play.Touch(level, "suctionGold");
		GameObject magnet = GameObject.FindWithTag("figureFbx").GetComponent<RoleOffset>().magnet;
		Play.Frames(1);
		Assert.True(level.roleSports.twoScorePant.activeSelf);
		Assert.True(level.roleSports.suctionGoldGarPant.activeSelf);
		Assert.True(magnet.activeSelf);
		// The double-score points are the pickup's 50 plus the 3 a metre earned under the buff.
		for (int i = 0; i < 60 * 5 - 10; i++)
		{
			Play.Frames(1);
			Assert.True(level.roleSports.GettwoScore() >= 50);
		}
		Assert.True(magnet.activeSelf);
		// The one-point tolerance covers rounding between the distance read and the score update.
		Assert.Equal(50f + 3f * (level.roleSports.GetRunDistance() - from), level.roleSports.GettwoScore(), 1f);
		Play.Frames(20);
		Assert.False(level.roleSports.twoScorePant.activeSelf);
		Assert.False(level.roleSports.suctionGoldGarPant.activeSelf);
		Assert.False(magnet.activeSelf);
		// When the buffs end, the UI table is flagged to reposition.
		Assert.True(level.ui.GetComponentInChildren<UITable>().repositionNow);
	}

	[Fact]
	public void MagnetPullsCoinsFromAnotherLane()
	{
		// Seed 3 fixes the generated track, and the left drag keeps the runner at -1.5 for the
		// whole test.
		GameLevel level = Play.Level(true, 3);
		Swipe(-100f, 0f);
		// The middle lane's coins of the second piece pass at about 8 s, out of reach.
		Play.Frames(60 * 12);
		Assert.Equal("0", level.gold.text);
		// With GoldLevel 10, the magnet collects at least 4 coins over the next 12 seconds without
		// leaving the left lane.
		PlayerPrefs.SetInt("GoldLevel", 10);
		Play.Touch(level, "suctionGold");
		Play.Frames(60 * 12);
		Assert.Equal(-1.5f, level.runner.transform.position.x, 2);
		Assert.True(int.Parse(level.gold.text) >= 4);
	}

	[Fact]
	public void FlightRisesOverARowOfCoinsAndEndsAfterItsDistance()
	{
		GameLevel level = Play.Level();
		// FlightRating 2 gives a flight distance of 40 and turns off gravity. The row of coins
		// starts at height 5.5 and z 10, 12, 14 and so on, one coin every 2 units.
		PlayerPrefs.SetInt("FlightRating", 2);
		Play.Touch(level, "hudie");
		Assert.False(level.roleSports.Getisgravity());
		Assert.Equal(40f, level.roleSports.GetFlyDistance());
		GameObject[] coins = level.flyGold.GetComponent<BufferFlyGold>().childs;
		for (int i = 0; i < coins.Length; i++)
		{
			Assert.True(coins[i].activeSelf);
			Assert.Equal(new Vector2(5.5f, 10f + 2f * i), new Vector2(coins[i].transform.position.y, coins[i].transform.position.z));
		}
		// Coins the runner takes or passes while the flight lasts go to the front of the row.
		int ahead = 0;
		// A coin whose z grew in a frame was moved to the front. It must sit at height 5.5 and at
		// its MagnetFly far z.
		for (int frame = 0; frame < 180; frame++)
		{
			float[] before = System.Array.ConvertAll(coins, c => c.transform.position.z);
			Play.Frames(1);
			for (int i = 0; i < coins.Length; i++)
				if (coins[i].transform.position.z > before[i])
				{
					ahead++;
					Assert.Equal(5.5f, coins[i].transform.position.y);
					Assert.Equal(coins[i].GetComponent<MagnetFly>().GetFarZ(), coins[i].transform.position.z, 3);
				}
		}
		Assert.True(ahead > 0);
		// After 3 s the runner flies at 5.1 to 5.5. About 6 s later gravity returns and the flight
		// panel turns off. Within 2 more seconds the runner is grounded, every coin is hidden and
		// some gold was taken.
		Assert.InRange(level.runner.transform.position.y, 5.1f, 5.5f);
		Assert.True(level.roleSports.IsFly());
		Assert.True(Play.Model().GetBool("Fly"));
		Assert.True(level.roleSports.flyGarPant.activeSelf);
		Play.Frames(60 * 6);
		Assert.True(level.roleSports.Getisgravity());
		Assert.False(level.roleSports.flyGarPant.activeSelf);
		Play.Frames(120);
		Assert.True(level.roleSports.IsGround());
		Assert.False(level.roleSports.IsFly());
		Assert.False(Play.Model().GetBool("Fly"));
		Assert.All(coins, c => Assert.False(c.activeSelf));
		Assert.True(int.Parse(level.gold.text) > 0);
	}

	[Fact]
	public void ObstacleHitCostsDamageLessResistanceKnocksItAwayAndShakesTheCamera()
	{
		GameLevel level = Play.Level();
		// Force 2 lowers the 20 damage to 18, so 80 - 18 = 62, and the drain puts the label at 61
		// or 62. Two more hits of 18 each give 62 - 36 = 26, which reads 25 or 26.
		PlayerPrefs.SetInt("Force", 2);
		GameObject wall = Play.Touch(level, "death", 20);
		Play.Frames(1);
		Assert.InRange(Energy(level), 61, 62);
		Assert.True(wall.GetComponent<Fly>().SetIsFly);
		// The camera's shake timer is private, so it is read by reflection. It is above 0.2 right
		// after the hit and at or below 0 after 20 frames, by which time the wall has been knocked
		// past z 30.5 and above the ground.
		Assert.True((float)Field(level.camera.GetComponent<CameraFollow>(), "doudongtaim") > 0.2f);
		Assert.True(Play.Model().GetBool("shoushang"));
		Play.Frames(20);
		Assert.True((float)Field(level.camera.GetComponent<CameraFollow>(), "doudongtaim") <= 0f);
		Assert.True(wall.transform.position.z > 30.5f && wall.transform.position.y > 0f);
		Play.Touch(level, "death1", 20);
		Play.Touch(level, "death2", 20);
		Play.Frames(1);
		Assert.InRange(Energy(level), 25, 26);
	}

	[Fact]
	public void FreeHitInTheSuperFormAndHurdlePassedWhileSliding()
	{
		GameLevel level = Play.Level();
		// Two Hamburgs give the super form, in which a 20 hit costs at most the one point lost to
		// the drain.
		Play.Touch(level, "Hamburg");
		Play.Touch(level, "Hamburg");
		Play.Frames(1);
		int energy = Energy(level);
		Play.Touch(level, "death", 20);
		Play.Frames(1);
		Assert.InRange(Energy(level), energy - 1, energy);

		level = Play.Level();
		// The entry costs 20 and flags the hurdle to fly, so the first stay adds nothing. Clearing
		// the flag lets a later stay count again: it is free while Wallow plays and costs 20 more
		// while Run plays.
		GameObject hurdle = Play.Touch(level, "Hurdle", 20);
		level.runner.SendMessage("OnTriggerStay", hurdle.GetComponent<Collider>());
		Play.Frames(1);
		Assert.InRange(Energy(level), 58, 60);
		hurdle.GetComponent<Fly>().SetIsFly = false;
		Play.Model().Play("Wallow");
		level.runner.SendMessage("OnTriggerStay", hurdle.GetComponent<Collider>());
		Play.Frames(1);
		Assert.InRange(Energy(level), 58, 60);
		Play.Model().Play("Run");
		level.runner.SendMessage("OnTriggerStay", hurdle.GetComponent<Collider>());
		Play.Frames(1);
		Assert.InRange(Energy(level), 38, 40);
	}

	[Fact]
	public void WallAndBoundarySendTheRunnerBackAndABoxBouncesIt()
	{
		GameLevel level = Play.Level();
		// After a move right, touching a wall sends the runner back to x 0, and the exit message
		// ends the contact.
		Swipe(100f, 0f);
		Play.Frames(6);
		Play.Touch(level, "wall");
		Play.Frames(30);
		Assert.Equal(0f, level.runner.transform.position.x, 2);
		level.runner.SendMessage("OnTriggerExit", GameObject.FindWithTag("wall").GetComponent<Collider>());

		// A boundary at x 3.2 blocks the second move right, so the runner stays at 1.5.
		GameObject boundary = GameLevel.Make("Boundary", level.road, "Boundary");
		boundary.transform.position = new Vector3(3.2f, 0f, 0f);
		GameLevel.Box(boundary, false, Vector3.one);
		Swipe(100f, 0f);
		Play.Frames(30);
		Swipe(100f, 0f);
		Play.Frames(60);
		Assert.Equal(1.5f, level.runner.transform.position.x, 2);

		// A Box touch lifts the runner above 1 with the high-jump flag set, and the box's gaotiao
		// bool ends false.
		GameObject box = Play.Touch(level, "Box");
		Play.Frames(10);
		Assert.True(level.runner.transform.position.y > 1f);
		Assert.True(level.roleSports.GetIsGaoTiao());
		Assert.False(box.GetComponent<Animator>().GetBool("gaotiao"));
	}

	[Fact]
	public void LethalHitAndStarvationKillTheRunner()
	{
		GameLevel level = Play.Level();
		// A hit of 80 takes all the energy. Speed drops to 0, the failure count becomes 1, the
		// pause button hides, death1 is set, and the distance stays frozen.
		Play.Touch(level, "death", 80);
		Play.Frames(1);
		Assert.Equal(0f, level.roleSports.GetStillnessSpeed());
		Assert.Equal(1, level.roleSports.GetfirstNfailures());
		Assert.Equal(0, Energy(level));
		Assert.False(level.pauseButton.activeSelf);
		Assert.True(Play.Model().GetBool("death1"));
		float distance = level.roleSports.GetRunDistance();
		Play.Frames(30);
		Assert.Equal(distance, level.roleSports.GetRunDistance());

		// Starvation: one energy left drains to 0 within a second.
		level = Play.Level();
		Play.Touch(level, "death", 79);
		// The loop stops as soon as speed reaches 0, within at most 60 frames.
		for (int i = 0; i < 60 && level.roleSports.GetStillnessSpeed() > 0f; i++)
			Play.Frames(1);
		Assert.Equal(0f, level.roleSports.GetStillnessSpeed());
		Assert.Equal(1, level.roleSports.GetfirstNfailures());
		Assert.True(Play.Model().GetBool("death2"));
		Assert.False(level.pauseButton.activeSelf);
	}

	/// <summary>
	/// Builds and loads a death window with a price label that carries DeductJewel, plus a Revive
	/// button and an End button. It runs one frame so the price label fills in.
	/// </summary>
	GameObject DeathWindow()
	{
		GameObject window = GameLevel.Make("DeathWindow");
		GameLevel.Add<UILabel>(window, "Price").gameObject.AddComponent<DeductJewel>();
		GameLevel.Make("Revive", window).AddComponent<ImmediatelyResurrection>();
		GameLevel.Make("End", window).AddComponent<EndGame>();
		Engine.Load(window);
		Play.Frames(1);
		return window;
	}

	[Fact]
	public void DeathOpensTheWindowAndPayingRevives()
	{
		GameLevel level = Play.Level();
		PlayerPrefs.SetInt("Jewel", 3);
		Play.Touch(level, "death", 100);
		// Once death1 plays, DeathWindow is requested and the fifth AudioSource under the runner
		// plays.
		Play.Frames(2);
		Play.Model().Play("death1");
		Play.Frames(2);
		Assert.Equal(new[] { "Scenario", "DeathWindow" }, Application.requests);
		Assert.True(level.runner.GetComponentsInChildren<AudioSource>()[4].isPlaying);

		GameObject window = DeathWindow();
		Assert.Equal("1", window.GetComponentInChildren<DeductJewel>().GetComponent<UILabel>().text);
		// The first revive costs 1 jewel, so 3 becomes 2. It sets FuHuo, and once Run plays energy
		// is 125, running resumes and the pause button returns.
		Play.Click(GameObject.Find("Revive"));
		Play.Frames(1);
		Assert.True(window == null);
		Assert.Equal(2, PlayerPrefs.GetInt("Jewel"));
		Assert.True(Play.Model().GetBool("FuHuo"));
		Play.Model().Play("Run");
		Play.Frames(1);
		Assert.Equal(125, Energy(level));
		Play.Frames(60);
		Assert.True(level.roleSports.GetStillnessSpeed() > 0f);
		Assert.True(level.pauseButton.activeSelf);

		// An upgrade of the start energy bought meanwhile sets the energy to its value, 85.
		PlayerPrefs.SetInt("starEnergy", 1);
		Play.Frames(1);
		Assert.Equal(85, Energy(level));
		Play.Touch(level, "death", 200);
		Play.Frames(1);
		// death3 also leads to a DeathWindow request. The revive price in the second window rises
		// from 1 to 2.
		Play.Model().Play("death3");
		Play.Frames(1);
		Assert.Equal(3, Application.requests.Count);
		window = DeathWindow();
		Assert.Equal("2", window.GetComponentInChildren<DeductJewel>().GetComponent<UILabel>().text);
	}

	[Fact]
	public void TooFewJewelsOrEndGameEndTheRun()
	{
		GameLevel level = Play.Level();
		// Jewel is not set, so Revive ends the run. The window is destroyed, InitialState is
		// requested and speed stays 0.
		Play.Touch(level, "death", 100);
		Play.Frames(1);
		GameObject window = DeathWindow();
		Play.Click(GameObject.Find("Revive"));
		Play.Frames(1);
		Assert.True(window == null);
		Assert.Equal("InitialState", Application.requests[Application.requests.Count - 1]);
		Assert.Equal(0f, level.roleSports.GetStillnessSpeed());

		window = DeathWindow();
		// The two End clicks add no further request, so the count stays at 3.
		Play.Click(GameObject.Find("End"));
		Play.Click(GameObject.Find("End"));
		Assert.Equal(3, Application.requests.Count);
		Assert.Equal("InitialState", Application.requests[2]);
	}

	/// <summary>Opens the Suspend screen's menu with its go-on button and clicks it once it takes clicks.</summary>
	static GameObject GoOnFromSuspend()
	{
		GameObject buttons;
		GameObject menu = MenuTests.Menu(out buttons);
		menu.tag = "Suspend";
		ButtonStar goOn = MenuTests.Button(buttons, ButtonStar.assignbutton.SuspendGoOn);
		Engine.Load(menu);
		Play.Frames(3);
		Play.Click(goOn.gameObject);
		return menu;
	}

	[Fact]
	public void PauseStopsTimeAndTheSuspendGoOnResumesAfterTheCountdown()
	{
		GameLevel level = Play.Level();
		// After 70 frames, the pause button requests Suspend, stops time and hides itself, and the
		// distance stays fixed through 30 more frames.
		Play.Frames(70);
		Play.Click(level.pauseButton);
		Assert.Equal("Suspend", Application.requests[Application.requests.Count - 1]);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(level.pauseButton.activeSelf);
		float distance = level.roleSports.GetRunDistance();
		Play.Frames(30);
		Assert.Equal(distance, level.roleSports.GetRunDistance());

		GameObject menu = GoOnFromSuspend();
		ReverseTiame countdown = level.reverse.GetComponent<ReverseTiame>();
		UITexture shown = level.reverse.GetComponent<UITexture>();
		// Frames of 0.5 s step the countdown. It shows 3 after the first frame, then 2, 1 and 0
		// every two frames. Time and the pause button come back only at 0, and three frames later
		// it shows daojishi4 with OnOff false.
		Play.Frames(1, 0.5f);
		Assert.True(menu == null);
		Assert.Equal("daojishi3", shown.mainTexture.name);
		Play.Frames(2, 0.5f);
		Assert.Equal("daojishi2", shown.mainTexture.name);
		Play.Frames(2, 0.5f);
		Assert.Equal("daojishi1", shown.mainTexture.name);
		Assert.Equal(0f, Time.timeScale);
		Play.Frames(2, 0.5f);
		Assert.Equal("daojishi0", shown.mainTexture.name);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(level.pauseButton.activeSelf);
		Assert.True(level.pauseButton.GetComponent<UIImageButton>().isEnabled);
		Play.Frames(3, 0.5f);
		Assert.Equal("daojishi4", shown.mainTexture.name);
		Assert.False(countdown.OnOff);
		Assert.True(level.roleSports.GetRunDistance() > distance);

		// After an application pause, the same go-on leaves the pause button able to pause again.
		level.runner.SendMessage("OnApplicationPause", true);
		// The first OnApplicationPause call does nothing, so it is sent twice.
		level.runner.SendMessage("OnApplicationPause", true);
		Assert.Equal(0f, Time.timeScale);
		GoOnFromSuspend();
		// Eight half-second frames cover the whole countdown.
		Play.Frames(8, 0.5f);
		Assert.Equal(1f, Time.timeScale);
		Play.Click(level.pauseButton);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void ApplicationPauseFromTheSecondCallAndTheBackKey()
	{
		GameLevel level = Play.Level();
		// Only the second OnApplicationPause call pauses: it sets IsPause and requests Suspend.
		level.runner.SendMessage("OnApplicationPause", true);
		Assert.Equal(1f, Time.timeScale);
		level.runner.SendMessage("OnApplicationPause", true);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(level.roleSports.IsPause);
		Assert.Equal("Suspend", Application.requests[Application.requests.Count - 1]);

		level = Play.Level();
		// On Android, the Escape key pauses within one frame.
		Application.platform = RuntimePlatform.Android;
		Engine.KeyDown(KeyCode.Escape);
		Play.Frames(1);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("Suspend", Application.requests[Application.requests.Count - 1]);
	}

	[Fact]
	public void CameraFollowsTheLaneWithItsOffset()
	{
		GameLevel level = Play.Level();
		RoleSee see = level.view.GetComponent<RoleSee>();
		level.camera.GetComponent<CameraFollow>().anglePosition = new Vector3(10f, 20f, 0f);
		// After 30 frames, the camera's x matches the view's GetPozitionX.
		Play.Frames(30);
		Assert.Equal(see.GetPozitionX(), level.camera.transform.position.x, 1);
		// The camera settles on the character's angles plus anglePosition.
		Assert.Equal(10f, level.camera.transform.eulerAngles.x, 1);
		Assert.Equal(20f, level.camera.transform.eulerAngles.y, 1);
		// After a lane change to the right, the camera's x is 0.75 past the view's, half of the
		// 1.5 lane step, and the camera sits 4 behind the view in z.
		Swipe(100f, 0f);
		Play.Frames(60);
		Assert.Equal(see.GetPozitionX() + 0.75f, level.camera.transform.position.x, 2);
		Assert.Equal(level.view.transform.position.z - 4f, level.camera.transform.position.z, 1);

		// A MyCamera added later finds the view as its target and the runner as roleFather within
		// one frame.
		MyCamera finder = level.camera.AddComponent<MyCamera>();
		Play.Frames(1);
		Assert.Equal(level.view.transform, finder.target);
		Assert.Equal(level.runner, finder.roleFather);
	}
}
