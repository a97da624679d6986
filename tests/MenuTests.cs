/*
 * Tests for the role-selection menu and the menu, dialog and scene buttons. They check PlayerPrefs
 * values, the scene names collected in Application.requests, and whether objects are destroyed.
 * RoleMenu builds a three-card role menu wired to a grid, a choose button and an unblock button.
 * Menu and Button build a button bar that RunnerTests also reuses. Each test starts from
 * Play.Level or Engine.Reset, loads its objects, and runs frames so their start-up code runs
 * before any click or swipe.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Role selection and the menu buttons.</summary>
public class MenuTests
{
	/// <summary>
	/// RoleMenu sets these and the role tests read them. xUnit creates a new instance for each
	/// test, so nothing carries over between tests.
	/// </summary>
	MyGrild grid;
	GameObject[] cards = new GameObject[3];
	UnblockButton unblock;
	ChooesButton choose;

	/// <summary>
	/// Builds a strip of three cards under the menu. Card i sits at local x 200·i, has role index
	/// i, and costs 20·i, so the prices are 0, 20 and 40. It then adds the choose and unblock
	/// buttons, loads the menu and runs one frame so the components initialise.
	/// </summary>
	void RoleMenu()
	{
		GameObject menu = GameLevel.Make("Roles");
		grid = menu.AddComponent<MyGrild>();
		GameObject strip = GameLevel.Make("Cards", menu);
		for (int i = 0; i < cards.Length; i++)
		{
			cards[i] = GameLevel.Make("Card" + i, strip);
			cards[i].transform.localPosition = new Vector3(200f * i, 0f, 0f);
			cards[i].AddComponent<MoveMous>();
			SocialStatus status = cards[i].AddComponent<SocialStatus>();
			status.chooes = (SocialStatus.RolechooseMy)i;
			status.Social_Status = 20 * i;
		}
		GameObject button = GameLevel.Make("Choose", menu);
		grid.chooesButton = button.AddComponent<UIButton>();
		choose = button.AddComponent<ChooesButton>();
		choose.mys = grid;
		GameObject holder = GameLevel.Make("UnblockHolder", menu);
		holder.AddComponent<AudioSource>();
		GameObject unlock = GameLevel.Make("Unblock", holder);
		unlock.AddComponent<AudioSource>();
		// The same UnblockButton is stored on the grid and kept in the unblock field, so the grid
		// and the tests act on one object.
		unblock = grid.unblockButton = unlock.AddComponent<UnblockButton>();
		unblock.label = GameLevel.Add<UILabel>(unlock, "Price");
		// The box sprite is taken from the choose button's object, not from the unblock object.
		// The tests read it through unblock.sprit.
		unblock.sprit = GameLevel.Add<UISprite>(button, "Box");
		Engine.Load(menu);
		Play.Frames(1);
	}

	/// <summary>
	/// Sets the current touch's total drag to dx and sends OnPress with true to the card. The tests
	/// show that a drag of -20 selects the next role.
	/// </summary>
	static void Swipe(GameObject card, float dx)
	{
		UICamera.currentTouch.totalDelta = new Vector2(dx, 0f);
		card.SendMessage("OnPress", true);
	}

	[Fact]
	public void RoleSelectionUnlocksOnceAndRebuildsTheRunner()
	{
		GameLevel level = Play.Level();
		RoleMenu();
		// With role 0 selected, the strip sits at 200. The strip's x follows 200 - 200·role, so
		// role 1 gives 0 and role 2 gives -200. Role 0 is free, so the unblock button starts
		// hidden.
		Assert.Equal(200f, cards[0].transform.parent.localPosition.x);
		Assert.False(unblock.gameObject.activeSelf);

		// Role 1 costs 20 and is locked. The unblock button appears with the label "20", and the
		// choose button is disabled until the role is bought.
		Swipe(cards[0], -20f);
		Assert.Equal(1, PlayerPrefs.GetInt("Role"));
		Assert.Equal(0f, cards[0].transform.parent.localPosition.x);
		Assert.True(unblock.gameObject.activeSelf);
		Assert.Equal("20", unblock.label.text);
		Assert.False(grid.chooesButton.isEnabled);

		// 25 jewels minus the price of 20 leaves 5. The unlock sets RoleGirl, switches the box to
		// Box7, enables choose and hides unblock. A second click charges nothing.
		PlayerPrefs.SetInt("Jewel", 25);
		Play.Click(unblock.gameObject);
		Assert.Equal(5, PlayerPrefs.GetInt("Jewel"));
		Assert.Equal(1, PlayerPrefs.GetInt("RoleGirl"));
		Assert.Equal("Box7", unblock.sprit.spriteName);
		Assert.True(grid.chooesButton.isEnabled);
		Assert.False(unblock.gameObject.activeSelf);
		Play.Click(unblock.gameObject);
		Assert.Equal(5, PlayerPrefs.GetInt("Jewel"));

		// Choose saves the role in RoleTrue and sets Box6. Two frames later the runner holds one
		// RoleGirl clone tagged figureFbx, with a single AnimatorScript.
		Play.Click(choose.gameObject);
		Assert.Equal(1, PlayerPrefs.GetInt("RoleTrue"));
		Assert.Equal("Box6", unblock.sprit.spriteName);
		Play.Frames(2);
		GameObject model = GameObject.FindWithTag("figureFbx");
		Assert.Equal("RoleGirl(Clone)", model.name);
		Assert.Equal(level.runner.transform, model.transform.parent);
		Assert.Single(level.runner.GetComponentsInChildren<AnimatorScript>());
	}

	[Fact]
	public void RoleSwipesStayWithinTheCardsAndTooFewJewelsUnlockNothing()
	{
		Play.Level();
		RoleMenu();
		// A +20 drag at role 0 finds no earlier card, and a -5 drag is too short to count, so Role
		// stays 0 in both cases.
		Swipe(cards[0], 20f);
		Assert.Equal(0, PlayerPrefs.GetInt("Role"));
		Swipe(cards[0], -5f);
		Assert.Equal(0, PlayerPrefs.GetInt("Role"));
		// Three -20 drags stop at the last card, role 2. The strip is at 200 - 2·200 = -200 and
		// the price reads "40".
		for (int i = 0; i < 3; i++)
			Swipe(cards[0], -20f);
		Assert.Equal(2, PlayerPrefs.GetInt("Role"));
		Assert.Equal(-200f, cards[0].transform.parent.localPosition.x);
		Assert.Equal(2, grid.GetID());
		Assert.Equal("40", unblock.label.text);
		// No jewels are set in this test, so the 40 unlock fails. RoleMan stays 0, LackManeyJewe
		// is requested and the unblock sound plays.
		Play.Click(unblock.gameObject);
		Assert.Equal(0, PlayerPrefs.GetInt("RoleMan"));
		Assert.Equal("LackManeyJewe", Application.requests[Application.requests.Count - 1]);
		Assert.True(unblock.GetComponent<AudioSource>().isPlaying);
	}

	/// <summary>
	/// Adds a ButtonStar child named after its function and sets that function.
	/// </summary>
	internal static ButtonStar Button(GameObject buttons, ButtonStar.assignbutton func)
	{
		ButtonStar button = GameLevel.Add<ButtonStar>(buttons, func.ToString());
		button.func = func;
		return button;
	}

	/// <summary>
	/// Creates a Menu root with a Buttons child carrying ButtonStarFarther. The tests add their
	/// buttons before calling Engine.Load.
	/// </summary>
	internal static GameObject Menu(out GameObject buttons)
	{
		GameObject menu = GameLevel.Make("Menu");
		buttons = GameLevel.Make("Buttons", menu);
		buttons.AddComponent<ButtonStarFarther>();
		return menu;
	}

	[Fact]
	public void MenuButtonsWaitForTheLoadingScreenAndTwoRendersThenActOnce()
	{
		Engine.Reset();
		GameObject loading = GameLevel.Make("Loading");
		loading.AddComponent<LoadMysonse>();
		GameObject buttons;
		GameObject menu = Menu(out buttons);
		ButtonStar shop = Button(buttons, ButtonStar.assignbutton.SHOP);
		ButtonStar set = Button(buttons, ButtonStar.assignbutton.set_s);
		Engine.Load(loading, menu);
		Play.Frames(1);
		// After one frame, only Scenario has been requested.
		Assert.Equal(new[] { "Scenario" }, Application.requests);
		// Clicks at frame 1 and frame 51 do nothing, because the loading screen still exists and
		// ButtonStarBool is still 0.
		Play.Click(shop.gameObject);
		Play.Frames(50);
		Assert.False(loading == null);
		Assert.Equal(0, PlayerPrefs.GetInt("ButtonStarBool"));
		Play.Click(shop.gameObject);
		Assert.Single(Application.requests);

		// By frame 71 the loading screen is destroyed and ButtonStarBool is 1. The shop click
		// requests Mall. The settings click right after it adds nothing, so the menu acts only
		// once. One more frame destroys the menu.
		Play.Frames(20);
		Assert.True(loading == null);
		Assert.Equal(1, PlayerPrefs.GetInt("ButtonStarBool"));
		Play.Click(shop.gameObject);
		Play.Click(set.gameObject);
		Assert.Equal(new[] { "Scenario", "Mall" }, Application.requests);
		Play.Frames(1);
		Assert.True(menu == null);
	}

	[Fact]
	public void EachSceneButtonLoadsItsSceneAndClosesTheMenuAfterTwoRenders()
	{
		Engine.Reset();
		// ButtonStarBool is preset to 1, so no loading screen is needed. scenes[i] is the scene
		// funcs[i] should request; for example, Task requests DailyQuest and both set_s and
		// ReturnSetScene request SetScene.
		PlayerPrefs.SetInt("ButtonStarBool", 1);
		string[] scenes = { "Levelup", "SetScene", "MyProfile", "Clothes", "DailyQuest", "Mall", "Shop", "SetScene" };
		ButtonStar.assignbutton[] funcs = { ButtonStar.assignbutton.Levelup, ButtonStar.assignbutton.ReturnSetScene, ButtonStar.assignbutton.MyMaterial, ButtonStar.assignbutton.Clothes, ButtonStar.assignbutton.Task, ButtonStar.assignbutton.SHOP, ButtonStar.assignbutton.ShopGoReturn, ButtonStar.assignbutton.set_s };
		for (int i = 0; i < funcs.Length; i++)
		{
			GameObject buttons;
			GameObject menu = Menu(out buttons);
			ButtonStar button = Button(buttons, funcs[i]);
			Engine.Load(menu);
			Play.Frames(1);
			// A click one frame after loading requests nothing, so the count stays at i. After a
			// second frame, the first click requests scenes[i], the extra click adds nothing, and
			// the next frame destroys the menu.
			Play.Click(button.gameObject);
			Assert.Equal(i, Application.requests.Count);
			Play.Frames(1);
			Play.Click(button.gameObject);
			Play.Click(button.gameObject);
			Assert.Equal(scenes[i], Application.requests[i]);
			Assert.Equal(i + 1, Application.requests.Count);
			Play.Frames(1);
			Assert.True(menu == null);
		}
	}

	[Fact]
	public void ReturnTogglesThePauseAndPayTitleMoreGameKeepTheMenu()
	{
		Engine.Reset();
		PlayerPrefs.SetInt("ButtonStarBool", 1);
		GameObject buttons;
		GameObject menu = Menu(out buttons);
		ButtonStar back = Button(buttons, ButtonStar.assignbutton.R_eturn);
		ButtonStar pay = Button(buttons, ButtonStar.assignbutton.pay);
		ButtonStar title = Button(buttons, ButtonStar.assignbutton.Title);
		ButtonStar more = Button(buttons, ButtonStar.assignbutton.MoreGame);
		GameObject network = GameLevel.Make("NetWork");
		network.AddComponent<Billing>();
		Engine.Load(menu, network);
		Play.Frames(3);
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		// Console output is redirected because MoreGame only writes "more games" there. Pay and
		// Title each request their scene without closing the menu.
		Console.SetOut(output);
		Play.Click(pay.gameObject);
		Play.Click(title.gameObject);
		Play.Click(more.gameObject);
		Console.SetOut(console);
		Assert.Contains("more games", output.ToString());
		Assert.Equal(new[] { "Pay", "Title" }, Application.requests);

		// With time stopped and no Pause object loaded, Return requests Suspend and the menu is
		// destroyed on the next frame.
		Time.timeScale = 0f;
		Play.Click(back.gameObject);
		Assert.Equal("Suspend", Application.requests[2]);
		Play.Frames(1);
		Assert.True(menu == null);

		menu = Menu(out buttons);
		back = Button(buttons, ButtonStar.assignbutton.R_eturn);
		// With a Pause object tagged Suspend loaded, Return requests "1" and sets timeScale back
		// to 1.
		Engine.Load(menu, GameLevel.Make("Pause", null, "Suspend"));
		Play.Frames(3);
		Play.Click(back.gameObject);
		Assert.Equal("1", Application.requests[3]);
		Assert.Equal(1f, Time.timeScale);
		Play.Frames(1);
		Assert.True(menu == null);

		// With time running and no Pause object, Return requests Shop.
		menu = Menu(out buttons);
		back = Button(buttons, ButtonStar.assignbutton.R_eturn);
		Engine.Load(menu);
		Play.Frames(3);
		Play.Click(back.gameObject);
		Assert.Equal("Shop", Application.requests[4]);
	}

	[Fact]
	public void EndGameLoadPayAndTrueButtons()
	{
		Engine.Reset();
		GameObject dialog = GameLevel.Make("Dialog");
		GameObject end = GameLevel.Make("End", dialog);
		end.AddComponent<EndGame>();
		GameObject pay = GameLevel.Make("Pay", dialog);
		pay.AddComponent<LoadPay>();
		GameObject exit = GameLevel.Make("Exit", dialog);
		exit.AddComponent<TrueButton>().choose = TrueButton.truebutton.exit;
		GameObject close = GameLevel.Make("Close", dialog);
		close.AddComponent<TrueButton>();
		GameObject network = GameLevel.Make("NetWork");
		network.AddComponent<Billing>();
		Engine.Load(dialog, network);
		Play.Frames(1);
		// EndGame requests InitialState only once across two clicks, and LoadPay requests Pay.
		Play.Click(end);
		Play.Click(end);
		Play.Click(pay);
		Assert.Equal(new[] { "InitialState", "Pay" }, Application.requests);
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		// The exit choice only writes "exit" to the console, so the output is captured. The dialog
		// is destroyed on the next frame.
		Play.Click(exit);
		Console.SetOut(console);
		Assert.Contains("exit", output.ToString());
		Play.Frames(1);
		Assert.True(dialog == null);

		// A TrueButton left at its default choice also destroys the dialog after one frame.
		dialog = GameLevel.Make("Dialog");
		close = GameLevel.Make("Close", dialog);
		close.AddComponent<TrueButton>();
		Engine.Load(dialog);
		Play.Frames(1);
		Play.Click(close);
		Play.Frames(1);
		Assert.True(dialog == null);
	}
}
