/*
 * Exercises the end-of-run screen against a level started by Play.Level. Screen builds a UI
 * hierarchy under a camera, wires GetNumber labels, a Title_HuaFen band table and a NewRecord
 * object to an InitialState, and then passes the camera root to Engine.Load. The tests set
 * PlayerPrefs keys such as Playerglod and History before building the screen. After Play.Frames
 * advances the engine, they assert the values written back, the scene names in
 * Application.requests and the state of the record object and camera.
 */
using UnityEngine;
using Xunit;

/// <summary>The end-of-run screen, results and record.</summary>
public class EndOfRunTests
{
	/// <summary>
	/// Screen sets these for the asserts. Each call replaces them, so they always refer to the
	/// latest screen.
	/// </summary>
	GameObject camera, panel, record, title;
	UILabel total;
	UISprite titleSprite;

	/// <summary>The InitialState screen: a UI camera three levels above NewRecord, the total, the button.</summary>
	InitialState Screen(InitialState.Choose load, params GetNumber.numberclass[] labels)
	{
		// The nesting is Camera, Anchor, Panel, NewRecord. The Camera component here is the one
		// the record test polls for orthographicSize.
		camera = GameLevel.Make("UICamera");
		camera.AddComponent<Camera>();
		panel = GameLevel.Make("Panel", GameLevel.Make("Anchor", camera));
		record = GameLevel.Make("NewRecord", panel, "NewRecord");
		record.AddComponent<UITexture>();
		NewRecord newRecord = record.AddComponent<NewRecord>();
		newRecord.lunhuan = new Texture { name = "lunhuan" };
		title = newRecord.title = GameLevel.Make("Title", panel);
		titleSprite = GameLevel.Add<UISprite>(panel, "TitleSprite");
		Title_HuaFen bands = GameLevel.Add<Title_HuaFen>(panel, "Bands");
		// The title assertion in the record test depends on these ascending bounds.
		bands.titleClassify = new int[] { 10, 50, 100, 1000 };
		total = GameLevel.Add<UILabel>(panel, "Total");
		foreach (GetNumber.numberclass kind in labels)
		{
			// A zongfen entry reuses the shared Total label, which is why the total field reads
			// its text. Every other kind gets its own UILabel named after the enum value, which
			// GameObject.Find later looks up.
			GetNumber number = (kind == GetNumber.numberclass.zongfen ? total.gameObject : GameLevel.Add<UILabel>(panel, kind.ToString()).gameObject).AddComponent<GetNumber>();
			number.Chooes = kind;
			number.spt = titleSprite;
			number.titlehuafen = bands;
		}
		InitialState state = GameLevel.Make("Again", panel).AddComponent<InitialState>();
		state.load = load;
		state.NewRecordobj = record;
		Engine.Load(camera);
		return state;
	}

	[Fact]
	public void EndOfRunBanksGoldAndChestsAndAsksForTheChests()
	{
		GameLevel level = Play.Level();
		// The bank starts at 10. The expected 12 after the screen's first frame means the two
		// GoldMagnetic calls add one each.
		PlayerPrefs.SetInt("Playerglod", 10);
		level.roleSports.GoldMagnetic();
		level.roleSports.GoldMagnetic();
		// One BagB and two BagJ touches should be saved as 1 and 2 under those same keys.
		Play.Touch(level, "BagB");
		Play.Touch(level, "BagJ");
		Play.Touch(level, "BagJ");
		Screen(InitialState.Choose.LoadShop);
		Play.Frames(1);
		Assert.Equal(12, PlayerPrefs.GetInt("Playerglod"));
		Assert.Equal(1, PlayerPrefs.GetInt("BagB"));
		Assert.Equal(2, PlayerPrefs.GetInt("BagJ"));
		Assert.Contains("OpenChest", Application.requests);
		Assert.Null(record.GetComponent<AudioSource>());
	}

