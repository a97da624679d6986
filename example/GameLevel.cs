/*
 * Builds the runner game's whole scene in code and hands it to Engine.Load. Make creates each root
 * inactive and each child at its parent's local origin, so no component is awoken while Build
 * wires fields across objects. Load then passes the roots, plus the power-up pool from Pool, to
 * Engine.Load, which activates them all before waking them in the order given. Track pieces and
 * role models are marked as prefabs through Engine.Prefab and are not among those roots. The
 * public fields keep handles that Program reads after Load, such as shop, roleSports, score, gold,
 * energy and runner.
 */
using UnityEngine;

/// <summary>
/// Builds the game level's objects in code, as Unity would load them from the scene: inactive,
/// wired, then activated. Cubes are not needed: a collider box and a position are the art.
/// Shared by the example and the tests.
/// </summary>
public class GameLevel
{
	/// <summary>
	/// Handles to the roots and key children, filled by Build; runner, shop and the labels are read
	/// by Program once the level has loaded.
	/// </summary>
	public GameObject camera, runner, view, road, ui, netWork, shop, loading, pauseButton, reverse, flyGold;
	public RoleSports roleSports;
	public UILabel gold, score, fullBlood, energy;
	public GameObject[] roles;

	/// <summary>
	/// Every track piece's length: the things Piece places sit between z 8 and z 26 inside it, and
	/// Bending chains a reused piece at the farthest piece's z plus this value.
	/// </summary>
	const float CYCLE = 30f;

