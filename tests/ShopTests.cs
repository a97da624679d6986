/*
 * Exercises the chest, shop, real-money and upgrade components against counters kept in
 * PlayerPrefs. Each test builds its objects with GameLevel helpers and loads them through Engine.
 * It then drives them with Play.Click and Play.Frames, and checks the stored counts, label texts,
 * which sound is playing and the names collected in Application.requests. xUnit makes a new
 * ShopTests for every test, so Engine.Reset runs first each time. The shopPanel field lets every
 * Item call within one test share a single panel and NetWork object.
 */
using UnityEngine;
using Xunit;

/// <summary>Chests, the shop, real-money buys and upgrades.</summary>
public class ShopTests
{
	public ShopTests()
	{
		// Runs once per test, because xUnit creates a fresh instance for each Fact.
		Engine.Reset();
	}

	/// <summary>
	/// Builds a chest whose weights array (synopsis) and Divisor drive the roll, with one reward
	/// range per kind and one image per kind. The tests expect index 0 to give gold (5), index 1
	/// jewels (2) and index 2 blood (1). In every test the award equals the x of its Vector3.
	/// </summary>
	static BagStatistic Chest(GameObject parent, string name, int[] weights, int divisor)
	{
		BagStatistic bag = GameLevel.Add<BagStatistic>(parent, name);
		// The Animator is needed because the opening screen sets its "RT" bool after a chest is
		// opened.
		bag.gameObject.AddComponent<Animator>();
		bag.synopsis = weights;
		bag.Divisor = divisor;
		bag.goldmainmax = new Vector3[] { new Vector3(5f, 6f, 1f) };
		bag.jewelmainmax = new Vector3[] { new Vector3(2f, 3f, 1f) };
		bag.fullBloods = new Vector3[] { new Vector3(1f, 2f, 1f) };
		bag.images = new GameObject[] { GameLevel.Make("GoldImage", bag.gameObject), GameLevel.Make("JewelImage", bag.gameObject), GameLevel.Make("BloodImage", bag.gameObject) };
		return bag;
	}

	[Fact]
	public void ChestsOpenBagJFirstOneAClickAndTheScreenGoesAtZero()
	{
		// One of each chest is owned. The screen must show BagJ before BagB.
		PlayerPrefs.SetInt("BagJ", 1);
		PlayerPrefs.SetInt("BagB", 1);
		GameObject root = GameLevel.Make("OpenChest");
		OpenChest open = GameLevel.Add<OpenChest>(root, "Screen");
		open.Bagj = Chest(root, "BagJ", new int[] { 0, 10 }, 11).gameObject;
		open.Bagb = Chest(root, "BagB", new int[] { 10 }, 11).gameObject;
		open.label = GameLevel.Add<UILabel>(root, "Amount");
		open.clickScreen = GameLevel.Add<UILabel>(root, "Prompt");
		Engine.Load(root);
		// Two frames let the screen pick the first owned chest. BagJ is active and BagB is still
		// hidden.
		Play.Frames(2);
		Assert.True(open.Bagj.activeSelf);
		Assert.False(open.Bagb.activeSelf);

		// Weights {0, 10} never pick gold, so this open gives jewels. The BagJ count drops to 0, 2
		// jewels are stored, the label shows "2" and the jewel image (images[1]) is turned on.
		Play.Click(open.gameObject);
		Assert.Equal(0, PlayerPrefs.GetInt("BagJ"));
		Assert.Equal(2, PlayerPrefs.GetInt("Jewel"));
		Assert.Equal("2", open.label.text);
		Assert.True(open.Bagj.GetComponent<BagStatistic>().images[1].activeSelf);
		Play.Frames(1);
		Assert.True(open.Bagj.GetComponent<Animator>().GetBool("RT"));
		// A second click only clears the label to a single space. The switch to BagB waits for the
		// next frame.
		Play.Click(open.gameObject);
		Assert.Equal(" ", open.label.text);
		Play.Frames(1);
		Assert.True(open.Bagb.activeSelf);
		Assert.False(open.Bagj.activeSelf);

		// BagB's single weight {10} picks gold, adding 5 to "Playerglod".
		Play.Click(open.gameObject);
		Assert.Equal(5, PlayerPrefs.GetInt("Playerglod"));
		Play.Frames(1);
		// The root survives one frame after the last chest. The next click closes the screen, and
		// Unity's == null then reports the destroyed root.
		Assert.False(root == null);
		Play.Click(open.gameObject);
		Play.Frames(1);
		Assert.True(root == null);
	}

