/*
 * Drives the runner character: OnGUI turns mouse or touch swipes into lane changes, jumps and
 * slides, and writes them into moveDirection, which Update applies through the CharacterController
 * together with gravity or the flight climb. Energy drains over time, food raises it, and
 * obstacles lower it or end the run. The current energy sets the model's scale, the super state
 * and the two-part energy bar. Trigger callbacks handle coins, buffs and obstacles, and the
 * per-source score totals are exposed through getters. Awake must seed the PlayerPrefs keys and
 * spawn the model before Start reads both.
 */
using UnityEngine;

/// <summary>
/// 角色控制
/// </summary>
public class RoleSports : MonoBehaviour
{
	#region 私有变量   //////////////////////////////////////////////////////////
	
	/// <summary>
	/// Ratio below which a bar blinks; OnShapeshifting copies it into proportion and compares it
	/// with normal and super bar fill.
	/// </summary>
	private const float QUARTER = 0.25f;						//四分之一（血量低于此比例时血槽闪烁）
    private const float HALF = 0.5f;							//一半
    /// <summary>
    /// Alpha that the fade-in phase of OnBlink starts from; five steps of 0.18 bring it back to
    /// 1.0.
    /// </summary>
    private const float oneOverTen = 0.1f;						//十分之一（血槽闪烁时的最低透明度）
    private const int MIN_ZERO = 0;								//零
    /// <summary>
    /// Lane centres sit at DISTANCE_RUNWAY * runwayID, so runwayID -1, 0 and 1 give x = -1.5, 0 and
    /// 1.5.
    /// </summary>
    private const float DISTANCE_RUNWAY = 1.5f;					//跑道之间的距离
    /// <summary>
    /// ChunGe clamps runwayID into -1..1 with this value before revival.
    /// </summary>
    private const byte RUNWAY_ID = 1;							//最外侧跑道ID
	/// <summary>
	/// On revival moveDirection becomes (0, -2, 0), so the character starts by dropping.
	/// </summary>
	private const byte SPEED_RESURRCTION = 2;					//重生后的下落速度			
	/// <summary>
	/// A drag must move more than 45 GUI pixels from the press point before it counts as a swipe.
	/// </summary>
	private const byte MOUSE_DISTANCE = 45;						//鼠标移动距离的值
	/// <summary>
	/// Taken off moveDirection.y on a downward swipe, which pushes the character toward the ground
	/// faster.
	/// </summary>
	private const byte WHEREABOUTS = 6;							//下滑时向下的速度

	/// <summary>
	/// score = round(runDistance * 3); for example 100.2 m gives 300.6, shown as 301.
	/// </summary>
	private float scoreFX = 3f;									//得分的倍率，跑1米得3分
	
	//----------------音乐------------------
	public AudioClip musicGlod;									//得到黄金
	public AudioClip musicFood;									//得到奖励
	public AudioClip musicEathFood;								//吃食物
	public AudioClip musicCrash;								//碰撞
	public AudioClip musicDeath;								//死亡
	public AudioClip musicSuperMan;								//超变状态下的食物加血
	public AudioClip musicSuperManCrash;						//超变状态下的碰撞
	public AudioClip musicJump;									//跳跃
	private AudioSource munsic_glood;							//得到黄金
	private AudioSource munsic_food;							//得到奖励
	private AudioSource music_EathFood;							//吃食物							
	private AudioSource munsic_Crash;							//碰撞
	private AudioSource music_Death;							//死亡
	private AudioSource music_SuperMan;							//超变状态下的食物加血
	private AudioSource music_SuperMan_Crash;					//超变状态下的碰撞
	private AudioSource music_Jump;								//跳跃
	//--------------------------------------

    public Camera mian_camer;				//相机对象
    /// <summary>
    /// Fetched from mian_camer in Start and used to shake the camera on a survivable hit.
    /// </summary>
    private CameraFollow camera_follow;		//相机跟随脚本

	//-------得分------

	private int score;											//得到的分数
	/// <summary>
	/// FlyScore, GlodScore and the other bonus totals only grow here and are read through the
	/// getters near the end of the class.
	/// </summary>
	private int FlyScore;										//飞行得到的分数
	private int GlodScore;										//吃金币得到的分数
	private int suctionGoldScore;								//自动吸金得到的分数
	private int BagBScore;										//BagB得到的分数
	private int BagJScore;										//BagJ得到的分数
	private int hamburgScore;									//汉堡得到的分数
	private int frenchfriesScore;								//薯条得到的分数
	private int pizzaScore;										//披萨得到的分数
	private int twoScore;										//2倍积分得到的分数
	/// <summary>
	/// Grows by 50 per double-score pickup and by speed*deltaTime*scoreFX while the buff runs;
	/// twoScore is its rounded value.
	/// </summary>
	private float twoScorefloat;								//2倍积分的最终得分产生，用默认积分计算
	/// <summary>
	/// Seconds of double score left; Update counts it down only while it is above zero.
	/// </summary>
	private float twoScoreTiam;									//2倍积分buff时间判断
	/// <summary>
	/// Indexed by the PlayerPrefs "twoScore" level, which must stay inside the array.
	/// </summary>
	public float[] twoScoreLevel;								//2倍积分buff的的时间
	/// <summary>
	/// Set by ChunGe and cleared in Update once the animator reports running or death, at which
	/// point energy and controls are restored.
	/// </summary>
	private bool IsChunGe;										//是否处于复活状态

	//--------------

    public float runDistance;		//跑的距离
	/// <summary>
	/// Recomputed on each running frame as runSpeedStart * (1 + runDistance / 1000); with a start
	/// value of 4.5, 200 m gives 5.4.
	/// </summary>
	public float runSpeeed = 4.5f;	//速度
    /// <summary>
    /// Captured in Start; both the speed ramp and MyGoOn start from it.
    /// </summary>
    private float runSpeedStart;	//记录 速度
	/// <summary>
	/// Counts stopped frames before the death animation starts while distance is non-zero; reset on
	/// the next running frame.
	/// </summary>
	private int isdeath;
	private int runwayID;		//跑道第几条，中间0 左边是 -1 右边是1 （因为玩家方向朝前）起始都是中间
	private int oldRunwayID;	//记录上次的跑道
	/// <summary>
	/// Set while oldRunwayID differs from runwayID, cleared once they match.
	/// </summary>
	private bool isrunway;  //判断oldrunwayid是否刷新