	/// <summary>
	/// With no parent the object is made inactive, so nothing on it wakes until Engine.Load
	/// activates it. With a parent it keeps its own active state, so it wakes along with that
	/// parent, and it sits exactly on the parent's position.
	/// </summary>
	public static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent == null)
			go.SetActive(false);
		else
		{
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
		}
		return go;
	}

	/// <summary>
	/// Puts T on a new named child instead of on parent itself, so each widget or effect gets its
	/// own object under parent.
	/// </summary>
	public static T Add<T>(GameObject parent, string name, string tag = "Untagged") where T : Component
	{
		return Make(name, parent, tag).AddComponent<T>();
	}

	/// <summary>
	/// In this program's Collider the size is the box's full extent centred on the transform, so
	/// Vector3.one reaches 0.5 each way.
	/// </summary>
	public static Collider Box(GameObject go, bool trigger, Vector3 size)
	{
		Collider c = go.AddComponent<Collider>();
		c.isTrigger = trigger;
		c.size = size;
		return c;
	}

	/// <summary>Makes the level and loads it; Noshop 1 starts the run at once.</summary>
	public static GameLevel Load()
	{
		GameLevel level = new GameLevel();
		level.Build();
		// The root order here is the order in which Engine.Load wakes the objects. Pool is built
		// during this call, after Build, and view is not listed because it wakes as runner's
		// child.
		Engine.Load(level.camera, level.road, level.flyGold, level.ui, level.netWork, level.shop, level.loading, level.runner, level.Pool());
		return level;
	}

	void Build()
	{
		// Runner comes first because the camera, coin row, countdown and pause button all store
		// it. Its "protagonist" tag is what Bending and AnimatorScript search for.
		runner = Make("Role", null, "protagonist");
		view = Make("RoleFbx", runner, "RoleFbx");
		camera = Make("Main Camera");
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0f, 2f, -4f);
		CameraFollow follow = camera.AddComponent<CameraFollow>();
		follow.character = view;
		follow.distanceVector = new Vector3(0f, 2f, -4f);
		follow.coefficient = 0.5f;

		road = Make("Road");
		Road r = road.AddComponent<Road>();
		// The start piece is built without coins, food, obstacle or spawner, while each difficulty
		// from 0 to 2 gets seven furnished pieces.
		r.nadu_star = Piece("Start", 0, false);
		r.nandu_0 = Pieces(0);
		r.nandu_1 = Pieces(1);
		r.nandu_2 = Pieces(2);

		RoleSee see = view.AddComponent<RoleSee>();
		see.fuwuti = runner;
		see.roadObj = road;
		// Each role prefab is tagged "figureFbx", the tag Program's Animate looks up.
		roles = new GameObject[] { Role("RoleOldMan"), Role("RoleGirl"), Role("RoleMan") };

		flyGold = Make("BuffFlyGold");
		BufferFlyGold row = flyGold.AddComponent<BufferFlyGold>();
		row.collisionBody = runner;
		row.spacing = 2f;
		row.angleSpacing = 15f;
		row.distance = 10f;
		row.min = 3;
		row.max = 6;
		// There are ten coins, each with MagnetFly, a 1×1×1 trigger box and a "Coin" child whose
		// GoldFly points at the road.
		row.childs = new GameObject[10];
		for (int i = 0; i < row.childs.Length; i++)
		{
			row.childs[i] = Make("FlyGold" + i, flyGold, "Gold");
			row.childs[i].AddComponent<MagnetFly>();
			Box(row.childs[i], true, Vector3.one);
			Add<GoldFly>(row.childs[i], "Coin").channelFather = road;
		}

		ui = Make("UI Root");
		// Gold and score labels sit under their own panels, while fullBlood and energy hang
		// directly under the UI root.
		gold = Add<UILabel>(Make("GoldPanel", ui), "Gold");
		score = Add<UILabel>(Make("ScorePanel", ui), "Score");
		fullBlood = Add<UILabel>(ui, "FullBlood");
		energy = Add<UILabel>(ui, "Energy");
		GameObject bar = Make("EnergyBar", ui), superBar = Make("SuperBar", ui), table = Make("BuffTable", ui);
		table.AddComponent<UITable>();
		pauseButton = Make("Pause", ui);
		reverse = Make("Reverse", ui);
		ReverseTiame countdown = reverse.AddComponent<ReverseTiame>();
		reverse.AddComponent<UITexture>();
		// The five countdown textures carry only the names daojishi0 to daojishi4.
		countdown.daojishi = new Texture[5];
		for (int i = 0; i < 5; i++)
			countdown.daojishi[i] = new Texture { name = "daojishi" + i };
		countdown.collisonbody = runner;
		countdown.SuspendButto = pauseButton;
		pauseButton.AddComponent<UIImageButton>();
		SuspendButton suspend = pauseButton.AddComponent<SuspendButton>();
		suspend.collisionBody = runner;
		suspend.ReverseT = reverse;

		roleSports = runner.AddComponent<RoleSports>();
		CharacterController controller = runner.AddComponent<CharacterController>();
		// The runner's box is 1 wide, 2 tall and 1 deep. Coins, food, obstacles and power-ups all
		// use trigger boxes, so CharacterController.Move reports none of them, and only trigger
		// messages reach the runner.
		controller.size = new Vector3(1f, 2f, 1f);
		RoleSports rs = roleSports;
		rs.mian_camer = camera.GetComponent<Camera>();
		rs.seeGold = gold;
		rs.seeScore = score;
		rs.SeeFull = fullBlood;
		rs.seeCurrentEnergylabel = energy;
		// Each array holds one texture from the normal bar and one from the super bar, in that
		// order.
		rs.shapeshifting = new UITexture[] { Add<UITexture>(bar, "Normal"), Add<UITexture>(superBar, "Super") };
		rs.shapeshifting2 = new UITexture[] { Add<UITexture>(bar, "Normal2"), Add<UITexture>(superBar, "Super2") };
		rs.linshiEnergy = new GameObject[] { Make("Extra", bar), Make("Extra2", superBar) };
		rs.suctionGoldGarPant = Make("MagnetBar", table);
		rs.suctionGoldGar = Add<UITexture>(rs.suctionGoldGarPant, "Fill");
		rs.flyGarPant = Make("FlyBar", table);
		rs.flyGar = Add<UITexture>(rs.flyGarPant, "Fill");
		rs.twoScorePant = Make("TwoScoreBar", table);
		rs.twoScoreGar = Add<UITexture>(rs.twoScorePant, "Fill");
		rs.suctionGoldObj = Make("Magnet", runner);
		rs.SupermanSystem = Add<ParticleSystem>(runner, "Superman");
		rs.pearticles = Add<ParticleSystem>(runner, "Shapeshift");
		rs.eatgold = Add<ParticleSystem>(runner, "EatGold");
		rs.eatbuff = Add<ParticleSystem>(runner, "EatBuff");
		rs.PauseButton = pauseButton;
		rs.ReverseT = reverse;
		rs.goldPool = flyGold;
		rs.RoleNumber = roles;
		rs.energyFull = 100;
		rs.energy2full = 25;
		rs.Hamburg_energy = 30;
		rs.Pizza_energy = 20;
		rs.Frenchfries_energy = 10;
		rs.EnergySpeed = 1f;
		// Each per-level table below has 11 entries; levelupEnergy is left all zeros.
		rs.starEnergy = new int[] { 80, 85, 90, 95, 100, 100, 100, 100, 100, 100, 100 };
		rs.levelupEnergy = new int[11];
		rs.immune = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
		rs.suctionGoldLevel = new float[] { 5f, 6f, 7f, 8f, 9f, 10f, 11f, 12f, 13f, 14f, 15f };
		rs.twoScoreLevel = new float[] { 5f, 6f, 7f, 8f, 9f, 10f, 11f, 12f, 13f, 14f, 15f };
		rs.flyLevel = new float[] { 30f, 35f, 40f, 45f, 50f, 55f, 60f, 65f, 70f, 75f, 80f };
		rs.difficultyArray = new int[] { 100, 300 };
		rs.MinMax = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 1f), new Vector2(2f, 2f) };

		netWork = Make("NetWork");
		netWork.AddComponent<Billing>();
		netWork.AddComponent<PaybuttonFunction>();

		// The shop menu the game asks for first, and the loading screen that frees its buttons.
		shop = Make("Shop", null, "Shop");
		// Program finds the button by its name "GoOn" and sends it OnClick.
		GameObject buttons = Make("Buttons", shop);
		buttons.AddComponent<ButtonStarFarther>();
		Add<ButtonStar>(buttons, "GoOn").func = ButtonStar.assignbutton.MyGoOn;
		loading = Make("Loading");
		loading.AddComponent<LoadMysonse>();
	}

	GameObject[] Pieces(int difficulty)
	{
		// The names run from Piece{difficulty}_0 to _6, for example Piece1_3.
		GameObject[] pieces = new GameObject[7];
		for (int i = 0; i < pieces.Length; i++)
			pieces[i] = Piece("Piece" + difficulty + "_" + i, difficulty, true);
		return pieces;
	}

	/// <summary>
	/// A track piece: coins down the middle lane, a burger on the left, an obstacle on the right
	/// and a power-up spawner, each child holding its offset from the piece.
	/// </summary>
	static GameObject Piece(string name, int difficulty, bool things)
	{
		// The piece is made directly instead of through Make, so it stays active, but it is marked
		// as a prefab.
		GameObject piece = Engine.Prefab(new GameObject(name));
		Bending bending = piece.AddComponent<Bending>();
		bending.peak = 1f;
		bending.cycle = CYCLE;
		bending.difficulty = difficulty;
		if (!things)
			return piece;
		for (int i = 0; i < 4; i++)
		{
			GameObject coin = Make("Coin" + i, piece, "Gold");
			coin.AddComponent<BeningChild>();
			// The four coins go down the middle at z 8, 10, 12 and 14. Below them, the burger sits
			// at x −1.5, z 14, the obstacle at x 1.5, z 20 and the spawner at z 26, all within
			// CYCLE.
			coin.transform.localPosition = new Vector3(0f, 0f, 8f + 2f * i);
			coin.AddComponent<Magnet>();
			Box(coin, true, Vector3.one);
			Add<Gold>(coin, "Look");
		}
		GameObject food = Make("Hamburg", piece, "Hamburg");
		food.AddComponent<BeningChild>();
		food.transform.localPosition = new Vector3(-1.5f, 0f, 14f);
		Box(food, true, Vector3.one);
		Add<Food>(food, "Look");
		GameObject obstacle = Make("Obstacle", piece, "death");
		obstacle.AddComponent<BeningChild>();
		obstacle.transform.localPosition = new Vector3(1.5f, 0f, 20f);
		Fly fly = obstacle.AddComponent<Fly>();
		// The obstacle is tagged "death" and holds a Fly with deductenergy 20; its box is a
		// trigger like the others.
		fly.deductenergy = 20;
		Box(obstacle, true, Vector3.one);
		GameObject spawner = Make("Spawner", piece);
		spawner.AddComponent<BeningChild>();
		spawner.transform.localPosition = new Vector3(0f, 0f, 26f);
		BufferChoose choose = spawner.AddComponent<BufferChoose>();
		// The five equal weights of 20 add up exactly to Divisor 100.
		choose.BuufProbability = new int[] { 20, 20, 20, 20, 20 };
		choose.Divisor = 100;
		return piece;
	}

	/// <summary>A role model prefab: Animator playing "Run", AnimatorScript, RoleOffset and its magnet.</summary>
	static GameObject Role(string name)
	{
		GameObject role = Engine.Prefab(new GameObject(name));
		role.tag = "figureFbx";
		// Playing "Run" at once makes the Animator's current state "Run" from the start, which
		// AnimatorScript.GetIsRun reports.
		role.AddComponent<Animator>().Play("Run");
		role.AddComponent<AnimatorScript>();
		GameObject magnet = Make("Magnet", role, "citie");
		// The magnet trigger reaches 2 to each side and up and down, and 6 ahead and behind.
		Box(magnet, true, new Vector3(4f, 4f, 12f));
		role.AddComponent<RoleOffset>().magnet = magnet;
		return role;
	}

	/// <summary>The pooled power-ups tagged "Buuf", by the names BufferChoose looks for.</summary>
	GameObject Pool()
	{
		GameObject pool = Make("Buffers");
		// The names and tags arrays pair up by index and must stay the same length. For example,
		// holder BufferMagnet gets items suctionGold0 to suctionGold2.
		string[] names = { "BufferBagB", "BufferBagJ", "BufferMagnet", "BufferFly", "BufferTowScore" };
		string[] tags = { "BagB", "BagJ", "suctionGold", "hudie", "TowScore" };
		for (int i = 0; i < names.Length; i++)
		{
			GameObject holder = Make(names[i], pool, "Buuf");
			// A holder's items start at its local origin, 50 below the track, far out of reach of
			// the runner's box.
			holder.transform.position = new Vector3(0f, -50f, 0f);
			BufferNumber number = holder.AddComponent<BufferNumber>();
			number.childisbuuf = new GameObject[3];
			for (int j = 0; j < 3; j++)
			{
				GameObject item = Make(tags[i] + j, holder, tags[i]);
				item.AddComponent<BeningChild>();
				BufferMagnetic magnetic = item.AddComponent<BufferMagnetic>();
				magnetic.fatherobj = holder;
				magnetic.childobj = new GameObject[0];
				Box(item, true, Vector3.one);
				Add<FlyBuffer>(item, "Look");
				number.childisbuuf[j] = item;
			}
		}
		return pool;
	}
}
