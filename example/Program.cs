/*
 * Main builds the level through Level, then drives Engine.Frame by hand: each frame it steps the
 * player, runs the engine, fires the scripted shots due on that frame and, every 50th frame,
 * prints the state. Shoot wraps StatusMoving.ApplyDamage and, on the shot that kills, copies the
 * soldier's pose into its ragdoll. Clips reports what an Animation plays, checked against the
 * names in clips.
 */
using System;
using System.Linq;
using UnityEngine;

// The start: plays the level for 27 s at 50 frames a second and prints each object's state once a
// second. The player walks up to the soldiers and shoots them; the engine prints the sounds.
public static class Program {
	/// <summary>
	/// Only these names are checked; a clip playing under any other name, such as idle, prints as
	/// nothing.
	/// </summary>
	static readonly string[] clips = { "run", "Fire_standing", "sit", "From_squat_to_standing" };

	public static void Main() {
		GameObject player = Level.Player(new Vector3(0, 0, -30));
		StatusMoving[] enemies = { Level.Enemy("Enemy1", new Vector3(-8, 0, 0)), Level.Enemy("Enemy2", new Vector3(0, 0, 0)), Level.Enemy("Enemy3", new Vector3(8, 0, 0)) };
		MuzzleAiSwitch guard = Level.Guard(new Vector3(25, 0, 10));
		heliactivator reinforcements = Level.Reinforcements(enemies[0].gameObject, enemies[1].gameObject, enemies[2].gameObject, new Vector3(-150, 60, 100), new Vector3(0, 0, 20));
		HeliAI heli = reinforcements.helicopter.GetComponent<HeliAI>();
		GameObject[] heliEnemies = { reinforcements.oneHeli, reinforcements.twoHeli, reinforcements.threeHeli, reinforcements.fourHeli };

		// 1350 frames of 0.02 s make the 27 s, and frame 50 gives the first printout at 1.00 s.
		for (int frame = 1; frame <= 1350; frame++) {
			// 3 units a second while z is below -12: from -30 that is 18 units, about 6 s or 300
			// frames, after which the player stands.
			if (player.transform.position.z < -12) player.transform.position += new Vector3(0, 0, 3 * 0.02f);
			Engine.Frame(0.02f);
			// Frame 500 is 10.00 s; the shots then follow every half second.
			if (frame == 500) Shoot(enemies[0], 100, -1);
			if (frame == 525) Shoot(enemies[1], 50, 0);
			if (frame == 550) Shoot(enemies[0], 100, -1);
			if (frame == 575) Shoot(enemies[1], 50, 0);
			if (frame == 600) Shoot(enemies[2], 100, -1);
			if (frame % 50 != 0) continue;
			Console.WriteLine($"{Time.time:F2}s Player at {player.transform.position}");
			// A destroyed enemy converts to false, so it drops out of the printout once its object
			// is gone.
			foreach (StatusMoving e in enemies.Where(e => e)) {
				Console.WriteLine($"  {e.name} at {e.transform.position}: hp {e.hp}, chase {e.chaseAi.enabled}, patrol {e.patrolling.enabled}, muzzle {e.chaseAi.muzzleFlash.activeSelf}, {Clips(e.animation)}, {e.rigidbody.constraints}, ragdoll {e.dinoregdoll.activeSelf}");
			}
			Console.WriteLine($"  Guard at {guard.transform.position}: AI {guard.ai.enabled}, stoper {guard.stoper.enabled}, muzzle {guard.muzzleFlash.activeSelf}, {Clips(guard.animation)}");
			Console.WriteLine($"  Helicopter at {heli.transform.position}: shown {heli.gameObject.activeSelf}, heliArrival {heli.heliArrival}, heliEnemiesJumpOut {heli.heliEnemiesJumpOut}, heli enemies shown {heliEnemies.Count(h => h.activeSelf)}, topfan {heli.transform.Find("TopFan").eulerAngles}, backFan {heli.transform.Find("BackFan").eulerAngles}");
		}
	}

	static string Clips(Animation animation) => "playing " + (clips.Any(animation.IsPlaying) ? string.Join("+", clips.Where(animation.IsPlaying)) : "nothing");

	// The player's weapon: the overload with deadIndex when one is given, else the other.
	static void Shoot(StatusMoving enemy, int damage, int deadIndex) {
		Vector3 hitVelocity = new Vector3(0, 2, 5);
		// Taken before the damage, so only the shot that brings hp from above 0 to 0 or less
		// copies the pose: Enemy2 goes 100 to 50 at frame 525 and 50 to 0 at frame 575, and only
		// the second shot copies; Enemy1's second 100 at frame 550 finds it already dead.
		bool alive = enemy.hp > 0;
		// A negative deadIndex selects the two-argument overload.
		if (deadIndex < 0) enemy.ApplyDamage(damage, hitVelocity);
		else enemy.ApplyDamage(damage, hitVelocity, deadIndex);
		Console.WriteLine($"{Time.time:F2}s Player shoots {enemy.name} for {damage}: hp {enemy.hp}");
		if (!alive || enemy.hp > 0) return;
		enemy.CopyTransformsRecurse(enemy.transform, enemy.dinoregdoll);
		foreach (Transform part in enemy.dinoregdoll.transform) Console.WriteLine($"  {enemy.name} ragdoll {part.name} at {part.position}");
	}
}