    /// <summary>
    /// Set by a sideways swipe; Update clears it once timerelting reaches zero.
    /// </summary>
    public bool runwayBool;		//判断是否正在换跑道
	/// <summary>
	/// Centre of the lane being left; BackRunway makes it the target again.
	/// </summary>
	private Vector3 originalCoordinate;		//原始坐标
	/// <summary>
	/// Target lane centre; only its x is used.
	/// </summary>
	private Vector3 afterCoordinates;		//换道后坐标
    private CharacterController character;	//角色控制器
	public float gravity = 9.8f; //重力
	private Vector3 moveDirection = Vector3.zero;	//方向
	public bool runBool = true;		//判断是否可以操作，撞到墙的时候为false
    private Vector2 origin;						//开始坐标
    private Vector2 formalCoordinates;			//鼠标结束坐标
    private Vector2 temporary;					//能延长的坐标
    private Vector2 distance;					//开始坐标和临时坐标的距离
    /// <summary>
    /// Lets one swipe register per press: MouseDown sets it and the first drag past MOUSE_DISTANCE
    /// clears it.
    /// </summary>
    private bool limitBool = true;
	/// <summary>
	/// Drain factor: 0 during flight and set back to 2 when flight ends.
	/// </summary>
	private int reduceSpeed = 2;				//减血速度
	public float jump_Sleep = 4.4f;				//跳跃力量
	/// <summary>
	/// False while flying; Update then steers y toward flyHighly instead of applying gravity.
	/// </summary>
	private bool isgravity = true;				//是否受重力（飞行时为false）
	/// <summary>
	/// Width in energy points of the super bar segment; it is the divisor of superRatio and
	/// bonusScale.
	/// </summary>
	public int energy2full = 1;					//超级状态血量上限的附加值
	public UITexture[] shapeshifting = new UITexture[2];		//0：正常血槽  1：超级血槽
	public UITexture[] shapeshifting2 = new UITexture[2];		//0：正常血槽短期血槽  1：超级血槽短期血槽
	/// <summary>
	/// Only indices 0 and 1 are filled, in Start; SetTextureAlpha rebuilds the bar colour from
	/// these RGB values and the current alpha.
	/// </summary>
	private Color[] texturecolor = new Color[5];				//血槽的原始颜色
	private Color[] texturecolor2 = new Color[5];				//一样
	public float textureAllpha = 1f;							//血槽纹理的阿尔法值
	/// <summary>
	/// Used in Start to size the super bar's parent: energy2full / (0.25 * energyFull); for example
	/// 25 / (0.25 * 100) = 1.
	/// </summary>
	private float superShare = 0.25f;							//四分之一就是超变状态值
	private int firstNfailures;	//死亡次数
	public ParticleSystem pearticles;			//变身粒子系统
	public ParticleSystem eatgold;				//吃金币粒子系统
	public ParticleSystem eatbuff;				//吃buff粒子系统
	public UILabel seeGold;						//金币显示UI
	public UILabel seeScore;					//得分显示ui
	public UILabel SeeFull;						//满血道具数量显示ui
	public GameObject[] RoleNumber;				//角色预设体数组
	//---------------超级曼-----------------
	public ParticleSystem SupermanSystem;		//超级曼光晕粒子系统
	/// <summary>
	/// Nothing in this class reads or writes it.
	/// </summary>
	private bool isSupermanSystem;				//是否放出来了
	private bool isfat;							//是否超级状态
	public int[] difficultyArray;				//记录难度达到属性相关联的距离（血量掉率相关）
	public Vector2[] MinMax;
	private int myFlyint;				//没用的
	/// <summary>
	/// Outside the super state the model scale is minfat + max_min * (currentEnergy / energyFull).
	/// </summary>
	private Vector3 maxfat;				//血槽满的时候最大胖的值	(最大)	
	/// <summary>
	/// At zero energy the scale is (0.4, 1.2, 0.4); at half energy it is (1.0, 1.1, 1.0).
	/// </summary>
	private Vector3 minfat;				//血槽最小时人物的值（最小）
	private Vector3 max_min;			//最大 - 最小
	/// <summary>
	/// Fixed model scale used for the whole super state instead of the energy-based scale.
	/// </summary>
	private Vector3 SuperMan;			//超级状态时的 人 大小
	private AnimatorScript animatorMy;	//角色动画脚本
    /// <summary>
    /// Damage reduction per "Force" level; GetimmuneInt returns 0 when the level is past the array.
    /// </summary>
    public int[] immune;				//难度分类的抵抗（按力量等级取值）
    private int hamburg;				//吃汉堡的次数
    private int bagelsmm;				//吃虾破的次数
    private int pizza;					//	吃披萨的次数
    private int frenchfries;			//	吃薯条的次数
    private int gold;					//吃金币的次数
    /// <summary>
    /// Read once in Start from BufferFlyGold; OnTriggerEnter compares it with the flight distance
    /// still left.
    /// </summary>
    private float round;				//飞行金币的范围
    private int GoldLevel;				//吸金的等级
	public float[] suctionGoldLevel;				//吸金的等级时间
    private bool isgaotiao;				//是否被箱子弹起
    private int BagBNumber;				//吃到BagB的次数
    private int BagJNumber;				//吃到BagJ的次数
    private int flyHighlyLevel;			//飞行高度等级
	public float flyHighly = 5.5f;		//飞行高度（应该达到的高度）
	private int flyHighlySpeed = 2;		//达到飞行高度的倍率
	public float[] flyLevel;			//各等级的飞行距离
    private float flyDistance;			//剩余飞行距离
    private bool totheleft;				//判断人物转的身体转向
    private bool totheright;			//	判断人物转的身体转向
	private bool leftorrigh;			//	判断人物转的身体转向

    /// <summary>
    /// Time one full lane change takes; the lateral speed and every remaining-time formula derive
    /// from it.
    /// </summary>
    public float timerelt = 0.3f;		//将角色跑道切换的时间
    /// <summary>
    /// Lateral speed for lane changes, DISTANCE_RUNWAY / timerelt; the defaults give 1.5 / 0.3 = 5
    /// units per second.
    /// </summary>
    private float laneSwitchSpeed;			//（跑道速度）倍率，达到移动切换跑道
	/// <summary>
	/// Seconds left in the current lane move; 0 means no move is in progress.
	/// </summary>
	private float timerelting;			//换道剩余的时间
    /// <summary>
    /// OnApplicationPause ignores its first call by counting here.
    /// </summary>
    private float numberPause;			//防止玩家暂停的时候，跳转另一个场景的时候会调用ONapplicationpause ，是游戏暂停停止
    /// <summary>
    /// Integer energy shown and tested for death; GetCurrentEnergy derives it from currentEnergy.
    /// </summary>
    private int seeCurrentEnergy;		//显示的血量
	private float currentEnergy;		//当前的血量
	private int levelupBonus;					//等级附加的血量
    /// <summary>
    /// levelupBonus / energy2full; the extra-energy bars are drawn with width 1 + bonusScale.
    /// </summary>
    private float bonusScale;					//添加的倍率值（参考值1+的值）
    private bool isRunning;					//是否暂停游戏，为true时不暂停
    /// <summary>
    /// False during flight and after a fatal hit, so death, wall and box triggers are ignored.
    /// </summary>
    private bool isCollision = true;	//判断碰撞体游戏控制（用于撞死人的时候暂停所有碰撞）
    public int energyFull;				//最大的血量
	public int Hamburg_energy;			//汉堡增加的血量
	public int Pizza_energy;			//披萨增加的血量
	public int Frenchfries_energy;		//薯条增加的血量
    public UILabel seeCurrentEnergylabel;	//血量显示ui
    private float superSpeeed = 3f;		//超级变身的附加速度
    private bool OnesGo;				//是否第一次开始跑
    //-------死亡游戏暂停再继续--------
    private bool isforbidden = true;	//为false时不响应应用暂停
    private GameObject temporaryObj;	//角色模型对象

    //-------暂停--------
    public bool IsPause;				//是否已暂停
    public GameObject PauseButton;		//暂停按钮
    private GameObject Reverse;
    public GameObject ReverseT;			//倒计时对象

    //////////////////////////////拖尾//////////////////////////////
    private float proportion = QUARTER;
    /// <summary>
    /// Blink direction: true fades the bar in, false fades it out.
    /// </summary>
    private bool suofangx;
    /// <summary>
    /// Step count within the current blink phase; a phase lasts five calls.
    /// </summary>
    private float suofangxnamaber = 0f;

    //////////自动吸金
    public GameObject suctionGoldGarPant;                   //自动吸金的进度条面板
    /// <summary>
    /// Fill goes from 0 to 1 as the magnet time runs out.
    /// </summary>
    public UITexture suctionGoldGar;                        //自动吸金的进度
    public GameObject flyGarPant;                           //飞行的进度条面板
    public UITexture flyGar;                                //飞行的进度
    public GameObject twoScorePant;                         //2倍积分的进度条面板
    public UITexture twoScoreGar;                           //2倍积分进度
    /// <summary>
    /// Parent table of the buff bars; repositionNow is set each time a bar is shown or hidden.
    /// </summary>
    private UITable tableZ;                                 //buff进度条的排列表格
    private float suctionGoldTime;                          //吸金的倒计时
    private bool isSuctionGold;                             //是否自动吸金
    public GameObject suctionGoldObj;                       //自动吸金的磁铁

	public int[] starEnergy;						//开局血量
	public int[] levelupEnergy;						//等级附加的血量
	
	public GameObject[] linshiEnergy;				//附加血量的血条
	
