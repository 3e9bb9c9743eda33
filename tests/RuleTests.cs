/*
 * Checks the game's rules at their edges: tile unlocking, the exit door's key and record, hit
 * cooldowns and grace periods, button scaling, the spike's cycle and the respawn delay. Several
 * tests call Engine.Load(3) again and then count frames from that load.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests {
	[Fact]
	public void ALevelTileUnlocksJustWhenTheSceneBeforeIsBeaten() {
		Play.Scene(2);
		Assert.False(Play.Get("number").activeSelf);
		Game.Click("level2");
		Game.Frames(300);
		Assert.Equal(2, Application.loadedLevel);
		// With the fresh save's record of 2, the level2 tile stays hidden and clicking it leaves
		// scene 2 loaded. With a record of 3 the tile shows its number.
		Play.Scene(2, () => Play.Stats.highestLevelBeaten = 3);
		Assert.Equal("2", Play.Get<TextMesh>("number").text);
	}

	[Fact]
	public void TheExitDoorNeedsItsKeyAndAWinKeepsAHigherRecord() {
		Play.Scene(3, () => Play.Stats.highestLevelBeaten = 4);
		Play.Get("player").transform.position = new Vector3(20, 1, 0);
		Game.Hold(KeyCode.LeftAlt, 1);
		Game.Frames(150);
		Assert.Equal(3, Application.loadedLevel);
		Play.Stats.AddKey("key1");
		Game.Hold(KeyCode.LeftAlt, 1);
		Game.Frames(150);
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(4, Play.Stats.highestLevelBeaten);
		// When the record is already 4, winning scene 3 keeps it at 4 and writes no save file.
		Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "playerInfo.dat")));
	}

	[Fact]
	public void AnEnemyIsHurtOnlyByAnAttackOutsideItsCooldownWhileAlive() {
		Play.Scene(3);
		EnemyScript enemy = Play.Get<EnemyScript>("upDownEnemy");
		Assert.Equal(2, enemy.HP);
		// The second hit falls inside the first one's cooldown and is ignored. After 21 frames a
		// hit counts again, and once the enemy is dead, HP stays at 0.
		enemy.takeHit(1);
		enemy.takeHit(1);
		Assert.Equal(1, enemy.HP);
		Game.Frames(21);
		enemy.takeHit(1);
		Assert.True(enemy.isDead());
		Game.Frames(21);
		enemy.takeHit(1);
		Assert.Equal(0, enemy.HP);
	}

	[Fact]
	public void ThePlayerIgnoresHitsInTheFirstSecondAndDiesOnce() {
		Play.Scene(3);
		Engine.Load(3);
		Game.Frames(10);
		PlayerStatusScript status = Play.Get<PlayerStatusScript>("player");
		// A hit 10 frames after the reload is ignored. Hits at frames 60 and 120 both count, yet
		// only one death sound plays.
		status.takeHit(1, true);
		Assert.Empty(Play.Sfx.oneShots);
		Game.Frames(50);
		status.takeHit(1, true);
		Game.Frames(60);
		status.takeHit(1, true);
		Assert.Single(Play.Sfx.oneShots);
	}

	[Fact]
	public void AnEnemyDoesNoHarmInItsFirstTwoSecondsNorOnceDead() {
		Play.Scene(3);
		Engine.Load(3);
		Game.Frames(60);
		GameObject enemy = Play.Get("upDownEnemy");
		enemy.transform.position = Play.At("player");
		Game.Frames(5);
		Assert.Empty(Play.Sfx.oneShots);
		enemy.transform.position = new Vector3(1.5f, 3.6f, 0);
		Game.Frames(50);
		enemy.GetComponent<EnemyScript>().takeHit(5);
		enemy.transform.position = Play.At("player");
		Game.Frames(5);
		Assert.Empty(Play.Sfx.oneShots);
	}

	[Fact]
	public void ButtonsScaleByScreenWidth() {
		// The widths straddle each step: 1499 still gives 100, while 1500 gives 150.
		foreach ((int width, float size) in new[] { (499, 40f), (849, 70f), (1499, 100f), (1500, 150f) }) {
			Play.Scene(3, () => Screen.width = width);
			Assert.Equal(size, Play.Get<GUITexture>("jumpBtn").pixelInset.width, 3);
		}
	}

	[Fact]
	public void SpikeFallDropsRestsReturnsAndDropsAgain() {
		Play.Scene(3);
		Rigidbody2D body = Play.Get("spike").rigidbody2D;
		CircleCollider2D circle = Play.Get<CircleCollider2D>("spike");
		Play.Until(() => !body.isKinematic);
		Assert.False(circle.isTrigger);
		// The spike falls and rests at y 0.5, then turns kinematic and a trigger, rises at 4 until
		// it stops at 5 or above, and drops again.
		Play.Until(() => body.velocity.y == 0 && Play.At("spike").y < 5);
		Assert.Equal(0.5f, Play.At("spike").y, 2);
		Play.Until(() => body.isKinematic);
		Assert.True(circle.isTrigger);
		Game.Frames(1);
		Assert.Equal(4, body.velocity.y);
		Play.Until(() => body.velocity.y == 0);
		Assert.True(Play.At("spike").y >= 5);
		Play.Until(() => !body.isKinematic);
	}

	[Fact]
	public void RespawnerReplacesItsEnemyOnlyAfterThirtySecondsDead() {
		Play.Scene(3);
		Engine.Load(3);
		Respawner respawner = Play.Get<Respawner>("respawner");
		// With both delays set to 1 second, a bat killed at frame 25 is still absent 1450 frames
		// later and is back within 150 more.
		respawner.spawnMinSecs = respawner.spawnMaxSecs = 1;
		Game.Frames(25);
		Play.Get<EnemyScript>("respawnedBat").takeHit(5);
		Game.Frames(1450);
		Assert.DoesNotContain(Engine.SceneObjects(), go => go.name == "respawnedBat");
		Game.Frames(150);
		Assert.True(Play.Get("respawnedBat").activeInHierarchy);
	}
}
