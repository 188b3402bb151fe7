/*
 * Each test starts from an emptied engine and cleared AI flags, makes a player at the origin,
 * builds its part of the level with Level, then advances time with Run and checks positions, flags
 * and printed lines. Heard captures standard output, which is where the stub engine writes each
 * sound, so sound checks are string checks on what Run returns.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state and the engine's scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its part of the level as the example does and steps 0.02 s frames.
public class LevelTests {
	GameObject player;

	public LevelTests() {
		// Clear empties the scene and pending calls, sets the clock to 0 and reseeds Random, so
		// every test starts at time 0 with the same numbers.
		Engine.Clear();
		// These flags are static on runningEnemyAI and would otherwise carry over from the
		// previous test.
		runningEnemyAI.isEnemyHitDown = runningEnemyAI.isZombieHitPlayer = false;
		player = Level.Player(new Vector3());
	}

	// What is printed while act runs, the sounds among it.
	static string Heard(Action act) {
		// Console.Out is swapped for a StringWriter while act runs and put back after, so
		// everything printed comes back as one string.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		act();
		Console.SetOut(console);
		return output.ToString();
	}
	static string Run(float seconds) => Heard(() => {
		// Rounding turns a float quotient such as 2.98 / 0.02 into a whole 149 frames rather than
		// truncating one short.
		for (int i = 0; i < Math.Round(seconds / 0.02f); i++) Engine.Frame(0.02f);
	});
	static Vector3 At(float x, float z) => new Vector3(x, 0, z);

	// The enemy soldiers.
	[Fact]
	public void ChaseStaysFrozenOutOfRangeThenRunsAtThePlayerAndSteps() {
		// At 61 units the soldier is expected to stay frozen in place; at 30 it is expected to
		// run.
		player.transform.position = At(61, 0);
		runningEnemyAI ai = Level.Soldier("Enemy", At(0, 0));
		Run(0.02f);
		Assert.True(ai.rigidbody.constraints == RigidbodyConstraints.FreezeAll && ai.transform.position.x == 0);
		player.transform.position = At(30, 0);
		Assert.DoesNotContain("zombieFootStep", Run(2));
		// A yaw near 90 degrees faces +x, toward the player at (30, 0, 0).
		Assert.InRange(ai.transform.eulerAngles.y, 89, 92);
		Assert.InRange(ai.transform.position.x, 9, 10);
		Assert.True(ai.animation.IsPlaying("run"));
		// The first footstep is heard in the two frames after the first 2 s, not before.
		Assert.Contains("Enemy plays zombieFootStep", Run(0.04f));
	}

	[Fact]
	public void AttackFreezesOnceThenFiresAndHitsThePlayer() {
		// Three units away counts as within attack range on the very first frame.
		runningEnemyAI ai = Level.Soldier("Enemy", At(0, 3));
		Run(0.02f);
		Assert.True(runningEnemyAI.isEnemyHitDown && ai.rigidbody.constraints == RigidbodyConstraints.FreezeAll);
		string heard = Run(5);
		Assert.True(ai.muzzleFlash.activeSelf && ai.animation.IsPlaying("Fire_standing") && runningEnemyAI.isZombieHitPlayer);
		Assert.Equal(3, heard.Split("Enemy plays zombieAttack1").Length - 1);
		Assert.Matches("Enemy plays playerHit[12]", heard);
		// No object named "One shot audio", the name Unity's PlayClipAtPoint gives its temporary
		// sound object, may be left behind.
		Assert.False(GameObject.Find("One shot audio"));
		player.transform.position = At(0, 13);
		Run(3);
		// With the player moved 10 units away, the soldier must close to within attackDist in 3 s,
		// and the hit-down flag is expected to clear.
		Assert.InRange(Vector3.Distance(ai.transform.position, player.transform.position), 0, ai.attackDist);
		Assert.False(runningEnemyAI.isEnemyHitDown);
	}

	[Fact]
	public void DamageKillsAtZeroOnceAndTheRagdollTakesOver() {
		StatusMoving enemy = Level.Enemy("Enemy", At(0, 50));
		Run(0.02f);
		enemy.ApplyDamage(60, new Vector3());
		// The enemy starts at 100, so 60 leaves 40, and the next 60 kills at -20.
		Assert.Equal(40, enemy.hp);
		Assert.Contains("Enemy plays dieSound", Heard(() => enemy.ApplyDamage(60, new Vector3(), 0)));
		Assert.False(enemy.chaseAi.enabled || enemy.activation.enabled || enemy.activation2.enabled || enemy.patrolling.enabled || enemy.gun.activeSelf || enemy.GetComponentInChildren<SkinnedMeshRenderer>().enabled);
		Assert.True(enemy.dinoregdoll.activeSelf && enemy.GetComponent<CapsuleCollider>().radius == 0 && enemy.rigidbody.constraints == RigidbodyConstraints.FreezeAll);
		// Damage after death is expected to be silent and ignored, leaving hp at -20.
		Assert.Equal("", Heard(() => enemy.ApplyDamage(60, new Vector3())));
		Assert.Equal(-20, enemy.hp);
		// Death came at 0.02 s and dieTimeAttack is 3, so at 3.00 s the object still exists and
		// the next frame, 3.02 s, destroys it.
		Run(2.98f);
		Assert.True(enemy.gameObject);
		Run(0.02f);
		Assert.False(enemy.gameObject);
	}

	[Fact]
	public void RagdollPoseCopiesMatchedChildrenAndKeepsTheRest() {
		StatusMoving enemy = Level.Enemy("Enemy", At(0, 50));
		Transform ragdoll = enemy.dinoregdoll.transform, body = enemy.transform.Find("Body"), hat = ragdoll.Find("Hat");
		// The ragdoll root is moved away to show that the copy sets it back to the soldier's
		// position (0, 0, 50).
		ragdoll.position = At(5, 0);
		body.position = new Vector3(1, 2, 3);
		body.rotation = Quaternion.Euler(0, 90, 0);
		Vector3 hatAt = hat.localPosition;
		enemy.CopyTransformsRecurse(enemy.transform, enemy.dinoregdoll);
		Assert.Equal("(0.0, 0.0, 50.0)", ragdoll.position.ToString());
		Assert.Equal("(1.0, 2.0, 3.0)", ragdoll.Find("Body").position.ToString());
		Assert.Equal("(0.0, 90.0, 0.0)", ragdoll.Find("Body").eulerAngles.ToString());
		Assert.Equal(hatAt, hat.localPosition);
	}

	[Fact]
	public void RangeActivationSwitchesChaseAndMuzzleOnWithinDistance() {
		StatusMoving enemy = Level.Enemy("Enemy", At(0, 30));
		// With activation2 off, only the range activation decides: 30 units is outside its 20, 15
		// is inside.
		enemy.activation2.enabled = false;
		Run(0.02f);
		Assert.False(enemy.chaseAi.enabled || enemy.chaseAi.muzzleFlash.activeSelf);
		player.transform.position = At(0, 15);
		Run(0.02f);
		Assert.True(enemy.chaseAi.enabled && enemy.chaseAi.muzzleFlash.activeSelf);
	}

	[Fact]
	public void PatrolWalksItsPointsUntilThePlayerComes() {
		player.transform.position = At(0, -50);
		StatusMoving enemy = Level.Enemy("Enemy", At(0, 0));
		// At 2 units a second the soldier reaches -4 after 2 s, then is back at 0 on its way to +4
		// after 2 s more.
		Run(2);
		Assert.Equal(-4, enemy.transform.position.x, 1);
		Run(2);
		Assert.Equal(0, enemy.transform.position.x, 1);
		// Playing the firing clip is expected to show the muzzle while the chase stays off, until
		// the player comes within 20 units.
		enemy.animation.Play("Fire_standing");
		Run(0.02f);
		Assert.True(enemy.chaseAi.muzzleFlash.activeSelf && !enemy.chaseAi.enabled);
		player.transform.position = At(0, -15);
		Run(0.02f);
		Assert.True(enemy.chaseAi.enabled && !enemy.patrolling.enabled);
	}

	[Fact]
	public void TheGuardFiresThenSitsInTurn() {
		// With the player 100 units away the guard is checked at 1 s firing, at 3 s sitting, at 5
		// s firing again.
		player.transform.position = At(0, 100);
		MuzzleAiSwitch guard = Level.Guard(At(0, 0));
		Run(1);
		Assert.True(guard.ai.enabled && guard.muzzleFlash.activeSelf && !guard.stoper.enabled);
		Run(2);
		Assert.True(!guard.ai.enabled && !guard.muzzleFlash.activeSelf && guard.stoper.enabled && guard.animation.IsPlaying("sit"));
		Run(2);
		Assert.True(guard.ai.enabled && guard.muzzleFlash.activeSelf && !guard.stoper.enabled);
	}

	[Fact]
	public void TheHelicopterComesOnceAllThreeTargetsAreGone() {
		GameObject one = new GameObject("One"), two = new GameObject("Two"), three = new GameObject("Three");
		heliactivator heli = Level.Reinforcements(one, two, three, At(0, 50), At(0, 0));
		GameObject.Destroy(one);
		GameObject.Destroy(two);
		// The two destroys take effect during this second, yet the helicopter stays hidden while
		// one target remains.
		Run(1);
		Assert.False(heli.helicopter.activeSelf);
		GameObject.Destroy(three);
		// Within two frames of the last target going, the helicopter shows and the drop points are
		// hidden; 3.8 s later all four are shown.
		Run(0.04f);
		Assert.True(heli.helicopter.activeSelf && !heli.oneHeli.activeSelf);
		Run(3.8f);
		Assert.True(heli.oneHeli.activeSelf && heli.twoHeli.activeSelf && heli.threeHeli.activeSelf && heli.fourHeli.activeSelf);
	}

	// The helicopter, which flies to 10 units above its target.
	[Fact]
	public void TheHelicopterFliesNoFasterThanMaxSpeedEitherWay() {
		// The first frame moves 0.2 units toward -x; one unit short of the target a frame moves
		// only 0.02.
		HeliAI heli = Level.Helicopter(new Vector3(0, 10, 0), At(-100, 0));
		Run(0.02f);
		Assert.Equal(-0.2f, heli.transform.position.x, 3);
		heli.transform.position = new Vector3(-99, 10, 0);
		Run(0.02f);
		Assert.Equal(-99.02f, heli.transform.position.x, 3);
		Run(9.96f);
		Assert.True(heli.heliArrival);
		Run(0.02f);
		// One frame after arriving both flags read false, and the jump-out flag is set again
		// within the next second.
		Assert.False(heli.heliArrival || heli.heliEnemiesJumpOut);
		Run(1);
		Assert.True(heli.heliEnemiesJumpOut);
	}

	[Fact]
	public void RotorsTurnByWingsSpeed() {
		HeliAI heli = Level.Helicopter(At(0, 0), At(0, 0));
		// One 0.02 s frame turns the top fan 20 degrees about z and the back fan 20 about x.
		Run(0.02f);
		Assert.Equal("(0.0, 0.0, 20.0)", heli.transform.Find("TopFan").eulerAngles.ToString());
		Assert.Equal("(20.0, 0.0, 0.0)", heli.transform.Find("BackFan").eulerAngles.ToString());
	}
}