	public GameObject goldPool;						//飞行金币池对象
	/// <summary>
	/// Starting energy last read from starEnergy; when the stored level changes, Update resets
	/// energy to the new value.
	/// </summary>
	private int setcurrentEnergy;					//零时判断当前预设值
	
    /// <summary>
    /// Multiplier on the energy drain.
    /// </summary>
    public float EnergySpeed;						//能量消耗的速度
	
    /// <summary>
    /// Keeps IsFly true after flight distance runs out until the character touches ground.
    /// </summary>
    private bool isDown;							//飞行结束后是否还在下落
    /// <summary>
    /// Object tagged RoleFbx; Update calls RoleSee.RoleSportsUpdate on it before anything else.
    /// </summary>
    private GameObject see;

	#endregion

	/// <summary>
	/// Resets all score totals, then writes defaults only for PlayerPrefs keys that are missing, so
	/// stored values survive. Start later overwrites the energy values set here.
	/// </summary>
	private void Awake()
	{
		OnesGo = true;
		minfat = new Vector3(0.4f, 1.2f, 0.4f);
		maxfat = new Vector3(1.6f, 1f, 1.6f);
		max_min = maxfat - minfat;
		SuperMan = new Vector3(2f, 1f, 2f);
		score = 0;
		FlyScore = 0;
		GlodScore = 0;
		suctionGoldScore = 0;
		BagBScore = 0;
		BagJScore = 0;
		hamburgScore = 0;
		frenchfriesScore = 0;
		pizzaScore = 0;
		twoScore = 0;
		twoScorefloat = 0f;
		twoScoreTiam = 0f;
		currentEnergy = energyFull;
		seeCurrentEnergy = energyFull;

		//初始化存档
		if (!PlayerPrefs.HasKey("History"))
			PlayerPrefs.SetInt("History", 0);
		if (!PlayerPrefs.HasKey("Role"))
			PlayerPrefs.SetInt("Role", 0);
		if (!PlayerPrefs.HasKey("RoleTrue"))
			PlayerPrefs.SetInt("RoleTrue", 1);
		if (!PlayerPrefs.HasKey("RoleGirl"))
			PlayerPrefs.SetInt("RoleGirl", 0);
		if (!PlayerPrefs.HasKey("RoleMan"))
			PlayerPrefs.SetInt("RoleMan", 0);
		if (!PlayerPrefs.HasKey("RoleOldMan"))
			PlayerPrefs.SetInt("RoleOldMan", 1);
		if (!PlayerPrefs.HasKey("Force"))
			PlayerPrefs.SetInt("Force", 0);
		if (!PlayerPrefs.HasKey("FlightRating"))
			PlayerPrefs.SetInt("FlightRating", 0);
		if (!PlayerPrefs.HasKey("GoldLevel"))
			PlayerPrefs.SetInt("GoldLevel", 0);
		if (!PlayerPrefs.HasKey("starEnergy"))
			PlayerPrefs.SetInt("starEnergy", 0);
		if (!PlayerPrefs.HasKey("levelupEnergy"))
			PlayerPrefs.SetInt("levelupEnergy", 0);
		if (!PlayerPrefs.HasKey("twoScore"))
			PlayerPrefs.SetInt("twoScore", 0);
		if (!PlayerPrefs.HasKey("VolumeFloat"))
			PlayerPrefs.SetFloat("VolumeFloat", 1f);
		if (!PlayerPrefs.HasKey("Noshop"))
			PlayerPrefs.SetInt("Noshop", 0);
		if (!PlayerPrefs.HasKey("Jewel"))
			PlayerPrefs.SetInt("Jewel", 0);
		if (!PlayerPrefs.HasKey("Playerglod"))
			PlayerPrefs.SetInt("Playerglod", 0);
		if (!PlayerPrefs.HasKey("ShangPinA"))
			PlayerPrefs.SetInt("ShangPinA", 0);
		if (!PlayerPrefs.HasKey("ShangPingB"))
			PlayerPrefs.SetInt("ShangPingB", 0);
		if (!PlayerPrefs.HasKey("FullBlood"))
			PlayerPrefs.SetInt("FullBlood", 0);
		if (!PlayerPrefs.HasKey("BagB"))
			PlayerPrefs.SetInt("BagB", 0);
		if (!PlayerPrefs.HasKey("BagJ"))
			PlayerPrefs.SetInt("BagJ", 0);
		if (!PlayerPrefs.HasKey("JiaoSeA"))
			PlayerPrefs.SetInt("JiaoSeA", 0);
		if (!PlayerPrefs.HasKey("JiaoSeB"))
			PlayerPrefs.SetInt("JiaoSeB", 0);

		// Must run after the defaults above, because it indexes RoleNumber with "RoleTrue", which
		// defaults to 1.
		SetRoleNumber();
	}

	/// <summary>
	/// Creates one AudioSource per clip, caches components, loads the starting energy and hides the
	/// buff bars. Unless the previous scene set "Noshop", it pauses and opens the shop additively.
	/// </summary>
	private void Start()
	{
		munsic_glood = CreateAudio(musicGlod);
		munsic_food = CreateAudio(musicFood);
		music_EathFood = CreateAudio(musicEathFood);
		munsic_Crash = CreateAudio(musicCrash);
		music_Death = CreateAudio(musicDeath);
		music_SuperMan = CreateAudio(musicSuperMan);
		music_SuperMan_Crash = CreateAudio(musicSuperManCrash);
		music_Jump = CreateAudio(musicJump);
		music_Jump.volume = 1f;

		camera_follow = mian_camer.GetComponent<CameraFollow>();
		tableZ = suctionGoldGarPant.transform.parent.GetComponent<UITable>();
		BagBNumber = 0;
		BagJNumber = 0;
		isgaotiao = false;
		isfat = false;
		// With DISTANCE_RUNWAY 1.5 and timerelt 0.3 this gives 5, so a full lane is crossed in
		// exactly timerelt seconds.
		laneSwitchSpeed = DISTANCE_RUNWAY / timerelt;
		proportion = QUARTER;
		texturecolor[0] = shapeshifting[0].color;
		texturecolor[1] = shapeshifting[1].color;
		texturecolor2[0] = shapeshifting2[0].color;
		texturecolor2[1] = shapeshifting2[1].color;
		see = GameObject.FindWithTag("RoleFbx");
		// The stored "starEnergy" level must be a valid index of starEnergy.
		setcurrentEnergy = starEnergy[PlayerPrefs.GetInt("starEnergy")];
		seeCurrentEnergy = setcurrentEnergy;
		currentEnergy = setcurrentEnergy;
		suctionGoldObj.SetActive(false);
		suctionGoldGarPant.SetActive(false);
		flyGarPant.SetActive(false);
		twoScorePant.SetActive(false);
		character = GetComponent<CharacterController>();
		moveDirection += new Vector3(0f, 0f, 0f);
		runSpeedStart = runSpeeed;
		round = goldPool.GetComponent<BufferFlyGold>().GetRound();
		// Draws the bars once so they match the starting energy before the first Update.
		OnShapeshifting();
		SupermanSystem.Stop();
		pearticles.Stop();

		//没有经过商店时先打开商店
		if (PlayerPrefs.GetInt("Noshop") == 0)
		{
			// The run stays stopped until the shop calls MyGoOn. In the other branch the flag is
			// reset to 0, so the next load goes through the shop again.
			GetSuspend();
			Application.LoadLevelAdditive("Shop");
		}
		else
		{
			isRunning = true;
			PauseButton.SetActive(true);
			PlayerPrefs.SetInt("Noshop", 0);
		}
		seeGold.transform.parent.gameObject.SetActive(false);
		seeScore.transform.parent.gameObject.SetActive(false);
		// The setter ignores the assigned value: it finds the figureFbx-tagged model, hooks up
		// animatorMy and hides the magnet.
		GetSettemporaryObj = null;
		animatorMy = temporaryObj.GetComponent<AnimatorScript>();
		animatorMy.SetisRecreationAnimator = true;
		// Widens the super bar in proportion to energy2full versus a quarter of energyFull.
		shapeshifting[1].transform.parent.localScale = new Vector3(energy2full / (superShare * energyFull * 1f), 1f, 1f);
		shapeshifting2[0].transform.localScale = shapeshifting[0].transform.localScale;
		shapeshifting2[1].transform.localScale = shapeshifting[1].transform.localScale;
	}

