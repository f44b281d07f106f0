// One short test a job of shared/JOBS.md, played through the host's scenes and the real scripts.
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests {
	[Fact]
	public void J1_TitleDrawsThenStartLoadsSelectAndKeepsOneGameMaster() {
		// The single wait gives the title one update, so its textures appear in Engine.drawn.
		Play.Boot("wait 1");
		Assert.Contains(Engine.drawn, d => d.EndsWith(": TitleScene.titleTexture"));
		Assert.Contains(Engine.drawn, d => d.EndsWith(": StartButton.texture"));
		// The GameMaster is captured before any scene change, so Assert.Same later proves the same
		// object survives the round trip through SceneSelect.
		var master = GameObject.Find("GameMaster");
		// After wait 30 the scene is still Title with the start sound played. The load only shows
		// once wait 40 follows, 70 in all.
		Play.Do("press Start", "wait 30");
		Assert.Equal("Title", Engine.sceneName);
		Assert.Contains("StartButton.startSE", Engine.sounds);
		Play.Do("wait 40");
		Assert.Equal("SceneSelect", Engine.sceneName);
		// The extra wait 1 lets the reloaded Title run before GameMaster is looked up and counted.
		Play.Do("press Cancel", "wait 40", "wait 1");
		Assert.Equal("Title", Engine.sceneName);
		Assert.Same(master, GameObject.Find("GameMaster"));
		Assert.Equal(1, Play.Count("GameMaster"));
	}

	[Fact]
	public void J2_StageSelectZoomsInDecidesAndLoadsTheStage() {
		// The axis is returned to 0 between waits, so exactly one step right is taken.
		Play.Boot("press Start", "wait 70", "axis LeftControler 1", "wait 1", "axis LeftControler 0", "wait 1");
		var select = Play.Get<StageSelect>("StageSelecter");
		// selectNum counts from 0, so 1 is the second stage: pressing Enter twice below loads
		// "Stage2".
		Assert.Equal(1, select.selectNum);
		Assert.Equal(new Vector3(-4, -0.5f, -0.5f), GameObject.Find("SelectParticle(Clone)").transform.position);
		// The first Enter only zooms the camera in (select mode true); the second Enter decides
		// and loads.
		Play.Do("press Enter", "wait 20");
		Assert.True(Play.Get<CameraSample>("Main Camera").GetSelectMode());
		Play.Do("press Enter", "wait 40");
		Assert.Equal("Stage2", Engine.sceneName);
	}

	[Fact]
	public void J3_JumpLaunchesTheBallFromThePaddleAndCancelForcesAMiss() {
		Play.ToStage(1);
		Play.Do("axis Horizontal 1", "wait 60", "axis Horizontal 0", "wait 1");
		var ball = GameObject.Find("Ball");
		// Holding right for 60 waits leaves the paddle near x 11.5. The unlaunched ball sits at
		// the paddle's x, within the same 0.4 tolerance.
		Assert.Equal(11.5f, GameObject.Find("BoundBoard").transform.position.x, 0.4f);
		Assert.Equal(GameObject.Find("BoundBoard").transform.position.x, ball.transform.position.x, 0.4f);
		Play.Do("press Jump", "wait 40");
		Assert.Equal(-10, ball.rigidbody.velocity.x);
		Assert.Equal(10, ball.rigidbody.velocity.z);
		// Cancel stands in for a miss: a life is lost and the ball stops dead, magnitude 0.
		Play.Do("press Cancel", "wait 1");
		Assert.Equal("LIFE: 2", Play.Label("LIFE"));
		Assert.Equal(0, ball.rigidbody.velocity.magnitude);
	}

	[Fact]
	public void J4_BlocksGiveGoodsAndItemsThatAreBankedAtThePaddle() {
		Play.ToStage(2);
		Assert.Equal("BLOCK: 3", Play.Label("BLOCK"));
		// All three Item_ objects start at height 6, above the play plane at y 1 used by
		// Moves.Put.
		Assert.Equal(new[] { 6f, 6f, 6f }, Engine.world.Where(go => go.name.StartsWith("Item_")).Select(go => go.transform.position.y));
		Play.Do("press Jump");
		// While ITEMS shows 1 the item is held but not yet banked, so SCORE is still 0. Once ITEMS
		// returns to 0, SCORE equals the GOODS read in between.
		Play.Follow(600, () => Play.Label("ITEMS: 1") != null);
		Assert.Equal("SCORE: 0", Play.Label("SCORE"));
		var goods = Play.Number("GOODS");
		Play.Follow(600, () => Play.Label("ITEMS: 0") != null);
		Assert.Equal(goods, Play.Number("SCORE"));
		Assert.Equal("BARR: 8", Play.Label("BARR"));
	}

	[Fact]
	public void J5_TheLastBlockClearsTheStageWithItsTimeBonusAndEnterBanksTheScore() {
		Play.ToStage(2);
		Play.Do("press Jump");
		Play.Follow(5000, () => Play.Label("C l e a r !") != null);
		var score = Play.Number("SCORE");
		// The clear adds 500 to whatever TimeScore shows. A TimeScore of 120, for instance, must
		// give SCORE 620.
		Assert.Equal(500 + Play.Number("TimeScore"), score);
		// stageClear is indexed from 0, so index 1 is Stage2.
		Assert.True(Play.Get<StageCleared>("GameMaster").stageClear[1]);
		Play.Do("press Enter", "wait 1");
		Assert.Equal("SceneSelect", Engine.sceneName);
		Assert.Equal(score, Play.Get<ScoreTotal>("GameMaster").total);
		Assert.Equal(0, Play.Count("StageIcon2"));
	}

	[Fact]
	public void J6_GunsFireOnlyAfterTheStartAndL2CyclesThem() {
		Play.ToStage(1);
		// L1 is held before Jump, so no shot may be fired before the start.
		Play.Do("hold L1", "wait 10", "release L1", "wait 1");
		Assert.Equal(0, Play.Count("bullet_Normal(Clone)"));
		Play.Do("press Jump", "hold L1", "wait 12", "release L1", "wait 1");
		Assert.Equal(2, Play.Count("bullet_Normal(Clone)"));
		// One L2 press moves to the barrier gun. A single L1 shot makes one Barrier and takes BARR
		// to 4.
		Play.Do("press L2", "hold L1", "wait 1", "release L1", "wait 1");
		Assert.Equal(1, Play.Count("Gun_Barrier(Clone)"));
		Assert.Equal(1, Play.Count("Barrier(Clone)"));
		Assert.Equal("BARR: 4", Play.Label("BARR"));
		// A second L2 press reaches the invisible gun; holding L1 for 31 waits leaves INVI at 48.
		Play.Do("press L2", "hold L1", "wait 31", "release L1", "wait 1");
		Assert.Equal("INVI: 48", Play.Label("INVI"));
		Play.Do("wait 120");
		// After 120 more waits no normal or invisible bullet remains in the world.
		Assert.Equal(0, Play.Count("bullet_Normal(Clone)") + Play.Count("bullet_Invisible(Clone)"));
		// A generator that starts on the last gun wraps to the first at L2.
		Application.LoadLevel("Stage1");
		Play.Do("wait 1");
		Play.Get<GunGenerator>("Gun Generator").GunType = 2;
		Play.Do("press L2");
		Assert.Equal(1, Play.Count("Gun_Normal(Clone)"));
	}

	[Fact]
	public void J7_TheTimetableSpawnsEnemiesAndACapsuleThatHatchesOnTheFloor() {
		Play.ToStage(3);
		Play.Do("wait 120");
		Assert.Equal(0, Play.Count("Enemy(Clone)"));
		Play.Do("press Jump", "wait 70");
		Assert.Equal(1, Play.Count("Enemy(Clone)"));
		Play.Do("wait 200");
		Assert.Equal(0, Play.Count("Capsule(Clone)"));
		Assert.Equal(2, Play.Count("Enemy(Clone)"));
		Assert.True(Play.Count("EnemBullet(Clone)") > 0);
	}

	[Fact]
	public void J8_TheBossMovesInSpinsAndItsNearTurretsFire() {
		// ToStage(10) steps right nine times from the first stage to reach the last.
		Play.ToStage(10);
		Play.Do("press Jump", "wait 300");
		var boss = GameObject.Find("Boss(Clone)");
		Assert.Equal(12, boss.transform.position.z, 0.1f);
		Assert.Equal(boss.transform.position.x, GameObject.Find("BossTexture(Clone)").transform.position.x);
		var bullets = Engine.world.Where(go => go.name == "EnemBullet(Clone)").ToList();
		Assert.NotEmpty(bullets);
		// Every enemy bullet lies at a z below the boss's 12, the side where the paddle plays.
		Assert.All(bullets, b => Assert.True(b.transform.position.z < 12));
	}

	[Fact]
	public void J9_AllStagesClearedShowsTheTotalAndStartBeginsAnew() {
		Play.Boot("wait 1");
		// SendMessage gives 1234 to GameMaster's ReportScore handler, and every stageClear flag is
		// then set.
		GameObject.Find("GameMaster").SendMessage("ReportScore", 1234);
		var flags = Play.Get<StageCleared>("GameMaster").stageClear;
		for (int i = 0; i < flags.Length; i++) flags[i] = true;
		Play.Do("press Start", "wait 70", "wait 1");
		Assert.Equal("GameClearScene", Engine.sceneName);
		Assert.Equal(1234, Play.Get<Score>("Score").score);
		// On GameClearScene the Score object already holds 1234 and GameMaster is gone. The total
		// label only appears one wait later.
		Assert.Null(GameObject.Find("GameMaster"));
		Play.Do("wait 1");
		Assert.Equal("Total Score : 1234", Play.Label("Total Score"));
		Play.Do("press Start", "wait 1");
		Assert.Equal("Title", Engine.sceneName);
		// Start returns to Title with a GameMaster whose total is back to 0.
		Assert.Equal(0, Play.Get<ScoreTotal>("GameMaster").total);
	}

	[Fact]
	public void J10_PointCalcAddsThePointsItIsGiven() {
		Play.ToStage(1);
		// Two messages, 30 and 12, must add up to a totalPoint of 42.
		GameObject.Find("GameController").SendMessage("PointCalculate", 30);
		GameObject.Find("GameController").SendMessage("PointCalculate", 12);
		Assert.Equal(42, Play.Get<PointCalc>("GameController").totalPoint);
	}
}
