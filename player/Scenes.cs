// The two scenes, built in code in their plainest form: the objects that the scripts look up by name
// or are wired to, with the inspector values of GameManager's comments. Prefabs sit under an inactive holder.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs while Engine.Load holds back waking. Fields can be wired and objects
/// deactivated before any Awake or OnEnable sees them.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Ten names, one child object per name on the platform prefab.
	/// </summary>
	static readonly string[] landmarks = { "sanjiaotang", "dachengdao", "fazhizaixian", "lianjingyuan", "qinglianshuyuan",
		"songjiang", "xiamendaxue", "quzhengfu", "suidao", "xiangshan" };

	/// <summary>
	/// The position is set after parenting, so x, y and z are offsets from the parent when one is
	/// given.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// center is measured from the object, and size is the full extent. For example, a size of 8
	/// reaches 4 to either side in Engine's overlap test.
	/// </summary>
	static GameObject Box(GameObject g, string tag, Vector3 center, Vector3 size)
	{
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		g.tag = tag;
		return g;
	}

	/// <summary>
	/// A screen-space button. The host's click command invokes its listeners when it finds a Button
	/// on the object.
	/// </summary>
	static GameObject OnClick(string name, GameObject parent, Action listener)
	{
		GameObject g = Make(name, parent);
		g.AddComponent<Button>().onClick.AddListener(listener);
		return g;
	}

	/// <summary>A world-space button: a collider whose MyButtonScript invokes the handler by name.</summary>
	static GameObject Clickable(GameObject g, MonoBehaviour script, string method)
	{
		MyButtonScript b = g.AddComponent<MyButtonScript>();
		b.scriptToCall = script;
		b.methodToInvoke = method;
		// An existing box is kept. Calling this twice on one object, as the pause button does,
		// adds a second script but no second collider.
		if (g.GetComponent<BoxCollider>() == null) g.AddComponent<BoxCollider>();
		return g;
	}

	static Text Label(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();
	static TextMesh Mesh(string name, GameObject parent) => Make(name, parent).AddComponent<TextMesh>();

	public static void SelectMenu()
	{
		GameObject menu = Make("SelectMenu");
		SelectMenu select = menu.AddComponent<SelectMenu>();
		// This object starts inactive.
		Make("guoqi", menu).SetActive(false);
		select.mucicOpen = OnClick("Music On", menu, select.onMusicClose);
		select.mucicClose = OnClick("Music Off", menu, select.onMusicOpen);
		OnClick("Rule", menu, select.onShowRule);
		select.RuleLayer = Make("RuleLayer", menu);
		OnClick("Close Rule", select.RuleLayer, select.onHideRule);
		// The close button is made under RuleLayer before the layer is hidden, so it starts
		// inactive along with it.
		select.RuleLayer.SetActive(false);
		OnClick("Exit", menu, select.onCloseGame);
		// Gate1 to Gate10 get ids 1 to 10, each with a collider. These are the names the click
		// command finds.
		for (int i = 1; i <= 10; i++)
		{
			Gate gate = Make("Gate" + i, menu).AddComponent<Gate>();
			gate.mMenu = select;
			gate.gateId = i;
			gate.gameObject.AddComponent<BoxCollider>();
		}
		// Play and MainMenuScreen are separate roots. Play's script calls PlayButtonClicked on the
		// MainMenuScreen component.
		Clickable(Make("Play"), Make("MainMenuScreen").AddComponent<MainMenuScreen>(), "PlayButtonClicked");
		Make("AndroidScript").AddComponent<AndroidScript>();
	}

	public static void Game()
	{
		GameObject prefabs = Make("Prefabs");
		// The holder is inactive, so prefabs under it never wake, never update and never enter the
		// trigger test. Engine.Copy gives each copy a null parent, so copies can run.
		prefabs.SetActive(false);

		GameManager manager = Make("GameManager").AddComponent<GameManager>();
		// Three lanes, 10 units apart.
		manager.lanePositions = new float[] { -10, 0, 10 };
		manager.numberOfUpperCoins = 30;
		GameObject sound = Make("SoundFxManager");
		SoundFxManager sfx = sound.AddComponent<SoundFxManager>();
		sfx.gameMusic = sound.AddComponent<AudioSource>();
		sfx.coinCollectSound = sound.AddComponent<AudioSource>();
		sfx.jumpSound = sound.AddComponent<AudioSource>();

		// The player stands at z 2 and carries the CharacterController. The player and its direct
		// children therefore count as the player's side in Engine's trigger test.
		GameObject player = Make("Player", null, 0, 0, 2);
		player.tag = "Player";
		PlayerScript runner = player.AddComponent<PlayerScript>();
		runner.controller = player.AddComponent<CharacterController>();
		// A 2 by 4 by 2 box centred 2 units up, so its bottom rests on the ground plane y = 0 when
		// the player is at y 0.
		runner.controller.center = new Vector3(0, 2, 0);
		runner.controller.size = new Vector3(2, 4, 2);
		PlayerCollisionDetector detector = player.AddComponent<PlayerCollisionDetector>();
		player.AddComponent<PlayerPowerManager>();
		player.AddComponent<UpperCoinsScript>();
		runner.playerFBX = Make("Runner Model", player);
		runner.playerFBX.AddComponent<Animation>();
		runner.playerFBX.AddComponent<PlayerAnimationController>();
		runner.magnetObject = Make("Magnet", player);
		runner.jetPackObject = Make("Jetpack", player);
		// As a child of the player, it is on the player's side. Its box spans x from -20 to 20 and
		// z from 0 to 40 ahead of the player.
		Box(Make("CoinCollector", player), "CoinCollector", new Vector3(0, 2, 20), new Vector3(40, 20, 40));
		detector.coinPfx = Make("Coin Particles", player).AddComponent<ParticleEmitter>();

		GameObject cam = Make("Main Camera", null, 0, 15, -18);
		// Tagged MainCamera so that Camera.main finds it.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraFollowScript>().target = player.transform;
		cam.AddComponent<SwipeControl>();

		PlatformManager platforms = Make("PlatformManager").AddComponent<PlatformManager>();
		platforms.platform = new GameObject[] { Platform(prefabs) };

		BlockManager blocks = Make("BlockManager").AddComponent<BlockManager>();
		// Each block lists six slots for each lane: left, center, right.
		ItemType n = ItemType.None, t = ItemType.Train, s = ItemType.SlantTrain, b = ItemType.Barigade;
		blocks.firstBlock = Block(prefabs, "First Block", new[] { n, n, n, n, b, n }, new[] { n, n, n, n, n, n }, new[] { n, n, n, t, t, s });
		blocks.blockPrefabs = new GameObject[] {
			Block(prefabs, "Block 1", new[] { t, t, n, n, b, n }, new[] { n, n, t, t, n, n }, new[] { t, t, n, n, n, s }),
			Block(prefabs, "Block 2", new[] { n, b, n, n, t, t }, new[] { b, n, n, s, n, n }, new[] { n, n, b, n, n, n }),
			Block(prefabs, "Block 3", new[] { s, n, n, n, n, n }, new[] { n, n, n, n, b, n }, new[] { n, t, t, t, n, n }) };
		// No test blocks in this scene.
		blocks.testBlocks = new GameObject[0];

		PowerUpGenerator powers = Make("PowerUpGenerator").AddComponent<PowerUpGenerator>();
		powers.powerUps = new GameObject[] { Power(prefabs, "Magnet Power", "MagnetPower"), Power(prefabs, "Jetpack Power", "JatPackPower") };

		GameObject poolHolder = Make("ObjectPoolingManager");
		ObjectPoolingManager pools = poolHolder.AddComponent<ObjectPoolingManager>();
		// Each pool sits under the holder and is named after its prefab, for example "Coin Pool".
		ObjectPooling Pool(GameObject prefab)
		{
			ObjectPooling pool = Make(prefab.name + " Pool", poolHolder).AddComponent<ObjectPooling>();
			pool.objectToPool = prefab;
			return pool;
		}
		pools.coinPool = Pool(Coin(prefabs));
		pools.redTrainPool = Pool(Train(prefabs, "Red Train"));
		pools.greenTrainPool = Pool(Train(prefabs, "Green Train"));
		pools.slantTrainPool = Pool(Train(prefabs, "Slant Train"));
		pools.smallBarigadePool = Pool(Barrier(prefabs, "Small Barrier", "SmallBarigade", 2));
		// The box is centred at half its height, so a small barrier spans y 0 to 2 and a large one
		// y 0 to 8.
		pools.largeBarigadePool = Pool(Barrier(prefabs, "Large Barrier", "LargeBarigade", 8));

		GameObject gui = Make("GamePlayGUI");
		GamePlayGUI play = gui.AddComponent<GamePlayGUI>();
		play.scoreText = Mesh("Score", gui);
		// The score starts hidden; the coin count does not.
		play.scoreText.gameObject.SetActive(false);
		play.coinText = Mesh("Coins", gui);
		play.tapToStart = Make("Tap To Start", gui);
		Clickable(Make("Home Button", gui), play, "MainMenuButtonClicked");
		Toast toast = Make("Toast", gui).AddComponent<Toast>();
		toast.mText = toast.gameObject.AddComponent<TextMesh>();
		play.mToast = toast;
		// The popup is a prefab under the inactive holder. The puzzle is a scene root that Puzzle
		// hides itself.
		play.gameOverScreenPrefab = Popup(prefabs);
		play.gamoverCanvas = Puzzle(cam.GetComponent<Camera>());

		GameObject pause = Make("Pause Screen");
		PauseScreenScript pauseScreen = pause.AddComponent<PauseScreenScript>();
		Clickable(Make("Resume", pause), pauseScreen, "ResumeButtonClicked");
		Clickable(Make("Pause Restart", pause), pauseScreen, "RestartButtonClicked");
		Clickable(Make("Pause Menu", pause), pauseScreen, "MainMenuButtonClicked");
		GameObject pauseButton = Clickable(Make("Pause Button"), pauseScreen, "BringItForward");
		// One object carries two MyButtonScripts, so a click reaches both BringItForward on the
		// pause screen and GamePause on the manager.
		Clickable(pauseButton, manager, "GamePause");

		Make("AndroidScript").AddComponent<AndroidScript>();
	}

	/// <summary>150 units of track: its end point, the ten landmarks and two sceneries with their gate variants.</summary>
	static GameObject Platform(GameObject prefabs)
	{
		// A plain Material is given so that SetShaderOffsets has one to write into.
		GameObject platform = Make("Platform", prefabs);
		platform.AddComponent<Renderer>().sharedMaterial = new Material();
		platform.AddComponent<SetShaderOffsets>();
		// The spawn and destroy points both sit at the far end of the 150-unit track.
		Make("Spwan Point", platform, 0, 0, 150);
		Make("Destroy Point", platform, 0, 0, 150).AddComponent<DestroyPointOnPlatform>();
		foreach (string landmark in landmarks)
			Make(landmark, platform, 20, 0, 120).AddComponent<UpdateToShow>().name = landmark;
		for (int type = 0; type < 2; type++)
		{
			// Type 0 sits 40 along the track and type 1 sits 100 along.
			GameObject scenery = Make(type == 0 ? "Small Building" : "Big Building", platform, -20, 0, 40 + 60 * type);
			ShowMoreBuild build = scenery.AddComponent<ShowMoreBuild>();
			build.type = type;
			Make("FBX", scenery);
			build.smaill = new GameObject[4];
			build.big = new GameObject[2];
			// variants is the array of this scenery's type: four inactive Small objects for type
			// 0, two inactive Big objects for type 1.
			GameObject[] variants = type == 0 ? build.smaill : build.big;
			for (int i = 0; i < variants.Length; i++)
			{
				variants[i] = Make((type == 0 ? "Small " : "Big ") + (i + 1), scenery);
				variants[i].SetActive(false);
			}
		}
		return platform;
	}

	static GameObject Block(GameObject prefabs, string name, ItemType[] left, ItemType[] center, ItemType[] right)
	{
		GameObject block = Make(name, prefabs);
		BlockScript script = block.AddComponent<BlockScript>();
		script.leftLaneItem = left;
		script.centerLaneItem = center;
		script.rightLaneItem = right;
		block.AddComponent<GenerateCoinsInBlock>();
		return block;
	}

	/// <summary>A train: its body and its two side colliders are children, so the train itself is the pooled object.</summary>
	static GameObject Train(GameObject prefabs, string name)
	{
		GameObject train = Make(name, prefabs);
		// The body is 8 wide and spans z 0 to 20 from the train's origin. Each side collider is 1
		// wide at x ±4.5, so it covers 4 to 5 just outside the body's ±4.
		Box(Make("Train Body", train), "Train", new Vector3(0, 5, 10), new Vector3(8, 10, 20)).AddComponent<DestroyObstacle>();
		Box(Make("Side Collider", train, -4.5f), "Side Collider", new Vector3(0, 5, 10), new Vector3(1, 10, 20));
		Box(Make("Side Collider", train, 4.5f), "Side Collider", new Vector3(0, 5, 10), new Vector3(1, 10, 20));
		return train;
	}

	static GameObject Barrier(GameObject prefabs, string name, string tag, float height)
	{
		GameObject barrier = Make(name, prefabs);
		Box(Make("Barrier Body", barrier), tag, new Vector3(0, height / 2, 0), new Vector3(8, height, 1)).AddComponent<DestroyObstacle>();
		return barrier;
	}

	static GameObject Coin(GameObject prefabs)
	{
		// A 2-unit cube resting on the ground.
		GameObject coin = Box(Make("Coin", prefabs), "Coin", new Vector3(0, 1, 0), new Vector3(2, 2, 2));
		CoinScript script = coin.AddComponent<CoinScript>();
		script.coinRenderer = Make("Coin Model", coin);
		script.coinRenderer.AddComponent<Renderer>();
		return coin;
	}

	static GameObject Power(GameObject prefabs, string name, string tag)
	{
		GameObject power = Make(name, prefabs);
		// The collider child carries the power's tag as both its name and its tag.
		Box(Make(tag, power), tag, new Vector3(0, 2, 0), new Vector3(3, 4, 3)).AddComponent<DestroyPowerUp>();
		return power;
	}

	static GameObject Popup(GameObject prefabs)
	{
		GameObject popup = Make("Game Over Popup", prefabs);
		GameOverPopupScript script = popup.AddComponent<GameOverPopupScript>();
		script.scoreText = Mesh("Popup Score", popup);
		Clickable(Make("Continue", popup), script, "ResumeButtonClicked");
		Clickable(Make("Restart", popup), script, "RestartButtonClicked");
		Clickable(Make("Main Menu", popup), script, "MainMenuButtonClicked");
		return popup;
	}

	/// <summary>The crash puzzle: the 7x7 cells under Panel, the explanation panel and the confirm button.</summary>
	static GameObject Puzzle(Camera cam)
	{
		GameObject canvas = Make("Puzzle");
		DaiTi puzzle = canvas.AddComponent<DaiTi>();
		// One slot per round.
		puzzle.timu = new string[3];
		puzzle.harry = new string[3];
		puzzle.dihao = Label("Round", canvas);
		puzzle.tTime = Label("Time", canvas);
		puzzle.title = Label("Title", canvas);
		GameObject panel = Make("Panel", canvas);
		SelectCard select = panel.AddComponent<SelectCard>();
		panel.AddComponent<RectTransform>();
		select.cam = cam;
		select.mText = Label("Selection", canvas);
		select.mDaili = puzzle;
		puzzle.mSelectCard = select;
		// 49 cells named "00" to "66", each holding a child named Text, so the show command lists
		// them under the cell names.
		for (int i = 0; i < 7; i++)
			for (int j = 0; j < 7; j++)
				Label("Text", Make(i + "" + j, panel));
		puzzle.descLabel = Label("Explanation", Make("Paneldesc", canvas));
		GameObject confirm = OnClick("Confirm", canvas, puzzle.onConfirm);
		puzzle.nextImage = Make("Next", confirm).transform;
		puzzle.nextQueding = Make("OK", confirm).transform;
		// The puzzle is hidden after it is built, so its behaviours wake only when it is shown.
		canvas.SetActive(false);
		return canvas;
	}
}