	/// <summary>
	/// 添加一个不自动播放的音源
	/// </summary>
	private AudioSource CreateAudio(AudioClip clip)
	{
		// Each call adds a separate AudioSource to this object, so clips can overlap.
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.Stop();
		source.clip = clip;
		source.playOnAwake = false;
		return source;
	}

	/// <summary>
	/// 自动吸金倒计时
	/// </summary>
	private void MySuctionGold()
	{
		// Called from Update while the magnet buff is active. It clamps GoldLevel into the array,
		// counts the timer down to zero, and at zero hides the bar, the magnet and the magnet
		// object.
		if (GoldLevel > suctionGoldLevel.Length - 1)
		{
			print("吸金Buff等级 要超出了等级上限" + GoldLevel);
			GoldLevel = suctionGoldLevel.Length - 1;
		}
		if (GoldLevel < 0)
		{
			print("吸金Buff等级 要低于最小值");
			GoldLevel = 0;
		}
		suctionGoldTime -= Time.deltaTime;
		if (suctionGoldTime < 0f)
			suctionGoldTime = 0f;

		if (suctionGoldTime <= 0f)
		{
			suctionGoldGarPant.SetActive(false);
			tableZ.repositionNow = true;
			GetSettemporaryObj.GetComponent<RoleOffset>().magnet.SetActive(false);
			isSuctionGold = false;
			suctionGoldObj.SetActive(false);
		}
		else
		{
			// Fill is the elapsed share; for example, level time 10 with 4 seconds left gives 0.6.
			suctionGoldGar.transform.localScale = new Vector3(1f - suctionGoldTime / suctionGoldLevel[GoldLevel], 1f, 1f);
		}
	}

	public bool Gettotheleft()
	{
		return totheleft;
	}

	public int GetBagBNumber()
	{
		return BagBNumber;
	}

	public int GetBagJNumber()
	{
		return BagJNumber;
	}

	public float Gettimerelt()
	{
		return timerelt;
	}

	public int GetfirstNfailures()
	{
		return firstNfailures;
	}

	public float Gettimerelting()
	{
		return timerelting;
	}

	public bool Getleftorrigh()
	{
		// Derived from the current lateral velocity, not from the leftorrigh field.
		return moveDirection.x > 0f;
	}

	public bool GetrunwayBool()
	{
		return runwayBool;
	}

	public bool Gettotheright()
	{
		return totheright;
	}

	public float GetflyHighly()
	{
		return flyHighly;
	}

	public bool Getisgravity()
	{
		return isgravity;
	}

	public float GetFlyDistance()
	{
		return flyDistance;
	}

	public bool GetisSuctionGold()
	{
		return isSuctionGold;
	}

	public void GoldMagnetic()
	{
		gold++;
	}

	public int GetGold()
	{
		return gold;
	}

	public void GetSuspend()
	{
		// runSpeeed takes the run distance here; MyGoOn later restores runSpeedStart.
		isRunning = false;
		runSpeeed = runDistance;
	}

	public void SetPaused()
	{
		// Freezes time as well as stopping the run; GetNoSuspend undoes both.
		isRunning = false;
		Time.timeScale = 0f;
	}

	public void GetNoSuspend()
	{
		isRunning = true;
		Time.timeScale = 1f;
	}

	/// <summary>
	/// 当前的实际跑步速度
	/// </summary>
	public float GetStillnessSpeed()
	{
		// Super state adds superSpeeed, 3 by default, to the base speed.
		if (isfat)
			return runSpeeed + superSpeeed;
		return runSpeeed;
	}

	/// <summary>
	/// 删除旧的角色模型，生成选择的角色
	/// </summary>
	public void SetRoleNumber()
	{
		// Removes child models tagged figureFbx, then instantiates the RoleNumber prefab chosen by
		// "RoleTrue" at this position and parents it here.
		GameObject roleObj = null;
		for (int i = 0; i < transform.childCount; i++)
		{
			foreach (Transform child in transform)
			{
				if (child.tag == "figureFbx")
				{
					Destroy(child.gameObject);
					break;
				}
			}
		}
		roleObj = Instantiate(RoleNumber[PlayerPrefs.GetInt("RoleTrue")], transform.position, Quaternion.identity) as GameObject;
		roleObj.transform.parent = transform;
		suctionGoldObj.SetActive(false);
	}

	public float GetRunDistance()
	{
		return runDistance;
	}

	/// <summary>
	/// 校正并返回显示的血量
	/// </summary>
	public int GetCurrentEnergy()
	{
		// Clamps currentEnergy to the cap energyFull + levelupBonus + energy2full and derives the
		// displayed integer. With 100, 10 and 25 the cap is 135; 0.4 shows as 1, -3 becomes 0, and
		// 57.6 shows as 58. Values between 0 and 1 display as 1, so death comes only when energy
		// actually reaches zero.
		if (currentEnergy < energyFull && isfat)
			isfat = false;

		levelupBonus = levelupEnergy[PlayerPrefs.GetInt("levelupEnergy")];
		if (currentEnergy > energyFull + levelupBonus + energy2full)
		{
			currentEnergy = energyFull + levelupBonus + energy2full;
			seeCurrentEnergy = energyFull + levelupBonus + energy2full;
		}
		if (currentEnergy < 1f && currentEnergy > 0f)
			seeCurrentEnergy = 1;
		if (currentEnergy < 0f)
		{
			currentEnergy = 0f;
			seeCurrentEnergy = 0;
		}
		if (currentEnergy >= 1f && currentEnergy <= energyFull + levelupBonus + energy2full)
			seeCurrentEnergy = Mathf.RoundToInt(currentEnergy);

		return Mathf.RoundToInt(seeCurrentEnergy);
	}