	[Fact]
	public void ChestRollFollowsTheWeightsAndReportsABadDivisor()
	{
		GameObject root = GameLevel.Make("Chests");
		// With weights {0, -1, 5} and Divisor 6, five opens in a row all return "1" and add blood
		// only. Gold and jewels stay at 0.
		BagStatistic blood = Chest(root, "Blood", new int[] { 0, -1, 5 }, 6);
		// A Divisor of 0 makes OpenChestBag return a fixed message string instead of rolling.
		BagStatistic broken = Chest(root, "Broken", new int[] { 5 }, 0);
		Engine.Load(root);
		for (int i = 0; i < 5; i++)
			Assert.Equal("1", blood.OpenChestBag());
		Assert.Equal(5, PlayerPrefs.GetInt("FullBlood"));
		Assert.Equal(0, PlayerPrefs.GetInt("Playerglod") + PlayerPrefs.GetInt("Jewel"));
		Assert.Equal("最大值Divisor输入有雾++礼包", broken.OpenChestBag());
	}

	/// <summary>
	/// Null in each new instance. The first Item call fills it, and every later call in the same
	/// test reuses it.
	/// </summary>
	GameObject shopPanel;

	/// <summary>The panel's Buy_faled with its success and failure sounds.</summary>
	static Buy_faled Sounds(GameObject panel)
	{
		// The tests check isPlaying on these two sources to tell a successful buy from a failed
		// one.
		Buy_faled sounds = panel.AddComponent<Buy_faled>();
		sounds.musicSucceed = GameLevel.Add<AudioSource>(panel, "Succeed");
		sounds.musicFail = GameLevel.Add<AudioSource>(panel, "Fail");
		return sounds;
	}

	BuyCommodity Item(BuyCommodity.commodity kind, BuyCommodity.money money, int price, int number)
	{
		// Only the first item of a test creates the panel. It also creates the NetWork object
		// carrying Billing and PaybuttonFunction, which real-money buys go through.
		if (shopPanel == null)
		{
			shopPanel = GameLevel.Make("Shop");
			Sounds(shopPanel);
			GameObject network = GameLevel.Make("NetWork");
			network.AddComponent<Billing>();
			network.AddComponent<PaybuttonFunction>();
			Engine.Load(shopPanel, network);
		}
		// Each item sits under its own "Row" child, named from its kind and currency.
		BuyCommodity item = GameLevel.Add<BuyCommodity>(GameLevel.Make("Row", shopPanel), kind + "-" + money);
		item.Choose = kind;
		item.ChooseMoney = money;
		item.Deduction = price;
		item.SetNumber = number;
		item.payCode = "code-" + kind;
		// The Cover object starts hidden. The real-money test checks it is still hidden after
		// payment answers.
		item.zheDang = GameLevel.Make("Cover", shopPanel);
		item.zheDang.SetActive(false);
		return item;
	}


	[Fact]
	public void ShopBuysWithGoldAndJewelsAndShowsTheCounts()
	{
		// Gold 100 - 30 (blood) - 40 (BagJ) leaves 30. Jewels 10 - 4 (ShangPinB) - 5 (BagB) leaves
		// 1.
		PlayerPrefs.SetInt("Playerglod", 100);
		PlayerPrefs.SetInt("Jewel", 10);
		BuyCommodity blood = Item(BuyCommodity.commodity.FullBlood, BuyCommodity.money.Glold, 30, 2);
		BuyCommodity bag = Item(BuyCommodity.commodity.BagJ, BuyCommodity.money.Glold, 40, 1);
		BuyCommodity goods = Item(BuyCommodity.commodity.ShangPinB, BuyCommodity.money.Jewel, 4, 3);
		BuyCommodity bagB = Item(BuyCommodity.commodity.BagB, BuyCommodity.money.Jewel, 5, 1);
		GameObject labels = GameLevel.Make("Labels", shopPanel);
		Commodity count = GameLevel.Add<UILabel>(labels, "Count").gameObject.AddComponent<Commodity>();
		count.Choose = Commodity.commodity.FullBlood;
		GloldShop golds = GameLevel.Add<UILabel>(labels, "Gold").gameObject.AddComponent<GloldShop>();
		Jewel jewels = GameLevel.Add<UILabel>(labels, "Jewel").gameObject.AddComponent<Jewel>();
		Bag bags = GameLevel.Add<UILabel>(labels, "Bags").gameObject.AddComponent<Bag>();
		bags.Choose = Bag.BagChoose.BagB;
		Price price = GameLevel.Add<UILabel>(labels, "Price").gameObject.AddComponent<Price>();
		price.buyCommodity = goods;
		price.ChooseMoney = Price.money.Jewel;
		Play.Frames(1);

		Play.Click(blood.gameObject);
		Play.Click(bag.gameObject);
		Assert.Equal(30, PlayerPrefs.GetInt("Playerglod"));
		Assert.Equal(2, PlayerPrefs.GetInt("FullBlood"));
		Assert.Equal(1, PlayerPrefs.GetInt("BagJ"));
		// Of the two gold buys, only one adds a request. The two jewel buys then add three more,
		// in the order checked below.
		Assert.Equal(new[] { "OpenChest" }, Application.requests);
		Assert.True(shopPanel.GetComponent<Buy_faled>().musicSucceed.isPlaying);

		Play.Click(goods.gameObject);
		Play.Click(bagB.gameObject);
		Assert.Equal(1, PlayerPrefs.GetInt("Jewel"));
		Assert.Equal(3, PlayerPrefs.GetInt("ShangPinB"));
		Assert.Equal(1, PlayerPrefs.GetInt("BagB"));
		Assert.Equal(new[] { "OpenChest", "Win", "OpenChest", "Win" }, Application.requests);

		// The labels only refresh on a frame. Count shows FullBlood, Bags shows BagB, and Price
		// shows the jewel price of the ShangPinB item.
		Play.Frames(1);
		Assert.Equal("2", count.GetComponent<UILabel>().text);
		Assert.Equal("30", golds.GetComponent<UILabel>().text);
		Assert.Equal("1", jewels.GetComponent<UILabel>().text);
		Assert.Equal("1", bags.GetComponent<UILabel>().text);
		Assert.Equal("4", price.GetComponent<UILabel>().text);
	}

