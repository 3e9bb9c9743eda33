using UnityEngine;

/// <summary>
/// The scenes, in build order, built in code as the engine would load them; the art is blank placeholders.
/// In the levels the ground's top is y 0 from x -20 to 40 and the player starts at x 0, facing right:
/// left are the two trap platforms and the cellar door, right the potion, the key, the switch, the exit
/// door and the pit. One enemy bobs just ahead of the player's start, above its head, and the spawner's and
/// the respawner's bats between the exit door and the pit; the others are far off, past the pit, or fly high.
/// </summary>
public static class Scenes {
	public const int groundLayer = 8;

	public static void Register() {
		Engine.AddScene("menuScene", Menu);
		Engine.AddScene("levelsScene", Levels);
		Engine.AddScene("moreLevelsScene", MoreLevels);
		Engine.AddScene("level1", Level1);
		Engine.AddScene("level2", Level2);
		Engine.AddScene("endScene", End);
	}

	static GameObject Make(string name, float x, float y, GameObject parent = null) {
		GameObject go = new GameObject(name);
		if (parent != null) { go.transform.parent = parent.transform; }
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static BoxCollider2D Box(GameObject go, float width, float height, bool trigger) {
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	static GameObject Tagged(GameObject go, string tag) {
		go.tag = tag;
		return go;
	}

	static void Fader() {
		GameObject fader = Tagged(Make("Fader", 0, 0), "Fader");
		fader.AddComponent<GUITexture>().color = Color.black;
		fader.AddComponent<ScreenFadeInOut>();
	}

	static void Tile(string name, int levelNum) {
		GameObject tile = Make(name, levelNum * 2, 0);
		tile.AddComponent<Level>().levelNum = levelNum;
		tile.AddComponent<Animator>();
		Make("number", 0, 0, tile).AddComponent<TextMesh>();
	}

	public static void Menu() {
		Fader();
		Make("playBtn", 0, 1).AddComponent<PlayBtnHandler>();
		Make("quitBtn", 0, -1).AddComponent<QuitGameBtnHandler>();
	}

	public static void Levels() {
		Fader();
		Tile("level1", 1);
		Make("moreBtn", 4, -2).AddComponent<MenuMoreHandler>();
		Make("returnBtn", -4, -2).AddComponent<MenuReturnHandler>();
	}

	public static void MoreLevels() {
		Fader();
		Tile("level2", 2);
		Make("returnBtn", -4, -2).AddComponent<MenuReturnHandler>();
	}

	public static void End() {
		Fader();
		Make("quitBtn", 0, -1).AddComponent<QuitGameBtnHandler>();
	}

	static T MenuItem<T>(string name, float y, GameObject menu) where T : Component, new() {
		GameObject item = Make(name, 0, y, menu);
		item.AddComponent<TextMesh>();
		return item.AddComponent<T>();
	}

	static T Button<T>(string name, float x, GameObject level) where T : BasicTouchListener, new() {
		GameObject btn = Make(name, 0, 0, level);
		btn.AddComponent<GUITexture>().pixelInset = new Rect(x, 20, 100, 100);
		return btn.AddComponent<T>();
	}

	static T Door<T>(string name, float x, GameObject level) where T : Component, new() {
		GameObject door = Tagged(Make(name, x, 1, level), "Door");
		door.AddComponent<SpriteRenderer>().size = new Vector2(1, 2);
		return door.AddComponent<T>();
	}

	static DoorActionScript Cellar(GameObject level, string requiredKey, string destinationScene) {
		DoorActionScript door = Door<DoorActionScript>("cellarDoor", -12, level);
		door.doorId = "cellar";
		door.requiredKey = requiredKey;
		door.destinationScene = destinationScene;
		return door;
	}

	static SwitchDoorScript Exit(GameObject level, string requiredKey, string doorId) {
		SwitchDoorScript door = Door<SwitchDoorScript>("exitDoor", 20, level);
		door.doorId = doorId;
		door.requiredKey = requiredKey;
		door.openedSprite = new Sprite("doorOpen");
		door.closedSprite = new Sprite("doorClosed");
		return door;
	}

	static Rigidbody2D Body(GameObject go, float gravityScale, bool kinematic) {
		Rigidbody2D body = go.AddComponent<Rigidbody2D>();
		body.gravityScale = gravityScale;
		body.isKinematic = kinematic;
		return body;
	}

	static GameObject Ground(string name, float x, float width, GameObject level) {
		GameObject ground = Make(name, x, -0.5f, level);
		ground.layer = groundLayer;
		Box(ground, width, 1, false);
		return ground;
	}

	/// <summary>Under the ground's top, and over the player's head on the ground.</summary>
	static GameObject Platform(string name, float x, GameObject level) {
		GameObject platform = Make(name, x, 2.5f, level);
		Body(platform, 1, true);
		Box(platform, 2, 0.5f, false);
		return platform;
	}

	/// <summary>An enemy: a body with a solid collider, and a child trigger that hurts the player.</summary>
	static GameObject Enemy<T>(string name, float x, float y, float gravityScale, GameObject parent) where T : Collider2D, new() {
		GameObject enemy = Tagged(Make(name, x, y, parent), "Enemy");
		enemy.AddComponent<EnemyScript>();
		enemy.AddComponent<SpriteRenderer>();
		Body(enemy, gravityScale, false);
		enemy.AddComponent<T>();
		Box(Make("hurt", 0, 0, enemy), 1, 1, true).gameObject.AddComponent<AttackOnCollide>();
		return enemy;
	}

	/// <summary>A group holding an enemy and the two sibling marks it moves between.</summary>
	static GameObject Patrol(string name, float x, float y, string first, Vector3 firstAt, string second, Vector3 secondAt, GameObject level) {
		GameObject patrol = Make(name, x, y, level);
		Make(first, firstAt.x, firstAt.y, patrol);
		Make(second, secondAt.x, secondAt.y, patrol);
		return Enemy<BoxCollider2D>(name + "Enemy", 0, 0, 0, patrol);
	}

	/// <summary>What both levels share: the fader, the pause menu, the ground, the player and its controls.</summary>
	static GameObject Shared() {
		Fader();
		GameObject menu = Make("TheMenu", 0, 0);
		MenuItem<ResumeHandler>("resumeBtn", 1, menu);
		MenuItem<QuitLevelHandler>("quitLevelBtn", -1, menu);
		MenuItem<MusicOnOffHandler>("musicBtn", 0, menu);
		MenuItem<SoundFxOnOffHandler>("soundFxBtn", -0.5f, menu);
		GameObject level = Make("TheLevel", 0, 0);
		Ground("ground", 10, 60, level);
		GameObject player = Tagged(Make("player", 0, 1, level), "Player");
		Body(player, 1, false).mass = 2.5f;
		Box(player, 1, 2, false);
		player.AddComponent<Animator>();
		player.AddComponent<SpriteRenderer>().size = new Vector2(1, 2);
		player.AddComponent<PlayerStatusScript>();
		player.AddComponent<PlayerAttackScript>();
		Make("GroundCheck", 0, -1, player);
		Tagged(Make("interactionRect", 0, 0, player), "InteractionRect").AddComponent<SpriteRenderer>().size = new Vector2(1, 2);
		// Ahead is -x in the player's own frame: its x scale is negative while it faces right.
		GameObject attack = Tagged(Make("attackForce", -1.25f, 1, player), "PlayerAttack");
		attack.AddComponent<SpriteRenderer>().size = new Vector2(1.5f, 1.5f);
		Box(attack, 1.5f, 1.5f, true);
		attack.AddComponent<HitDetection>();
		Button<LeftBtnHandler>("leftBtn", 20, level);
		Button<RightBtnHandler>("rightBtn", 140, level);
		Button<AttackBtnHandler>("attackBtn", 780, level);
		Button<ActionBtnHandler>("actionBtn", 900, level);
		Button<JumpBtnHandler>("jumpBtn", 1020, level).whatIsGround = 1 << groundLayer;
		Make("pauseBtn", 0, 0, level).AddComponent<PauseLevelBtnHandler>();
		Make("keyboard", 0, 0, level).AddComponent<KeyboardInput>();
		Make("startingSpot", 0, 0, level).AddComponent<MoveToStartingSpot>();
		Make("light", 0, 1, level).AddComponent<LightFollow>();
		return level;
	}

	public static void Level1() {
		GameObject level = Shared();
		Box(Make("potion", 5, 1, level), 1, 1, true).gameObject.AddComponent<TakePotionScript>();
		Box(Make("key1", 10, 1, level), 1, 1, true).gameObject.AddComponent<TakeKeyScript>().keyName = "key1";
		GameObject gameSwitch = Tagged(Make("switch1", 15, 1, level), "GameSwitch");
		gameSwitch.AddComponent<SpriteRenderer>();
		gameSwitch.AddComponent<SwitchScript>().switchId = "switch1";
		Exit(level, "key1", "exit1");
		Cellar(level, null, "level2");
		Platform("dropPlatform", -4, level).AddComponent<SuddenDrop>();
		Platform("movePlatform", -8, level).AddComponent<SuddenMove>();
		Box(Make("pit", 50, -8, level), 20, 4, true).gameObject.AddComponent<Remover>();
		// Bobs through the space just ahead of the player's start, over its head.
		Patrol("upDown", 1.5f, 3.6f, "boundsUpper", new Vector3(0, 1, 0), "boundsLower", new Vector3(0, -1, 0), level).AddComponent<MoveUpAndDown>();
		Enemy<BoxCollider2D>("swooper", 0, 8, 0, level).AddComponent<FlyAndRepeatTwoTransforms>();
		// Past the pit, a yard of its own for the rest.
		Ground("yard", 120, 40, level);
		Enemy<BoxCollider2D>("flyer", 102, 5, 0, level).AddComponent<FlyUpDown>();
		Enemy<BoxCollider2D>("hornet", 106, 5, 0, level).AddComponent<FlyUpDownLeftRight>();
		FrogHop frog = Enemy<BoxCollider2D>("frog", 110, 0.5f, 1, level).AddComponent<FrogHop>();
		frog.speedX = 20;
		frog.jumpForce = 300;
		Patrol("leftRight", 124, 0.5f, "boundsLeft", new Vector3(-3, 0, 0), "boundsRight", new Vector3(3, 0, 0), level).AddComponent<MoveLeftRightTransforms>();
		Box(Make("mobRemover", 126, 0.5f, level), 0.5f, 2, true).gameObject.AddComponent<MobRemover>();
		Enemy<BoxCollider2D>("fireball", 132, 3, 1, level).AddComponent<FireballScript>().jumpForce = 300;
		// It hangs, as a trigger, until SpikeFall drops it.
		GameObject spike = Enemy<CircleCollider2D>("spike", 136, 5, 1, level);
		spike.GetComponent<CircleCollider2D>().isTrigger = true;
		spike.rigidbody2D.isKinematic = true;
		spike.AddComponent<SpikeFall>();
		GameObject spawned = Enemy<BoxCollider2D>("spawnedBat", 0, 0, 0, null);
		spawned.AddComponent<FlyUpDown>();
		spawned.isPrefab = true;
		Make("spawner", 25, 2.6f, level).AddComponent<SpawnScript>().enemyPrefab = spawned;
		GameObject respawned = Enemy<BoxCollider2D>("respawnedBat", 0, 0, 0, null);
		respawned.AddComponent<FlyUpDown>();
		respawned.isPrefab = true;
		Make("respawner", 31, 2.6f, level).AddComponent<Respawner>().enemyPrefab = respawned;
	}

	public static void Level2() {
		GameObject level = Shared();
		Cellar(level, "key1", "level1");
		Exit(level, null, "exit2");
	}
}