	/// <summary>
	/// When running and time is not frozen, the frame runs in this order: starvation check, magnet
	/// timer, drain, super state, UI, lane movement, flight, gravity, then distance and score. When
	/// not running, the character only falls and the trailing bar shrinks. The revival check and
	/// energy label run in both cases.
	/// </summary>
	private void Update()
	{
		if (see != null)
			see.GetComponent<RoleSee>().RoleSportsUpdate();

		if (isRunning)
		{
			if (OnesGo)
			{
				OnesGo = false;
				if (!seeGold.transform.parent.gameObject.activeSelf)
				{
					seeGold.transform.parent.gameObject.SetActive(true);
					seeScore.transform.parent.gameObject.SetActive(true);
				}
			}
			levelupBonus = levelupEnergy[PlayerPrefs.GetInt("levelupEnergy")];
			// Notices a starting-energy upgrade bought while the shop is open and restarts energy
			// from it.
			if (setcurrentEnergy != starEnergy[PlayerPrefs.GetInt("starEnergy")])
			{
				setcurrentEnergy = starEnergy[PlayerPrefs.GetInt("starEnergy")];
				seeCurrentEnergy = setcurrentEnergy;
				currentEnergy = setcurrentEnergy;
				OnShapeshifting();
			}
			if (IsFly() && !animatorMy.GetIsFly())
				animatorMy.SetFly = true;

			//安卓返回键暂停
			if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
			{
				// The Android back key opens the pause scene additively and freezes time.
				Application.LoadLevelAdditive("Suspend");
				PauseButton.SetActive(false);
				Time.timeScale = 0f;
				isRunning = false;
			}

			if (Time.timeScale != 0f)
			{
				//饿死
				if (seeCurrentEnergy == 0)
				{
					// Starvation: a displayed energy of 0 stops the run, disables collisions and
					// plays the second death animation.
					firstNfailures++;
					runSpeeed = 0f;
					isRunning = false;
					isCollision = false;
					shapeshifting[0].transform.localScale = new Vector3(0f, 1f, 1f);
					animatorMy.Setdeath2 = true;
					PauseButton.SetActive(false);
					isforbidden = false;
				}
				if (isSuctionGold)
					MySuctionGold();

				//自动掉血
				currentEnergy -= reduceSpeed * (1f + runDistance / 1000f) * Time.deltaTime * EnergySpeed;
				// The drain applied just above is reduceSpeed * (1 + runDistance / 1000) *
				// EnergySpeed per second; at 500 m with factors 2 and 1 that is 3 per second. The
				// clamp follows right after.
				GetCurrentEnergy();

				if (isfat)
				{
					if (!SupermanSystem.isPlaying)
						SupermanSystem.Play();
					if (currentEnergy < energyFull)
						isfat = false;
				}
				else
				{
					if (temporaryObj == null)
						GetSettemporaryObj = null;
					// Grows or shrinks the model with energy; the next block replaces this scale
					// once energy passes energyFull.
					temporaryObj.transform.localScale = minfat + max_min * (currentEnergy / energyFull);
					if (SupermanSystem.isPlaying)
						SupermanSystem.Stop();
					if (currentEnergy > energyFull)
					{
						// Crossing energyFull turns on the super state with its animation,
						// particles, sound and fixed SuperMan scale.
						isfat = true;
						animatorMy.SetLargerBool = true;
						pearticles.Play();
						music_SuperMan.Play();
						temporaryObj.transform.localScale = SuperMan;
					}
				}
				seeGold.text = gold.ToString();
				seeScore.text = score.ToString();
				SeeFull.text = PlayerPrefs.GetInt("FullBlood").ToString();
				OnShapeshifting();

				//换跑道
				if (runwayBool)
				{
					// The sign of the target offset picks the lateral direction. When the
					// remaining time fits inside this frame, the leftover distance is moved
					// exactly, and the timer is recomputed if the character is still off the
					// target x.
					if (afterCoordinates.x - transform.position.x < 0f)
						moveDirection.x = -laneSwitchSpeed;
					if (afterCoordinates.x - transform.position.x > 0f)
						moveDirection.x = laneSwitchSpeed;

					if (timerelting > Time.deltaTime)
					{
						timerelting = timerelting - Time.deltaTime;
					}
					else
					{
						character.Move(new Vector3(moveDirection.x, 0f, 0f) * timerelting);
						timerelting = 0f;
						moveDirection.x = 0f;
						if (afterCoordinates.x != transform.position.x)
							timerelting = timerelt * Mathf.Abs(afterCoordinates.x - transform.position.x) / DISTANCE_RUNWAY;
					}
				}
				// A single Move per frame applies lateral, vertical and forward components
				// together.
				character.Move(moveDirection * Time.deltaTime);
				if (moveDirection.x < 0f && !totheleft)
				{
					totheleft = true;
					totheright = false;
				}
				if (moveDirection.x > 0f && !totheright)
				{
					totheright = true;
					totheleft = false;
				}
				// A finished lane change commits the new lane as oldRunwayID and stops lateral
				// motion.
				if (timerelting == 0f && runwayBool)
				{
					runwayBool = false;
					oldRunwayID = runwayID;
					moveDirection.x = 0f;
				}

				//飞行距离
				if (flyDistance > 0f)
				{
					// Flight is measured in distance, not time, so faster running burns it sooner;
					// the bar fills as it drops.
					flyDistance -= Time.deltaTime * GetStillnessSpeed();
					flyGar.transform.localScale = new Vector3(1f - flyDistance / flyLevel[PlayerPrefs.GetInt("FlightRating")], 1f, 1f);
				}
				if (!runBool && moveDirection.x == 0f)
				{
					// Controls come back after a wall hit only when x sits exactly on a lane
					// centre.
					if (transform.position.x == 0f || transform.position.x == DISTANCE_RUNWAY || transform.position.x == -DISTANCE_RUNWAY)
						runBool = true;
				}

				if (isgravity)
				{
					moveDirection.y -= gravity * Time.deltaTime;
				}
				else
				{
					// Vertical speed is twice the remaining height gap; at y 3.5 with flyHighly
					// 5.5 it is 4 upward, and it shrinks as the gap closes.
					if (moveDirection.y != flyHighly)
						moveDirection.y = (flyHighly - transform.position.y) * flyHighlySpeed;
					else
						moveDirection.y = 0f;

					// End of flight restores gravity, collisions and the normal drain, and hides
					// the flight bar.
					if (flyDistance <= 0f)
					{
						flyGarPant.SetActive(false);
						tableZ.repositionNow = true;
						animatorMy.MyDownFly();
						isgravity = true;
						isCollision = true;
						reduceSpeed = 2;
					}
				}

				//距离和得分
				if (isRunning)
				{
					// Speed ramps with distance and score is recomputed from the total, not added
					// to.
					runDistance += GetStillnessSpeed() * Time.deltaTime;
					runSpeeed = runSpeedStart * (1f + runDistance / 1000f);
					score = Mathf.RoundToInt(runDistance * scoreFX);
					// While the buff lasts, the double score grows at the same rate as the base
					// score.
					if (twoScoreTiam > 0f)
					{
						twoScorefloat += GetStillnessSpeed() * Time.deltaTime * scoreFX;
						twoScore = Mathf.RoundToInt(twoScorefloat);
						twoScoreGar.transform.localScale = new Vector3(1f - twoScoreTiam / twoScoreLevel[PlayerPrefs.GetInt("twoScore")], 1f, 1f);
						twoScoreTiam -= Time.deltaTime;
					}
					else if (twoScorePant.activeSelf)
					{
						twoScorePant.SetActive(false);
						tableZ.repositionNow = true;
					}
				}
			}
			if (isdeath != 0)
				isdeath = 0;
		}
		else
		{
			// While stopped the character only falls until grounded; x and z motion are zeroed
			// first.
			if (!IsGround())
			{
				moveDirection.y -= gravity * Time.deltaTime;
				moveDirection.x = 0f;
				moveDirection.z = 0f;
				character.Move(moveDirection * Time.deltaTime);
			}
			if (!animatorMy.GetDeath() && runDistance != 0f)
				isdeath++;
			DeathWhite();
		}

		//复活
		if (IsChunGe)
		{
			// Revival waits for the animator to report running or death, then refills energy to
			// the cap and restores controls and time.
			if (animatorMy.GetIsRun() || animatorMy.GetDeath())
			{
				IsChunGe = false;
				isCollision = true;
				currentEnergy = energyFull + levelupBonus + energy2full;
				seeCurrentEnergy = energyFull + levelupBonus + energy2full;
				runBool = true;
				Time.timeScale = 1f;
				moveDirection = new Vector3(0f, -SPEED_RESURRCTION, 0f);
				PauseButton.SetActive(true);
				isRunning = true;
				isforbidden = true;
			}
		}
		seeCurrentEnergylabel.text = seeCurrentEnergy.ToString();
		// A box bounce ends on the first grounded frame.
		if (isgaotiao && character.isGrounded)
			isgaotiao = false;
	}