	[Fact]
	public void TooLittleMoneyTakesNothingAndPlaysTheFailSound()
	{
		// Each wallet is one short of its price (29 < 30 and 3 < 4). Neither buy may take money or
		// grant ShangPinA.
		PlayerPrefs.SetInt("Playerglod", 29);
		PlayerPrefs.SetInt("Jewel", 3);
		BuyCommodity gold = Item(BuyCommodity.commodity.ShangPinA, BuyCommodity.money.Glold, 30, 1);
		BuyCommodity jewel = Item(BuyCommodity.commodity.ShangPinA, BuyCommodity.money.Jewel, 4, 1);
		Play.Click(gold.gameObject);
		Play.Click(jewel.gameObject);
		Assert.Equal(29, PlayerPrefs.GetInt("Playerglod"));
		Assert.Equal(3, PlayerPrefs.GetInt("Jewel"));
		Assert.Equal(0, PlayerPrefs.GetInt("ShangPinA"));
		// A failed buy adds a request naming the currency that ran short, one per click.
		Assert.Equal(new[] { "LackManeyGlod", "LackManeyJewe" }, Application.requests);
		Assert.False(shopPanel.GetComponent<Buy_faled>().musicSucceed.isPlaying);
		Assert.True(shopPanel.GetComponent<Buy_faled>().musicFail.isPlaying);
	}

	[Fact]
	public void RealMoneyBuysGoThroughBillingUnpaidUnlessATestPays()
	{
		// A price of 0 with RMB means the item is paid through Billing, not from the stored gold
		// or jewels.
		BuyCommodity blood = Item(BuyCommodity.commodity.FullBlood, BuyCommodity.money.RMB, 0, 3);
		BuyPay jewels = GameLevel.Add<BuyPay>(shopPanel, "Jewels");
		jewels.number = 50;
		jewels.chooes = BuyPay.money.Jewel;
		BuyPay gold = GameLevel.Add<BuyPay>(shopPanel, "Gold");
		gold.number = 500;
		Play.Frames(1);

		// Until Billing is told to answer paid, these clicks grant nothing, show no cover and make
		// no requests.
		Play.Click(blood.gameObject);
		Play.Click(jewels.gameObject);
		Assert.Equal(0, PlayerPrefs.GetInt("FullBlood") + PlayerPrefs.GetInt("Jewel"));
		Assert.False(blood.zheDang.activeSelf);
		Assert.Empty(Application.requests);

		// After this call, each real-money click grants its number: 3 blood, 50 jewels and 500
		// gold. The BuyPay left without chooes set grants gold.
		GameObject.Find("NetWork").GetComponent<Billing>().AnswerPaidForTest();
		Play.Click(blood.gameObject);
		Play.Click(jewels.gameObject);
		Play.Click(gold.gameObject);
		Assert.Equal(3, PlayerPrefs.GetInt("FullBlood"));
		Assert.Equal(50, PlayerPrefs.GetInt("Jewel"));
		Assert.Equal(500, PlayerPrefs.GetInt("Playerglod"));
		Assert.False(blood.zheDang.activeSelf);
		Assert.Equal(new[] { "Win" }, Application.requests);
	}