	[Fact]
	public void ButtonsRestartLevelOneAtTimeScaleOne()
	{
		GameLevel level = Play.Level();
		InitialState again = Screen(InitialState.Choose.NoLoadShop);
		// Time scale is zeroed first so that the later assertion shows the click restores it to 1.
		Time.timeScale = 0f;
		Play.Click(again.gameObject);
		Assert.Equal("1", Application.requests[Application.requests.Count - 1]);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("Noshop"));
		// LoadLevel ends the scene at the end of the frame, so the runner reads as null only after
		// a frame has run.
		Play.Frames(1);
		Assert.True(level.runner == null);

		// Noshop is cleared by hand so the LoadShop button's expected 0 cannot be left over from
		// the first click.
		PlayerPrefs.SetInt("Noshop", 0);
		level = Play.Level();
		InitialState shop = Screen(InitialState.Choose.LoadShop);
		Play.Click(shop.gameObject);
		Assert.Equal("1", Application.requests[Application.requests.Count - 1]);
		Assert.Equal(0, PlayerPrefs.GetInt("Noshop"));
	}

	[Fact]
	public void NewRecordIsSavedPlayedAndShowsTheHigherTitle()
	{
		GameLevel level = Play.Level();
		PlayerPrefs.SetInt("History", 20);
		// The sum check expects three Gold, one Hamburg and one TowScore touch to give 6, 30 and
		// 50, on top of Getscore.
		for (int i = 0; i < 3; i++)
			Play.Touch(level, "Gold");
		Play.Touch(level, "Hamburg");
		Play.Touch(level, "TowScore");
		Play.Frames(1);
		RoleSports rs = level.roleSports;
		int sum = rs.GetGlodScore() + rs.GethamburgScore() + rs.GettwoScore() + rs.Getscore();
		Assert.Equal(6 + 30 + 50 + rs.Getscore(), sum);

		Screen(InitialState.Choose.LoadShop, GetNumber.numberclass.zongfen, GetNumber.numberclass.jinbi, GetNumber.numberclass.hanbao, GetNumber.numberclass.lishizuigaofen);
		Assert.Equal(sum.ToString(), total.text);
		Assert.Equal(sum, PlayerPrefs.GetInt("History"));
		// History 20 is in band 0 (above 10); the new best passes 50 into band 1.
		Assert.Equal("Title19", titleSprite.spriteName);
		Play.Frames(1);
		Assert.Equal("6", GameObject.Find("jinbi").GetComponent<UILabel>().text);
		Assert.Equal("30", GameObject.Find("hanbao").GetComponent<UILabel>().text);
		Assert.Equal(sum.ToString(), GameObject.Find("lishizuigaofen").GetComponent<UILabel>().text);
		Assert.True(record.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("lunhuan", record.GetComponent<UITexture>().mainTexture.name);
		Assert.InRange(record.transform.localScale.x, 1.5f, 1.99f);

		// Keeps the least orthographicSize seen over 120 frames, to show the camera dips below
		// 0.96 and then settles back to 1.
		float smallest = 1f;
		for (int i = 0; i < 120; i++)
		{
			Play.Frames(1);
			smallest = Mathf.Min(smallest, camera.GetComponent<Camera>().orthographicSize);
		}
		Assert.True(smallest < 0.96f);
		Assert.Equal(1f, camera.GetComponent<Camera>().orthographicSize);
		Assert.Equal(0.56f, record.transform.localScale.x, 2);
		Assert.True(title.activeSelf);
	}

	[Fact]
	public void NoRecordWhenTheTotalIsNotAboveTheBest()
	{
		Play.Level();
		// A best of 5000 is out of reach, so History keeps its value, no AudioSource is added and
		// the title sprite name stays empty.
		PlayerPrefs.SetInt("History", 5000);
		Screen(InitialState.Choose.LoadShop, GetNumber.numberclass.zongfen);
		Play.Frames(30);
		Assert.Equal(5000, PlayerPrefs.GetInt("History"));
		Assert.Null(record.GetComponent<AudioSource>());
		Assert.Equal("", titleSprite.spriteName);
	}
}