	/// <summary>
	/// 滑动操作：左右换道，上跳，下滑；双击使用满血道具
	/// </summary>
	private void OnGUI()
	{
		// Runs only while time moves and speed is non-zero, so death and pause block input. A
		// press records the origin; the drag that first passes 45 pixels becomes the end point.
		// The axis with the larger change then picks one action, and resetting origin to the end
		// point keeps it from firing twice.
		Event currentEvent = Event.current;
		if (Time.timeScale != 0f && runSpeeed != 0f)
		{
			if (Event.current.type == EventType.MouseDown)
			{
				origin = Event.current.mousePosition;
				formalCoordinates = origin;
				limitBool = true;
				// A double click uses one stored full-energy item, filling to the cap, but only
				// after the first metre, below full energy and outside flight.
				if (currentEvent.clickCount == 2 && runDistance > 1f && seeCurrentEnergy < energyFull && flyDistance <= 0f)
				{
					int fullBlood = PlayerPrefs.GetInt("FullBlood");
					if (fullBlood > 0)
					{
						currentEnergy = energyFull + levelupBonus + energy2full;
						seeCurrentEnergy = energyFull + levelupBonus + energy2full;
						PlayerPrefs.SetInt("FullBlood", fullBlood - 1);
					}
				}
			}
			if (Event.current.type == EventType.MouseDrag && limitBool)
			{
				temporary = Event.current.mousePosition;
				distance = temporary - origin;
				if (Mathf.Sqrt(distance.x * distance.x + distance.y * distance.y) > MOUSE_DISTANCE)
				{
					formalCoordinates = temporary;
					limitBool = false;
				}
			}

			float moveX = Mathf.Abs(origin.x - formalCoordinates.x);
			float moveY = Mathf.Abs(origin.y - formalCoordinates.y);
			// GUI y grows downward, so the end point being left or right of origin with a larger x
			// change means a sideways swipe.
			if (origin.x < formalCoordinates.x && moveX > moveY && runBool)
			{
				//向右
				StartSwitchRunway();
				// The lane index is not limited here; walls and Boundary hits send the character
				// back through BackRunway.
				runwayID++;
				afterCoordinates = new Vector3(DISTANCE_RUNWAY * runwayID, 0f, 0f);
				animatorMy.SetSwitchRunwayAnimator = true;
				totheleft = false;
				totheright = true;
				runwayBool = true;
				origin = formalCoordinates;
			}
			else if (origin.x > formalCoordinates.x && moveX > moveY && runBool)
			{
				//向左
				StartSwitchRunway();
				runwayID--;
				afterCoordinates = new Vector3(DISTANCE_RUNWAY * runwayID, 0f, 0f);
				animatorMy.LeftSetSwitchRunwayAnimator = true;
				totheleft = true;
				totheright = false;
				runwayBool = true;
				origin = formalCoordinates;
			}
			else if (origin.y > formalCoordinates.y && moveX < moveY && runBool && flyDistance <= 0f)
			{
				//跳跃
				if (character.isGrounded)
				{
					// A jump needs ground contact and a running or hurt animation state.
					if (animatorMy.GetIsRun() || animatorMy.GetShoushang())
					{
						animatorMy.SetJumpAnimator = true;
						music_Jump.Play();
						moveDirection.y = jump_Sleep;
					}
				}
				origin = formalCoordinates;
			}
			else if (origin.y < formalCoordinates.y && moveX < moveY && runBool && flyDistance <= 0f)
			{
				//下滑
				moveDirection.y -= WHEREABOUTS;
				// A slide also marks the animator as wallowing, which makes OnTriggerStay ignore
				// Hurdle obstacles.
				animatorMy.SetWallowAnimator = true;
				origin = formalCoordinates;
			}
			else
			{
				origin = formalCoordinates;
			}

			// Keeps isrunway in line with whether a lane change is still pending.
			if (oldRunwayID != runwayID && !isrunway)
				isrunway = true;
			if (oldRunwayID == runwayID)
				isrunway = false;
		}
	}

	/// <summary>
	/// 换道开始前的准备
	/// </summary>
	private void StartSwitchRunway()
	{
		// A grounded character gets a small upward push as the lane change starts.
		if (character.isGrounded)
			moveDirection.y = 1f;
		oldRunwayID = runwayID;
		moveDirection.x = 0f;
		// When a change is already under way, the new one gets the time already spent; with 0.1 s
		// left of 0.3 it gets 0.2 s, enough to cover the distance travelled so far.
		if (timerelting == 0f)
			timerelting = timerelt;
		else
			timerelting = timerelt - timerelting;
		// The starting lane is remembered so BackRunway can return to it.
		originalCoordinate = new Vector3(DISTANCE_RUNWAY * runwayID, 0f, 0f);
	}

	public bool GetIsGaoTiao()
	{
		return isgaotiao;
	}

	public bool IsGround()
	{
		return character.isGrounded;
	}

	/// <summary>
	/// 离开商店后开始游戏
	/// </summary>
	public void MyGoOn()
	{
		// Called when the shop closes: shows the HUD, restores base speed, starts running and
		// destroys the shop object.
		seeGold.transform.parent.gameObject.SetActive(true);
		seeScore.transform.parent.gameObject.SetActive(true);
		runSpeeed = runSpeedStart;
		isRunning = true;
		PauseButton.SetActive(true);
		shapeshifting[0].transform.parent.gameObject.SetActive(true);
		shapeshifting2[1].transform.parent.gameObject.SetActive(true);
		Destroy(GameObject.FindWithTag("Shop"));
	}

	/// <summary>
	/// 是否在飞行（包括飞行结束后落地之前）
	/// </summary>
	public bool IsFly()
	{
		// Flight counts as started once distance is positive and ends only when isDown is cleared
		// on landing.
		if (flyDistance > 0f && !isDown)
			isDown = true;
		if (isDown && IsGround())
			isDown = false;
		if (flyDistance <= 0f && !isDown)
			return false;
		return true;
	}

	/// <summary>
	/// 短期血槽慢慢减少到当前血量
	/// </summary>
	private void DeathWhite()
	{
		// The trailing bar loses 0.005 width per call until it reaches the real bar, then snaps to
		// it.
		if (shapeshifting[0].transform.localScale.x < shapeshifting2[0].transform.localScale.x)
			shapeshifting2[0].transform.localScale -= new Vector3(0.005f, 0f, 0f);
		else
			shapeshifting2[0].transform.localScale = shapeshifting[0].transform.localScale;
	}

	/// <summary>
	/// 刷新血槽显示
	/// </summary>
	private void OnShapeshifting()
	{
		// Up to energyFull only the normal bar shows its fill, blinking below a quarter. Above it,
		// the normal bar is reset to full and opaque, and the super bar shows the excess.
		if (seeCurrentEnergy <= energyFull)
		{
			DeathWhite();
			float normalRatio = seeCurrentEnergy * 1f / energyFull;
			if (normalRatio < proportion)
			{
				OnBlink(0);
			}
			else if (shapeshifting[0].color.a != 1f || shapeshifting[0].transform.localScale.x != 1f)
			{
				suofangxnamaber = 0f;
				textureAllpha = 1f;
				SetTextureAlpha(0);
				shapeshifting[0].transform.localScale = Vector3.one;
			}
			shapeshifting[0].transform.localScale = new Vector3(normalRatio, 1f, 1f);
			shapeshifting[1].transform.localScale = new Vector3(0f, 1f, 1f);
		}
		else if (shapeshifting2[0].transform.localScale.x != 1f || shapeshifting[0].color.a != 1f)
		{
			suofangxnamaber = 0f;
			textureAllpha = 1f;
			SetTextureAlpha(0);
			shapeshifting[0].transform.localScale = Vector3.one;
			shapeshifting2[0].transform.localScale = Vector3.one;
		}

		// With energy2full 0, bonusScale keeps its previous value.
		if (energy2full == 0)
			print("不能是0");
		else
			bonusScale = levelupBonus / (energy2full * 1f);
		// Both extra-energy bars are drawn at width 1 + bonusScale.
		linshiEnergy[0].transform.localScale = new Vector3(1f + bonusScale, 1f, 1f);
		linshiEnergy[1].transform.localScale = new Vector3(1f + bonusScale, 1f, 1f);

		if (seeCurrentEnergy <= energyFull + levelupBonus + energy2full && seeCurrentEnergy > energyFull)
		{
			// Fill of the super segment; for example energy 110 with energyFull 100 and
			// energy2full 25 gives 0.4.
			float superRatio = (seeCurrentEnergy * 1f - energyFull) / (energy2full * 1f);
			if (superRatio < proportion)
			{
				OnBlink(1);
			}
			else if (shapeshifting[1].color.a != 1f)
			{
				suofangxnamaber = 0f;
				textureAllpha = 1f;
				SetTextureAlpha(1);
			}
			if (superRatio == 0f)
			{
				print(" 数值填错");
				print(energyFull + "energyFull");
			}
			shapeshifting[1].transform.localScale = new Vector3(superRatio, 1f, 1f);
		}
	}

