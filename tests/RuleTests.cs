// The rules that the jobs rest on, grouped by the part they belong to.
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests {
	[Fact]
	public void BlockGeneratorPlacesItsGridAndBulletsBreakBlocksForAPenalty() {
		Play.ToStage(1);
		// name[6] is the character after "Block_", so "Block_3(Clone)" gives "3". The listed order
		// runs along z 0 and then along z 8, x from -8 to 8.
		var blocks = Engine.world.Where(go => go.tag == "Block").Select(go => go.name[6] + " " + go.transform.position);
		Assert.Equal(new[] { "3 (-8.0, 1.0, 0.0)", "1 (0.0, 1.0, 0.0)", "3 (8.0, 1.0, 0.0)", "3 (-8.0, 1.0, 8.0)", "2 (0.0, 1.0, 8.0)", "1 (8.0, 1.0, 8.0)" }, blocks);
		Assert.Equal("BLOCK: 6", Play.Label("BLOCK"));
		Play.Do("press Jump");
		// The ball is parked at (12, -12) so that only gun bullets touch the blocks.
		GameObject.Find("Ball").Put(12, -12);
		Play.Do("press L1", "wait 60");
		// One bullet breaks one block and takes SCORE from 0 to -300.
		Assert.Equal("BLOCK: 5", Play.Label("BLOCK"));
		Assert.Equal("SCORE: -300", Play.Label("SCORE"));
		// The gun is moved left for 24 waits and fires for 14. The Block_3 hit loses life to 1
		// without being destroyed, so BLOCK stays at 5.
		Play.Do("axis LeftControler -1", "wait 24", "axis LeftControler 0", "hold L1", "wait 14", "release L1", "wait 60");
		Assert.Equal(1, Play.Get<Block_3>("Block_3(Clone)").life);
		Assert.Equal("BLOCK: 5", Play.Label("BLOCK"));
		Play.Do("hold L1", "wait 8", "release L1", "wait 60");
		// Another 8 waits of fire break a second block, and the penalty grows by 500 to -800.
		Assert.Equal("BLOCK: 4", Play.Label("BLOCK"));
		Assert.Equal("SCORE: -800", Play.Label("SCORE"));
	}

	[Fact]
	public void ABallOnASideBreaksTheBlockAndBlock2DropsAPieceThatStunsThePaddle() {
		Play.ToStage(1);
		Play.Do("press Jump");
		var ball = GameObject.Find("Ball");
		// Starting at (3, -1) with velocity (-10, 10), the ball reaches the block at the origin
		// from its lower right side.
		ball.Put(3, -1, -10, 10);
		Play.Do("wait 10");
		Assert.Equal("BLOCK: 5", Play.Label("BLOCK"));
		// Of the two Block_1 in the grid, only the one at (8, 8) remains, so the one at the origin
		// broke and GOODS reads 100.
		Assert.Equal(1, Play.Count("Block_1(Clone)"));
		Assert.Equal("GOODS: 100", Play.Label("GOODS"));
		// The same approach from (3, 7) hits the Block_2 at (0, 8). It vanishes and leaves a
		// Block_fall.
		ball.Put(3, 7, -10, 10);
		Play.Do("wait 10");
		Assert.Equal("BLOCK: 4", Play.Label("BLOCK"));
		Assert.Equal(0, Play.Count("Block_2(Clone)"));
		Assert.Equal(1, Play.Count("Block_fall(Clone)"));
		ball.Put(12, -12);
		var paddle = GameObject.Find("BoundBoard").transform;
		Play.Do("wait 200", "axis Horizontal 1", "wait 10");
		// After the falling piece has had 200 waits to arrive, 10 waits of full right input leave
		// the paddle at x 0.
		Assert.Equal(0, paddle.position.x, 0.01f);
	}

	[Fact]
	public void GoodsAreLostOnAMissAndTheGameEndsWithATimePenalty() {
		Play.ToStage(2);
		Play.Do("press Jump");
		// The paddle follows the ball until GOODS is no longer 0, so there are goods to lose.
		Play.Follow(600, () => Play.Label("GOODS: 0") == null);
		Play.Do("press Cancel", "wait 1");
		Assert.Equal("GOODS: 0", Play.Label("GOODS"));
		Assert.Equal("SCORE: 0", Play.Label("SCORE"));
		// Two more launches, each ended by Cancel, use up the remaining lives and end the game.
		Play.Do("press Jump", "wait 30", "press Cancel", "press Jump", "wait 30", "press Cancel", "wait 1");
		Assert.Equal("G a m e  O v e r", Play.Label("G a m e"));
		var seconds = float.Parse(Play.Label("Time").Split(' ')[1], System.Globalization.CultureInfo.InvariantCulture);
		// The penalty is minus tenths of a second rounded: a Time of 12.34 gives -123. It is also
		// the whole SCORE, because the misses emptied GOODS and the score was 0.
		Assert.Equal(-(int)System.Math.Round(seconds * 10), Play.Number("SCORE"));
		Assert.Equal(Play.Number("TimePenalty"), Play.Number("SCORE"));
		// Cancel on Game Over reloads Stage2 with LIFE back at 3.
		Play.Do("press Cancel", "wait 1");
		Assert.Equal("Stage2", Engine.sceneName);
		Assert.Equal("LIFE: 3", Play.Label("LIFE"));
	}

	[Fact]
	public void StageSelectSkipsClearedStagesWithWraparoundAndCancelZoomsOutThenLeaves() {
		Play.Boot();
		var flags = Play.Get<StageCleared>("GameMaster").stageClear;
		// Stages 1, 3 and 10 are marked cleared (indices 0, 2 and 9).
		flags[0] = flags[2] = flags[9] = true;
		Play.Do("press Start", "wait 70");
		var select = Play.Get<StageSelect>("StageSelecter");
		// Selection starts on the first stage not cleared, index 1.
		Assert.Equal(1, select.selectNum);
		Play.Do("axis LeftControler 1", "wait 1", "axis LeftControler 0", "wait 1");
		// One step right skips cleared index 2 and lands on 3.
		Assert.Equal(3, select.selectNum);
		Play.Do("axis LeftControler -1", "wait 1", "axis LeftControler 0", "wait 1", "axis LeftControler -1", "wait 1", "axis LeftControler 0", "wait 1");
		// Two steps left go 3 to 1, then past 0 and the wrap to 9, both cleared, to 8.
		Assert.Equal(8, select.selectNum);
		Assert.Equal(0, Play.Count("StageIcon1") + Play.Count("StageIcon3") + Play.Count("StageIcon10"));
		Play.Do("press Enter", "wait 60", "press Cancel", "wait 180");
		var camera = Play.Get<CameraSample>("Main Camera");
		Assert.False(camera.GetSelectMode());
		Assert.Equal(0, camera.transform.position.x, 0.01f);
		// After Cancel and 180 waits the camera is back at x 0 with a 40 degree tilt. Select mode
		// is off, and a second Cancel is needed to leave for Title.
		Assert.Equal(40, camera.transform.eulerAngles.x, 0.01f);
		Assert.Equal("SceneSelect", Engine.sceneName);
		Play.Do("press Cancel", "wait 40");
		Assert.Equal("Title", Engine.sceneName);
	}

	[Fact]
	public void GunsCycleInThreesAndTheBarrierGunNeedsTheStartAndAmmo() {
		Play.ToStage(1);
		// The gun is moved right for 15 waits, then L2 selects the barrier gun. L1 before Jump
		// leaves BARR at 5.
		Play.Do("axis LeftControler 1", "wait 15", "axis LeftControler 0", "press L2", "press L1", "wait 1");
		Assert.Equal("BARR: 5", Play.Label("BARR"));
		Play.Do("press Jump");
		// Six presses against five barriers: the sixth makes no Barrier and no appear sound.
		for (int i = 0; i < 6; i++) Play.Do("press L1", "wait 1");
		Assert.Equal("BARR: 0", Play.Label("BARR"));
		Assert.Equal(5, Play.Count("Barrier(Clone)"));
		Assert.Equal(5, Engine.sounds.Count(s => s == "Barrier.appearSE"));
		// Two more L2 presses complete a cycle of three and return to the normal gun. It is the
		// only gun object and keeps x near 5.
		Play.Do("press L2", "press L2", "wait 1");
		var gun = GameObject.Find("Gun_Normal(Clone)");
		Assert.Equal(1, Engine.world.Count(go => go.name.StartsWith("Gun_")));
		Assert.Equal(5, gun.transform.position.x, 0.4f);
		// After the miss, holding L1 fires nothing.
		Play.Do("press Cancel", "hold L1", "wait 10", "release L1");
		Assert.Equal(0, Play.Count("bullet_Normal(Clone)"));
	}

	[Fact]
	public void EnemiesTakeBulletsTurnAtWallsStunThePaddleAndGoAtTheClear() {
		Play.ToStage(3);
		Play.Do("press Jump");
		var ball = GameObject.Find("Ball").Put(12, -12);
		// Two L2 presses select the invisible gun, and L1 fires the bullet that is then put in
		// line with the enemy.
		Play.Do("wait 70", "press L2", "press L2", "press L1");
		var enemy = GameObject.Find("Enemy(Clone)");
		var status = (EnemyStatus)enemy.GetComponent(typeof(EnemyStatus));
		GameObject.Find("bullet_Invisible(Clone)").Put(enemy.transform.position.x, 12);
		Play.Do("wait 4");
		// The enemy's HP goes to -2 first. Its 500 points and single destroy sound come one wait
		// later.
		Assert.Equal(-2, status.enemyHP);
		Play.Do("wait 1");
		Assert.Equal("SCORE: 500", Play.Label("SCORE"));
		Assert.Equal(1, Engine.sounds.Count(s => s == "EnemyStatus.destroySE"));
		Play.Do("wait 300");
		var second = GameObject.Find("Enemy(Clone)").Put(14.5f, 14, 3);
		int goods = Play.Number("GOODS");
		// The ball, moving up in z, and an enemy bullet, moving down in z, are set on the same x
		// to meet. GOODS must rise by exactly 10.
		ball.Put(-10, 12, 10, 10);
		GameObject.Find("EnemBullet(Clone)").Put(-10, 13.5f, 0, -8);
		Play.Do("wait 3");
		// The second enemy, sent right at x 14.5, has turned back at the wall.
		Assert.True(second.rigidbody.velocity.x < 0);
		Assert.Equal(goods + 10, Play.Number("GOODS"));
		ball.Put(second.transform.position.x, 12, 10, 10);
		Play.Do("wait 3");
		// Bounced off the enemy, the ball's z velocity goes from 10 to -11.
		Assert.Equal(-11, ball.rigidbody.velocity.z, 0.01f);
		var paddle = GameObject.Find("BoundBoard").transform;
		((GameObject)Object.Instantiate(((EnemyBehavior)second.GetComponent(typeof(EnemyBehavior))).enemBullet, paddle.position + new Vector3(0, 0, 1), Quaternion.identity)).SendMessage("SetDamage", 4f);
		Play.Do("wait 5", "axis Horizontal 1", "wait 10");
		Assert.Equal(0, paddle.position.x, 0.01f);
		Play.Follow(20000, () => Play.Label("C l e a r !") != null);
		Assert.NotNull(Play.Label("C l e a r !"));
		Play.Do("wait 1");
		// One wait after "C l e a r !" no Enemy remains.
		Assert.Equal(0, Play.Count("Enemy(Clone)"));
	}

	[Fact]
	public void APaddleMovingFastAsTheBallHitsSpeedsItUp() {
		Play.ToStage(1);
		Play.Do("press Jump");
		var ball = GameObject.Find("Ball").Put(0, -13, 10, -10);
		Play.Do("axis Horizontal 1", "wait 20");
		// The paddle has moved right for 20 waits when the ball meets it. The expected x speed is
		// 10 times (20/60 + 0.7), about 10.33, and z turns positive.
		Assert.Equal(10 * (20f / 60 + 0.7f), ball.rigidbody.velocity.x, 0.05f);
		Assert.True(ball.rigidbody.velocity.z > 0);
	}
}
