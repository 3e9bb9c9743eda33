/*
 * Plays scenes of the game through the test host and checks what a player would see: menu buttons,
 * fades and scene loads, walking and jumping, doors, switches, pickups, enemies, traps, pausing
 * and sound. Each test begins with Play.Scene, which starts a fresh game in a new save folder,
 * loads the scene and runs 150 frames so its fade-in ends. Input reaches the game through Game's
 * click, touch, key and frame helpers, or by setting Input.touches directly. Results are read back
 * from scene objects, from PlayerStats through Play.Stats and from the effects player through
 * Play.Sfx.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests {
	[Fact]
	public void PlayStartsANewGameAndFadesIntoTheNextScene() {
		Play.Scene(0);
		// Setting health to a value other than 1 means the assertion below can only pass if the
		// click resets it.
		Play.Stats.health = 3;
		Game.Click("playBtn");
		Assert.Equal(1f, Play.Stats.health);
		Assert.Equal("newgamestart", Play.Stats.lastDoorUsed);
		// Right after the click the old scene is still loaded, and the next one loads only once
		// the fade has run its frames.
		Assert.Equal(0, Application.loadedLevel);
		Game.Frames(150);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MoreAndReturnFadeToTheNextAndThePreviousScene() {
		Play.Scene(1);
		Game.Click("moreBtn");
		Game.Frames(150);
		Assert.Equal(2, Application.loadedLevel);
		Game.Click("returnBtn");
		Game.Frames(300);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void AnUnlockedTileShowsItsNumberAndOpensItsLevel() {
		Play.Scene(1);
		// In a fresh save the record is 2, so the level1 tile, whose scene is 3, is unlocked and
		// shows its number, while level2 stays hidden until the record reaches 3.
		Assert.Equal("1", Play.Get<TextMesh>("number").text);
		// Health starts at 0, so the assertion below shows that opening a level sets it to 1.
		Play.Stats.health = 0;
		Game.Click("level1");
		Game.Frames(150);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(1f, Play.Stats.health);
		Assert.Equal("newgamestart", Play.Stats.lastDoorUsed);
	}

	[Fact]
	public void QuitEndsTheProgram() {
		Play.Scene(5);
		Game.Click("quitBtn");
		// This is checked right after the click, with no frames run.
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ATouchOverAButtonReachesItsHandlerByPhase() {
		Play.Scene(3);
		// The inset starts 14 pixels from the corner and is 70 square, the size RuleTests expects
		// at a screen width of 849.
		Assert.Equal(new Rect(14, 14, 70, 70), Play.Get<GUITexture>("leftBtn").pixelInset);
		Game.Touch("leftBtn", TouchPhase.Stationary);
		Assert.Equal(-10, Play.Get("player").rigidbody2D.velocity.x);
		Game.Touch("leftBtn", TouchPhase.Ended);
		Assert.Equal(0, Play.Get("player").rigidbody2D.velocity.x);
		// This touch is set straight on Input.touches at (400, 400), outside the left button's 14
		// to 84 square, so the player must not move.
		Input.touches = new[] { new Touch { position = new Vector2(400, 400), phase = TouchPhase.Began } };
		Game.Frames(1);
		Assert.Equal(0, Play.Get("player").rigidbody2D.velocity.x);
	}

	[Fact]
	public void ArrowsWalkAndFaceTheWayWhileHeldAndStunIgnoresThem() {
		Play.Scene(3);
		GameObject player = Play.Get("player");
		// While the left arrow is held the player walks at -10 with the animator's speed at 1.
		// Facing left shows as a positive x scale and facing right as a negative one.
		Input.SetKey(KeyCode.LeftArrow, true);
		Game.Frames(5);
		Assert.Equal(-10, player.rigidbody2D.velocity.x);
		Assert.Equal(1f, player.GetComponent<Animator>().parameters["speed"]);
		Assert.True(player.transform.localScale.x > 0);
		Input.SetKey(KeyCode.LeftArrow, false);
		Game.Frames(1);
		Assert.Equal(0, player.rigidbody2D.velocity.x);
		Game.Hold(KeyCode.RightArrow, 5);
		Assert.True(player.transform.localScale.x < 0);
		// Once the player is stunned, a right-button touch must leave the velocity at the 0 it had
		// after the release.
		player.GetComponent<PlayerStatusScript>().stunned = true;
		Game.Touch("rightBtn", TouchPhase.Began);
		Assert.Equal(0, player.rigidbody2D.velocity.x);
	}

	[Fact]
	public void JumpPushesUpOnlyFromTheGround() {
		Play.Scene(3);
		GameObject player = Play.Get("player");
		Animator anim = player.GetComponent<Animator>();
		// Five frames into the jump the upward speed is still over 5 and the animator reports the
		// player off the ground.
		Game.Touch("jumpBtn", TouchPhase.Began);
		Game.Frames(5);
		float rising = player.rigidbody2D.velocity.y;
		Assert.True(rising > 5);
		Assert.False(anim.GetBool("ground"));
		Assert.True((float)anim.parameters["verticalSpeed"] > 5);
		// Pressing Space in the air must not add lift, so velocity.y can only fall below the value
		// read before.
		Game.Hold(KeyCode.Space, 1);
		Assert.True(player.rigidbody2D.velocity.y < rising);
		Game.Frames(100);
		Assert.True(anim.GetBool("ground"));
		// After 100 frames the player has landed, with y at 1 to two decimals, the same height it
		// starts at.
		Assert.Equal(1, player.transform.position.y, 2);
	}

	[Fact]
	public void AKeyedDoorOpensOnlyWithItsKey() {
		Play.Scene(4);
		// The player walks left for 60 frames to the keyed door. Without key1, using it leaves
		// scene 4 loaded.
		Game.Hold(KeyCode.LeftArrow, 60);
		Game.Hold(KeyCode.LeftAlt, 1);
		Game.Frames(10);
		Assert.Equal(4, Application.loadedLevel);
		Play.Stats.AddKey("key1");
		// With the key, scene 3 is loaded before any frame runs, and cellar is recorded as the
		// door used.
		Game.Hold(KeyCode.LeftAlt, 1);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal("cellar", Play.Stats.lastDoorUsed);
	}

	[Fact]
	public void TheExitDoorShowsItsStateAndItsWonFadeRecordsTheLevel() {
		Play.Scene(3);
		// In a fresh save, with a record of 2, scene 3's exit door shows closed, both at the start
		// and after walking up to it.
		Assert.Equal("doorClosed", Play.Get<SpriteRenderer>("exitDoor").sprite.name);
		Game.Hold(KeyCode.RightArrow, 100);
		Assert.Equal("doorClosed", Play.Get<SpriteRenderer>("exitDoor").sprite.name);
		// Using the exit wins the level. After the fade, scene 4 is loaded, the record is 3 and
		// the save file holds just that number as text.
		Game.Hold(KeyCode.LeftAlt, 1);
		Game.Frames(150);
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(3, Play.Stats.highestLevelBeaten);
		Assert.Equal("3", System.IO.File.ReadAllText(System.IO.Path.Combine(Application.persistentDataPath, "playerInfo.dat")));
		Assert.Equal("doorOpen", Play.Get<SpriteRenderer>("exitDoor").sprite.name);
		// In scene 4 the exit door shows open. Using it plays only the levelComplete effect, and
		// Until then waits for scene 5 to load.
		Game.Hold(KeyCode.RightArrow, 100);
		Game.Hold(KeyCode.LeftAlt, 1);
		Assert.Equal("levelComplete", Play.Sfx.oneShots.Single().name);
		Play.Until(() => Application.loadedLevel == 5);
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void ASwitchTurnsOnOnceAndStaysOnAfterARestart() {
		Play.Scene(3);
		// The switch starts turned 100 degrees about z. Using it turns it to 0 and records switch1
		// as a key, and using it again leaves it at 0.
		Assert.Equal(100, Play.Get("switch1").transform.rotation.eulerAngles.z);
		Game.Hold(KeyCode.RightArrow, 75);
		Game.Hold(KeyCode.LeftAlt, 1);
		Assert.True(Play.Stats.hasKey("switch1"));
		Assert.Equal(0, Play.Get("switch1").transform.rotation.eulerAngles.z);
		Game.Hold(KeyCode.LeftAlt, 1);
		Assert.Equal(0, Play.Get("switch1").transform.rotation.eulerAngles.z);
		// Reloading the scene keeps the switch at 0, because PlayerStats, which holds the key,
		// survives loads.
		Engine.Load(3);
		Game.Frames(1);
		Assert.Equal(0, Play.Get("switch1").transform.rotation.eulerAngles.z);
	}

	[Fact]
	public void AnAttackHurtsAnEnemyThatEntersIt() {
		Play.Scene(3);
		Animator anim = Play.Get<Animator>("player");
		EnemyScript enemy = Play.Get<EnemyScript>("upDownEnemy");
		// The test waits until the up-down enemy is below 3.45 and falling, so it moves into the
		// attack that starts next.
		Play.Until(() => enemy.transform.position.y < 3.45f && enemy.rigidbody2D.velocity.y < 0);
		Game.Hold(KeyCode.LeftControl, 1);
		Assert.True(anim.GetBool("attacking"));
		Assert.True(Play.Get<SpriteRenderer>("attackForce").enabled);
		Game.Frames(10);
		// The hit takes HP from 2 to 1 and tints the enemy's sprite, bringing its blue below 1.
		Assert.Equal(1, enemy.HP);
		Assert.True(Play.Get<SpriteRenderer>("upDownEnemy").color.b < 1);
		// Thirteen frames after the attack began it is over: attacking is false and the force
		// sprite is hidden.
		Game.Frames(3);
		Assert.False(anim.GetBool("attacking"));
		Assert.False(Play.Get<SpriteRenderer>("attackForce").enabled);
		// Waiting for a full rise and fall lets the next attack meet the enemy falling again,
		// outside the hit cooldown that RuleTests checks.
		Play.Until(() => enemy.transform.position.y < 3.45f && enemy.rigidbody2D.velocity.y > 0);
		Play.Until(() => enemy.transform.position.y < 3.45f && enemy.rigidbody2D.velocity.y < 0);
		Game.Touch("attackBtn", TouchPhase.Began);
		Game.Frames(10);
		Assert.True(enemy.isDead());
		Game.Frames(10);
		// Ten frames after the enemy dies its object has been destroyed, and a destroyed Object
		// compares equal to null.
		Assert.True(enemy == null);
	}

	[Fact]
	public void PickupsGiveTheirKeyOrHealthAndGo() {
		Play.Scene(3);
		// After 25 frames walking right, health reads 3, the player's blue tint is under 0.5 and
		// the potion is gone.
		Game.Hold(KeyCode.RightArrow, 25);
		Assert.Equal(3f, Play.Stats.health);
		Assert.True(Play.Get<SpriteRenderer>("player").color.b < 0.5f);
		Assert.DoesNotContain(Engine.SceneObjects(), go => go.name == "potion");
		Game.Hold(KeyCode.RightArrow, 25);
		Assert.True(Play.Stats.hasKey("key1"));
		Assert.DoesNotContain(Engine.SceneObjects(), go => go.name == "key1");
		// After the reload key1 is already held, so its pickup is still in the scene but starts
		// inactive.
		Engine.Load(3);
		Game.Frames(1);
		Assert.False(Play.Get("key1").activeSelf);
	}

	[Fact]
	public void AnEnemysTouchKillsThePlayerAndTheLevelReloads() {
		Play.Scene(3);
		// The player walks right for 8 frames and jumps into an enemy. The death sound marks the
		// kill, and it also stops the music.
		Game.Hold(KeyCode.RightArrow, 8);
		Game.Hold(KeyCode.Space, 1);
		Play.Until(() => Play.Sfx.oneShots.Count > 0);
		Assert.Equal("death", Play.Sfx.oneShots.Single().name);
		Assert.False(SoundsScript.instance.musicPlayer.isPlaying);
		Game.Frames(1);
		Assert.True(Play.Get<SpriteRenderer>("player").color.b < 0.5f);
		// The reload is seen as timeSinceLevelLoad falling below 1, after which the player is back
		// at (0, 1, 0).
		Play.Until(() => Time.timeSinceLevelLoad < 1);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(new Vector3(0, 1, 0), Play.At("player"));
		// A second run reaches another enemy and expects a second death sound and the same tint.
		Game.Hold(KeyCode.RightArrow, 25);
		Game.Frames(114);
		Game.Hold(KeyCode.LeftArrow, 17);
		Game.Hold(KeyCode.Space, 1);
		Play.Until(() => Play.Sfx.oneShots.Count > 1);
		Game.Frames(1);
		Assert.True(Play.Get<SpriteRenderer>("player").color.b < 0.5f);
	}

	[Fact]
	public void ThePitKillsThePlayerAndAMobRemoverSendsAnEnemyBack() {
		Play.Scene(3);
		float farthest = 0;
		// Watched over 100 frames, the left-right enemy never gets past x 126.5.
		for (int i = 0; i < 100; i++) {
			Game.Frames(1);
			farthest = System.Math.Max(farthest, Play.At("leftRightEnemy").x);
		}
		Assert.True(farthest < 126.5f);
		// Walking right for 215 frames takes the player into the pit. Death is the only sound
		// played, and the player respawns at (0, 1, 0).
		Game.Hold(KeyCode.RightArrow, 215);
		Play.Until(() => Play.Sfx.oneShots.Count > 0);
		Game.Frames(20);
		Assert.Equal("death", Play.Sfx.oneShots.Single().name);
		Play.Until(() => Time.timeSinceLevelLoad < 1);
		Assert.Equal(new Vector3(0, 1, 0), Play.At("player"));
	}

	[Fact]
	public void EnemiesMoveAsTheirScriptsSayUntilDead() {
		Play.Scene(3);
		// At the start the swooper is placed 40 to the right of the player.
		Assert.Equal(Play.At("player").x + 40, Play.At("swooper").x);
		Game.Frames(50);
		Assert.Equal(new Vector2(-2, 0), Play.Get("swooper").rigidbody2D.velocity);
		// Once the flyer starts down, the hornet flies left at 2 while facing left with an x scale
		// of -1, and the fireball is above 2.5.
		Play.Until(() => Play.Get("flyer").rigidbody2D.velocity.y < 0);
		Assert.Equal(-2, Play.Get("hornet").rigidbody2D.velocity.x);
		Assert.Equal(-1, Play.Get("hornet").transform.localScale.x);
		Assert.True(Play.At("fireball").y > 2.5f);
		Play.Until(() => Play.At("frog").y > 1);
		// After a killing hit, the flyer's velocity is zeroed by hand and must stay zero for the
		// next 5 frames.
		Play.Get<EnemyScript>("flyer").takeHit(5);
		Play.Get("flyer").rigidbody2D.velocity = new Vector2(0, 0);
		Game.Frames(5);
		Assert.Equal(new Vector2(0, 0), Play.Get("flyer").rigidbody2D.velocity);
	}

	[Fact]
	public void ADeadSpawnedEnemyIsReplacedAtALaterCheck() {
		Play.Scene(3);
		// Exactly one spawnedBat exists at the start. Once killed it is gone within 20 frames, and
		// exactly one is back after 3000 more.
		Assert.Single(Engine.SceneObjects(), go => go.name == "spawnedBat");
		Engine.SceneObjects().First(go => go.name == "spawnedBat").GetComponent<EnemyScript>().takeHit(5);
		Game.Frames(20);
		Assert.DoesNotContain(Engine.SceneObjects(), go => go.name == "spawnedBat");
		Game.Frames(3000);
		Assert.Single(Engine.SceneObjects(), go => go.name == "spawnedBat");
	}

	[Fact]
	public void TrapPlatformsDropOnceOrMoveForGoodWhenStoodOn() {
		Play.Scene(3);
		// Twelve frames of walking and a jump land the player on the drop platform at y 3.75.
		JumpLeftOnto(12);
		Assert.Equal(3.75f, Play.At("player").y, 2);
		Assert.True(Play.Get("dropPlatform").rigidbody2D.isKinematic);
		// The platform is kinematic both before and after, and 150 frames later it rests at y
		// 0.25.
		Game.Frames(150);
		Assert.True(Play.Get("dropPlatform").rigidbody2D.isKinematic);
		Assert.Equal(0.25f, Play.At("dropPlatform").y, 2);
		// From there, 10 frames of walking and a jump reach the move platform, which sets off
		// right at 4 and is past x 0 after 100 frames.
		JumpLeftOnto(10);
		Assert.Equal(new Vector2(4, 0), Play.Get("movePlatform").rigidbody2D.velocity);
		Game.Frames(100);
		Assert.True(Play.At("movePlatform").x > 0);
	}

	/// <summary>Walks left, jumps, and steers 2 further left near the top, onto a platform there.</summary>
	static void JumpLeftOnto(int walk) {
		Game.Hold(KeyCode.LeftArrow, walk);
		// The waits set the timing: the jump comes 20 frames after the walk, the steer comes 28
		// frames into the jump, and 40 frames let the player land.
		Game.Frames(20);
		Game.Hold(KeyCode.Space, 1);
		Game.Frames(28);
		Game.Hold(KeyCode.LeftArrow, 10);
		Game.Frames(40);
	}

	[Fact]
	public void PauseResumeTogglesAndQuit() {
		Play.Scene(3);
		Game.Click("pauseBtn");
		Assert.True(Play.Get("TheMenu").activeSelf);
		Assert.False(Play.Get("TheLevel").activeSelf);
		Assert.Equal(0, Time.timeScale);
		// The menu still answers clicks while timeScale is 0. One frame runs before the music
		// label is read.
		Game.Frames(1);
		Assert.Equal("Music: On", Play.Get<TextMesh>("musicBtn").text);
		Game.Click("musicBtn");
		Assert.Equal("Music: Off", Play.Get<TextMesh>("musicBtn").text);
		Assert.False(SoundsScript.instance.musicPlayer.isPlaying);
		Game.Click("musicBtn");
		// Turning music back on restarts scene 3's song1.
		Assert.Equal("song1", SoundsScript.instance.musicPlayer.clip.name);
		Assert.True(SoundsScript.instance.musicPlayer.isPlaying);
		Game.Click("soundFxBtn");
		Assert.Equal("Sound FX: Off", Play.Get<TextMesh>("soundFxBtn").text);
		Assert.False(Play.Stats.soundFxOn);
		Game.Click("resumeBtn");
		Assert.False(Play.Get("TheMenu").activeSelf);
		Assert.True(Play.Get("TheLevel").activeSelf);
		Assert.Equal(1, Time.timeScale);
		Game.Click("pauseBtn");
		// Quitting from the pause menu leaves timeScale at 1 as scene 0 loads.
		Game.Click("quitLevelBtn");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void EveryFadeRunsToBlackFromOneCallThenLoads() {
		Play.Scene(3);
		GUITexture overlay = Play.Get<GUITexture>("Fader");
		// The fader starts transparent and disabled. One QuitScene call keeps scene 3 loaded for
		// 100 frames, and scene 0 is loaded by 150.
		Assert.Equal(0, overlay.color.a);
		Assert.False(overlay.enabled);
		Play.Get<ScreenFadeInOut>("Fader").QuitScene();
		Game.Frames(100);
		Assert.Equal(3, Application.loadedLevel);
		Game.Frames(50);
		Assert.Equal(0, Application.loadedLevel);
		Play.Scene(1);
		// EndScene takes a level name, and level2 loads scene 4.
		Play.Get<ScreenFadeInOut>("Fader").EndScene("level2");
		Game.Frames(150);
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void PlayerStatsAndSoundsSurviveLoadsAndLaterCopiesGo() {
		Play.Scene(3);
		PlayerStats stats = Play.Stats;
		SoundsScript sounds = SoundsScript.instance;
		// A second object carrying PlayerStats and SoundsScript, added after the first ones, is
		// destroyed by the next load, while the first ones remain the instances.
		GameObject copy = new GameObject("PlayerStats");
		copy.AddComponent<PlayerStats>();
		copy.AddComponent<SoundsScript>();
		Engine.Load(4);
		Game.Frames(1);
		Assert.True(copy == null);
		Assert.Same(stats, PlayerStats.getInstance());
		Assert.Same(sounds, SoundsScript.instance);
		Assert.True(stats != null && sounds != null);
	}

	[Fact]
	public void MusicLoopsBySceneAndDeathStopsItWhenEffectsAreOn() {
		Play.Scene(0);
		AudioSource music = SoundsScript.instance.musicPlayer;
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal("song0", music.clip.name);
		// With effects off, playDeath leaves the music playing and plays nothing. With effects on,
		// it stops the music and plays death once.
		Play.Stats.soundFxOn = false;
		SoundsScript.instance.playDeath();
		Assert.True(music.isPlaying);
		Assert.Empty(Play.Sfx.oneShots);
		Play.Stats.soundFxOn = true;
		SoundsScript.instance.playDeath();
		Assert.False(music.isPlaying);
		Assert.Equal("death", Play.Sfx.oneShots.Single().name);
	}

	[Fact]
	public void TheLightFollowsThePlayer() {
		Play.Scene(3);
		Game.Hold(KeyCode.RightArrow, 20);
		Game.Frames(1);
		// One frame after the walk, the light's x and y match the player's.
		Assert.Equal(Play.At("player").x, Play.At("light").x);
		Assert.Equal(Play.At("player").y, Play.At("light").y);
	}

	[Fact]
	public void ThePlayerStartsAtTheDoorItCameThrough() {
		// The before action sets the door used before the scene loads, so the player starts at
		// exit1, (20, 1), rather than the new-game start, (0, 1).
		Play.Scene(3, () => Play.Stats.lastDoorUsed = "exit1");
		Assert.Equal(new Vector3(20, 1, 0), Play.At("player"));
		Play.Scene(3, () => Play.Stats.lastDoorUsed = "newgamestart");
		Assert.Equal(new Vector3(0, 1, 0), Play.At("player"));
	}
}