	/// <summary>
	/// 血槽闪烁
	/// </summary>
	private void OnBlink(int index)
	{
		// Each call moves alpha by 0.18 over a five-call phase and then flips direction. Fade-out
		// goes from 1 down to 0.1 and fade-in from 0.1 back to 1.0.
		if (suofangx)
		{
			if (suofangxnamaber == 0f && textureAllpha != oneOverTen)
			{
				textureAllpha = oneOverTen;
				SetTextureAlpha(index);
			}
			if (suofangxnamaber < 5f)
			{
				suofangxnamaber++;
				textureAllpha += 0.18f;
				SetTextureAlpha(index);
			}
			else
			{
				suofangx = false;
				suofangxnamaber = 0f;
			}
		}
		else
		{
			if (suofangxnamaber == 0f && textureAllpha != 1f)
			{
				textureAllpha = 1f;
				SetTextureAlpha(index);
			}
			if (suofangxnamaber < 5f)
			{
				suofangxnamaber++;
				textureAllpha -= 0.18f;
				SetTextureAlpha(index);
			}
			else
			{
				suofangx = true;
				suofangxnamaber = 0f;
			}
		}
	}

	/// <summary>
	/// 按当前透明度设置血槽颜色
	/// </summary>
	private void SetTextureAlpha(int index)
	{
		// The normal bar and its trailing bar share one alpha, so they blink together.
		shapeshifting[index].color = new Color(texturecolor[index].r, texturecolor[index].g, texturecolor[index].b, textureAllpha);
		shapeshifting2[index].color = new Color(texturecolor2[index].r, texturecolor2[index].g, texturecolor2[index].b, textureAllpha);
	}

	private void OnTriggerStay(Collider other)
	{
		// Hurdle obstacles are checked for as long as they overlap, skipped while sliding or once
		// the obstacle is already flung.
		if (other.tag == "Hurdle" && isRunning && !other.GetComponent<Fly>().SetIsFly && !animatorMy.GetIsWallow())
		{
			OnHitObstacle(other.GetComponent<Fly>(), false);
		}
	}

	/// <summary>
	/// 撞到障碍物：扣血或死亡，超级状态下撞飞障碍物
	/// </summary>
	private void OnHitObstacle(Fly fly, bool isDeath3)
	{
		// Outside the super state a hit costs energy. The survival check uses the raw damage
		// before immunity: damage 30 against 50 energy survives and, with immunity 10, leaves 30,
		// while 30 against 30 is fatal. The isDeath3 flag picks which death animation plays.
		if (seeCurrentEnergy <= energyFull)
		{
			int deductEnergy = fly.Getdeductenergy();
			if (seeCurrentEnergy > deductEnergy)
			{
				deductEnergy -= GetimmuneInt();
				fly.SetSpeedZ = GetStillnessSpeed();
				fly.SetIsFly = true;
				animatorMy.Setshoushang = true;
				currentEnergy = currentEnergy - deductEnergy;
				seeCurrentEnergy = seeCurrentEnergy - deductEnergy;
				camera_follow.Setdoudong();
				munsic_Crash.Play();
			}
			else
			{
				currentEnergy = 0f;
				seeCurrentEnergy = 0;
				firstNfailures++;
				munsic_Crash.Play();
				runSpeeed = 0f;
				isRunning = false;
				isCollision = false;
				shapeshifting[0].transform.localScale = new Vector3(0f, 1f, 1f);
				if (isDeath3)
					animatorMy.Setdeath3 = true;
				else
					animatorMy.Setdeath1 = true;
				PauseButton.SetActive(false);
				isforbidden = false;
			}
		}
		else
		{
			// In the super state the obstacle is flung forward at the current speed and no energy
			// is lost.
			fly.SetSpeedZ = GetStillnessSpeed();
			fly.SetIsFly = true;
			music_SuperMan_Crash.Play();
		}
	}

	/// <summary>
	/// 吸到金币
	/// </summary>
	public void TouchGold(GameObject go)
	{
		// Coins from the flight pool are moved ahead to their far z at flight height while it is
		// within the remaining flight; otherwise they go back to the pool hidden. Other coins are
		// lifted 100 units out of the way. No gold score is added here.
		if (go.transform.parent.name == "BuffFlyGold")
		{
			float farZ = go.GetComponent<MagnetFly>().GetFarZ();
			if (farZ < flyDistance)
			{
				float positionX = go.transform.parent.gameObject.GetComponent<BufferFlyGold>().GetPositionX();
				go.transform.position = new Vector3(positionX, flyHighly, farZ);
				go.GetComponentInChildren<GoldFly>().SetRotate = go.GetComponent<MagnetFly>().GetAngleY();
				go.GetComponentInChildren<GoldFly>().Start();
			}
			else
			{
				go.transform.position = go.transform.parent.position;
				go.SetActive(false);
			}
		}
		else
		{
			go.transform.position += new Vector3(0f, 100f, 0f);
		}
		eatgold.Play();
		gold++;
		munsic_glood.Play();
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Gold")
		{
			// Each touched coin adds 2 to GlodScore and 1 to gold.
			GlodScore += 2;
			if (other.transform.parent.name == "BuffFlyGold")
			{
				// Unlike TouchGold, this compares the pool's round, not the coin's own far z,
				// against the remaining flight.
				if (round < flyDistance)
				{
					float positionX = other.transform.parent.gameObject.GetComponent<BufferFlyGold>().GetPositionX();
					other.transform.position = new Vector3(positionX, flyHighly, other.gameObject.GetComponent<MagnetFly>().GetFarZ());
					other.gameObject.GetComponentInChildren<GoldFly>().SetRotate = other.gameObject.GetComponent<MagnetFly>().GetAngleY();
					other.gameObject.GetComponentInChildren<GoldFly>().Start();
				}
				else
				{
					other.transform.position = other.transform.parent.position;
					other.gameObject.SetActive(false);
				}
			}
			else
			{
				other.gameObject.transform.position += new Vector3(0f, 100f, 0f);
			}
			eatgold.Play();
			gold++;
			munsic_glood.Play();
		}
		else if (other.tag == "hudie")
		{
			//飞行
			FlyScore += 80;
			// Flight pickup: gravity, collisions and drain are switched off, distance comes from
			// the "FlightRating" level, and the coin pool is laid out.
			other.gameObject.GetComponent<BufferMagnetic>().MyReset();
			isgravity = false;
			isCollision = false;
			reduceSpeed = 0;
			flyHighlyLevel = PlayerPrefs.GetInt("FlightRating");
			flyDistance = flyLevel[flyHighlyLevel];
			animatorMy.SetFly = true;
			flyGarPant.SetActive(true);
			tableZ.repositionNow = true;
			goldPool.GetComponent<BufferFlyGold>().PaveGold();
			eatbuff.Play();
			munsic_food.Play();
		}
		else if (other.tag == "TowScore")
		{
			//2倍积分
			twoScorefloat += 50;
			// Pickups reset through BufferMagnetic instead of being moved away.
			other.gameObject.GetComponent<BufferMagnetic>().MyReset();
			twoScorePant.SetActive(true);
			tableZ.repositionNow = true;
			// A new pickup restarts the buff timer at its full level time instead of adding to it.
			twoScoreTiam = twoScoreLevel[PlayerPrefs.GetInt("twoScore")];
			eatbuff.Play();
			munsic_food.Play();
		}
		else if (other.tag == "suctionGold")
		{
			//自动吸金
			suctionGoldScore += 50;
			// Magnet pickup turns on the magnet objects and restarts the timer that MySuctionGold
			// counts down.
			other.gameObject.GetComponent<BufferMagnetic>().MyReset();
			suctionGoldObj.SetActive(true);
			suctionGoldGarPant.SetActive(true);
			tableZ.repositionNow = true;
			GetSettemporaryObj.GetComponent<RoleOffset>().magnet.SetActive(true);
			isSuctionGold = true;
			GoldLevel = PlayerPrefs.GetInt("GoldLevel");
			suctionGoldTime = suctionGoldLevel[GoldLevel];
			eatbuff.Play();
			munsic_food.Play();
		}
		else if (other.tag == "BagB")
		{
			// Bag pickups add to a count and a fixed score only; BagJ is worth 200 against BagB's
			// 100.
			BagBScore += 100;
			other.gameObject.GetComponent<BufferMagnetic>().MyReset();
			BagBNumber++;
			eatbuff.Play();
			munsic_food.Play();
		}
		else if (other.tag == "BagJ")
		{
			BagJScore += 200;
			other.gameObject.GetComponent<BufferMagnetic>().MyReset();
			BagJNumber++;
			eatbuff.Play();
			munsic_food.Play();
		}
		else if (other.tag == "Hamburg")
		{
			// Food raises currentEnergy without clamping; the next GetCurrentEnergy call caps it.
			hamburgScore += Hamburg_energy;
			hamburg++;
			currentEnergy += Hamburg_energy;
			EatFood(other);
		}
		else if (other.tag == "Bagelsmm")
		{
			bagelsmm++;
			// This food uses a fixed 20 energy and adds no score.
			currentEnergy += 20f;
			EatFood(other);
		}
		else if (other.tag == "Pizza")
		{
			pizzaScore += Pizza_energy;
			pizza++;
			currentEnergy += Pizza_energy;
			EatFood(other);
		}
		else if (other.tag == "Frenchfries")
		{
			frenchfriesScore += Frenchfries_energy;
			frenchfries++;
			currentEnergy += Frenchfries_energy;
			EatFood(other);
		}
		else if ((other.tag == "death" || other.tag == "death2") && isCollision && !other.GetComponent<Fly>().SetIsFly)
		{
			// death and death2 obstacles play the first death animation on a fatal hit, death1 the
			// third.
			OnHitObstacle(other.GetComponent<Fly>(), false);
		}
		else if (other.tag == "death1" && isCollision && !other.GetComponent<Fly>().SetIsFly)
		{
			OnHitObstacle(other.GetComponent<Fly>(), true);
		}
		else if (other.tag == "wall" && isCollision)
		{
			// A wall blocks controls until OnTriggerExit or a lane centre is reached, and reverses
			// the current lane change.
			runBool = false;
			BackRunway();
		}
		else if (other.tag == "Box" && isCollision)
		{
			//箱子弹起
			animatorMy.SetJumpAnimator = true;
			music_Jump.Play();
			// A box launches with a fixed upward speed of 8, higher than a normal jump's 4.4.
			moveDirection.y = 8f;
			other.GetComponent<Carton>().MySetAnimator();
			isgaotiao = true;
			munsic_food.Play();
		}
	}