	[Fact]
	public void UpgradesCostTheirLevelsPriceUpToTheCap()
	{
		// Level i costs the y of GloldORJewel[i], which is 5 * (i + 1). At Force 8 the price shown
		// is entry 8, which is 45.
		PlayerPrefs.SetInt("Jewel", 100);
		PlayerPrefs.SetInt("Force", 8);
		GameObject panel = GameLevel.Make("Levelup");
		Sounds(panel);
		GameObject button = GameLevel.Make("Force", GameLevel.Make("Row", panel));
		button.AddComponent<UIButton>();
		BuyLevelup buy = button.AddComponent<BuyLevelup>();
		buy.Choose = BuyLevelup.commodity.Force;
		buy.GloldORJewel = new Vector3[10];
		for (int i = 0; i < 10; i++)
			buy.GloldORJewel[i] = new Vector3(0f, 5f * (i + 1), 0f);
		Price price = GameLevel.Add<UILabel>(panel, "Price").gameObject.AddComponent<Price>();
		price.Choose = Price.Species.Levelup;
		price.ChooseMoney = Price.money.Jewel;
		price.buyLevelup = buy;
		Level front = GameLevel.Add<UISlider>(panel, "Front").gameObject.AddComponent<Level>();
		front.Choose = Level.LevelRole.Force;
		Level back = GameLevel.Add<UISlider>(panel, "Back").gameObject.AddComponent<Level>();
		back.Choose = Level.LevelRole.Force;
		back.forntandback = Level.Junction.back;
		Engine.Load(panel);
		// The test fixes the back slider only at level 8 (0.6) and at the cap (1).
		Play.Frames(2);
		Assert.Equal("45", price.GetComponent<UILabel>().text);
		Assert.Equal(1f, front.GetComponent<UISlider>().value);
		Assert.Equal(0.6f, back.GetComponent<UISlider>().value, 4);

		// 100 - 45 leaves 55, and the price moves on to entry 9, which is 50.
		Play.Click(button);
		Play.Frames(1);
		Assert.Equal(9, PlayerPrefs.GetInt("Force"));
		Assert.Equal(55, PlayerPrefs.GetInt("Jewel"));
		Assert.True(panel.GetComponent<Buy_faled>().musicSucceed.isPlaying);
		Assert.Equal("50", price.GetComponent<UILabel>().text);
		// 55 - 50 leaves 5. Level 10 equals the array length, so the button is disabled and the
		// price label is blanked to a space.
		Play.Click(button);
		Play.Frames(1);
		Assert.Equal(10, PlayerPrefs.GetInt("Force"));
		Assert.Equal(5, PlayerPrefs.GetInt("Jewel"));
		Assert.False(button.GetComponent<UIButton>().isEnabled);
		Assert.Equal(" ", price.GetComponent<UILabel>().text);
		Assert.Equal(1f, back.GetComponent<UISlider>().value, 4);
		// A click on the disabled button changes neither the level nor the jewels.
		Play.Click(button);
		Assert.Equal(10, PlayerPrefs.GetInt("Force"));
		Assert.Equal(5, PlayerPrefs.GetInt("Jewel"));
	}

	[Fact]
	public void UpgradeWithTooFewJewelsAsksForMoreAndTakesNothing()
	{
		PlayerPrefs.SetInt("Jewel", 4);
		GameObject panel = GameLevel.Make("Levelup");
		Sounds(panel);
		GameObject button = GameLevel.Make("Gold", GameLevel.Make("Row", panel));
		button.AddComponent<UIButton>();
		BuyLevelup buy = button.AddComponent<BuyLevelup>();
		buy.Choose = BuyLevelup.commodity.GoldLevel;
		// Level 0 costs 5 jewels but only 4 are stored. The click asks for jewels and leaves
		// GoldLevel at 0.
		buy.GloldORJewel = new Vector3[] { new Vector3(0f, 5f, 0f) };
		Engine.Load(panel);
		Play.Frames(1);
		Play.Click(button);
		Assert.Equal(0, PlayerPrefs.GetInt("GoldLevel"));
		Assert.Equal(4, PlayerPrefs.GetInt("Jewel"));
		Assert.Equal(new[] { "LackManeyJewe" }, Application.requests);
		Assert.True(panel.GetComponent<Buy_faled>().musicFail.isPlaying);
	}
}