	/// <summary>
	/// 吃到食物
	/// </summary>
	private void EatFood(Collider food)
	{
		// Eaten food is lifted 100 units away instead of destroyed.
		food.gameObject.transform.position += new Vector3(0f, 100f, 0f);
		eatbuff.Play();
		music_EathFood.Play();
		if (isfat)
		{
			pearticles.Play();
			music_SuperMan.Play();
			SupermanSystem.Play();
		}
	}

	/// <summary>
	/// 换道被挡住，退回原来的跑道
	/// </summary>
	private void BackRunway()
	{
		// The target becomes the old lane again, and the time is scaled to the distance left; 0.9
		// units back with defaults takes 0.3 * 0.9 / 1.5 = 0.18 s.
		afterCoordinates = originalCoordinate;
		runwayID = oldRunwayID;
		timerelting = timerelt * Mathf.Abs(afterCoordinates.x - transform.position.x) / DISTANCE_RUNWAY;
		totheleft = !totheleft;
		totheright = !totheright;
	}

	public void DeathMusic()
	{
		music_Death.Play();
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag == "wall")
			runBool = true;
	}

	private void OnControllerColliderHit(ControllerColliderHit hit)
	{
		// Controller contact with a Boundary reverses the lane change.
		if (hit.gameObject.tag == "Boundary")
			BackRunway();
	}

	private void OnApplicationQuit()
	{
	}

	private void OnApplicationPause()
	{
		// Once pausing is allowed, the first call is skipped and later calls open the pause scene
		// if the game is moving. The countdown is reset on each call after the first.
		if (isforbidden)
		{
			if (numberPause < 1f)
			{
				numberPause++;
			}
			else
			{
				if (!IsPause && runSpeeed != 0f && Time.timeScale != 0f)
				{
					Application.LoadLevelAdditive("Suspend");
					IsPause = true;
					PauseButton.SetActive(false);
					if (ReverseT.GetComponent<ReverseTiame>().OnOff)
						ReverseT.GetComponent<ReverseTiame>().OnOff = false;
					Time.timeScale = 0f;
					isRunning = false;
				}
				ReverseT.GetComponent<ReverseTiame>().SetTiam();
			}
		}
	}

	/// <summary>
	/// 按力量等级得到的伤害抵抗
	/// </summary>
	private int GetimmuneInt()
	{
		// A missing "Force" key reads as level 0.
		int force = PlayerPrefs.GetInt("Force", 0);
		if (force < immune.Length)
			return immune[force];
		print(" 这里出错了，没设置难度抗性数组 或难度抗性数组 超过了最高等级");
		return 0;
	}

	/// <summary>
	/// 复活
	/// </summary>
	public void ChunGe()
	{
		// Clamps the lane into -1..1 so revival happens on a valid lane.
		if (runwayID > RUNWAY_ID)
			runwayID = RUNWAY_ID;
		if (runwayID < -RUNWAY_ID)
			runwayID = -RUNWAY_ID;
		animatorMy.SetFuHuo = true;
		IsChunGe = true;
	}

	public int Getscore()
	{
		return score;
	}

	public int GetFlyscore()
	{
		return FlyScore;
	}

	public int GetGlodScore()
	{
		return GlodScore;
	}

	public int GetsuctionGoldScore()
	{
		return suctionGoldScore;
	}

	public int GetBagBScore()
	{
		return BagBScore;
	}

	public int GetBagJScore()
	{
		return BagJScore;
	}

	public int GethamburgScore()
	{
		return hamburgScore;
	}

	public int GetfrenchfriesScore()
	{
		return frenchfriesScore;
	}

	public int GetpizzaScore()
	{
		return pizzaScore;
	}

	public int GettwoScore()
	{
		return twoScore;
	}

	/// <summary>
	/// 角色模型对象，设置时重新查找
	/// </summary>
	public GameObject GetSettemporaryObj
	{
		get
		{
			// The getter looks up the model only when the cached reference is null, as after
			// SetRoleNumber destroys the old one.
			if (temporaryObj == null)
			{
				temporaryObj = GameObject.FindWithTag("figureFbx");
				animatorMy = temporaryObj.GetComponent<AnimatorScript>();
				animatorMy.SetisRecreationAnimator = true;
				temporaryObj.GetComponent<RoleOffset>().magnet.SetActive(false);
			}
			return temporaryObj;
		}
		set
		{
			temporaryObj = GameObject.FindWithTag("figureFbx");
			animatorMy = temporaryObj.GetComponent<AnimatorScript>();
			animatorMy.SetisRecreationAnimator = true;
			temporaryObj.GetComponent<RoleOffset>().magnet.SetActive(false);
		}
	}

	/// <summary>
	/// 根据跑的距离得到难度等级
	/// </summary>
	public int GetDifficultyMy()
	{
		// Returns the first index whose threshold runDistance does not exceed. With thresholds
		// 100, 300, 600 the distances 50, 200 and 700 give 0, 1 and 3, and an empty array gives 1.
		int level = 0;
		if (difficultyArray.Length < 1)
		{
			level++;
			print("请在difficultyArray 里设置难度分类");
		}
		else
		{
			for (level = 0; level < difficultyArray.Length; level++)
			{
				if (level == 0 && runDistance <= difficultyArray[level])
					break;
				// The lower-bound check reads level - 1 only when the upper bound holds, and for
				// level 0 it runs only after the first test has already failed.
				if (runDistance <= difficultyArray[level] && runDistance >= difficultyArray[level - 1])
					break;
				if (runDistance > difficultyArray[difficultyArray.Length - 1])
				{
					level = difficultyArray.Length;
					break;
				}
			}
		}
		return level;
	}
}
