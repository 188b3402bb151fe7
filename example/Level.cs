/*
 * Every builder starts from Point, a bare named object at a world position, and hangs parts under
 * it with Child. Enemy and Guard both begin with Soldier and add their own scripts to that same
 * object, so they share its body, muzzle, clips and sounds. Reinforcements builds its helicopter
 * through Helicopter and keeps the helicopter's GameObject.
 */
using UnityEngine;

// Builds the level in code, as its scene would: the objects, their components and public fields.
public static class Level {
	/// <summary>
	/// Clips and sounds carry nothing but a name; Program's clip printout and the printed sound
	/// lines identify them by that name alone.
	/// </summary>
	static AnimationClip Clip(string name) => new AnimationClip { name = name };
	static AudioClip Sound(string name) => new AudioClip { name = name };

	/// <summary>
	/// The world position is set first, then the parent, and setting the parent keeps the world
	/// position, so height stays an offset along world up even under a turned parent.
	/// </summary>
	static GameObject Child(GameObject parent, string name, bool active = true, float height = 0) {
		GameObject child = new GameObject(name);
		child.transform.position = parent.transform.position + new Vector3(0, height, 0);
		child.transform.parent = parent.transform;
		child.SetActive(active);
		return child;
	}
	/// <summary>
	/// A top-level object with only its Transform, used for the player, patrol points, the landing
	/// point and the drop points.
	/// </summary>
	static Transform Point(string name, Vector3 at) {
		Transform point = new GameObject(name).transform;
		point.position = at;
		return point;
	}
	/// <summary>
	/// The capsule gives rays something to hit, and the name "Player" is how soldiers and
	/// activators find it.
	/// </summary>
	public static GameObject Player(Vector3 at) => Point("Player", at).gameObject.AddComponent<CapsuleCollider>().gameObject;

	// A soldier with its chase AI; the "Player" object is made first.
	public static runningEnemyAI Soldier(string name, Vector3 at) {
		GameObject go = Point(name, at).gameObject;
		go.AddComponent<Animation>();
		go.AddComponent<Rigidbody>();
		go.AddComponent<AudioSource>();
		go.AddComponent<CapsuleCollider>();
		// This child holds the soldier's only SkinnedMeshRenderer, off the root, so it is reached
		// through GetComponentInChildren.
		Child(go, "Body", true, 1).AddComponent<SkinnedMeshRenderer>();
		runningEnemyAI ai = go.AddComponent<runningEnemyAI>();
		ai.muzzleFlash = Child(go, "Muzzle");
		ai.model = ai.zombieForDist = go.transform;
		// GameObject.Find gives null without an active "Player", and reading transform from null
		// then throws a NullReferenceException.
		ai.playerForDist = GameObject.Find("Player").transform;
		ai.moveAnim = Clip("run");
		ai.attackAnim = Clip("Fire_standing");
		ai.idleAnim = Clip("idle");
		ai.zombieFootStep = Sound("zombieFootStep");
		ai.zombieAttack1 = Sound("zombieAttack1");
		ai.zombieAttack2 = Sound("zombieAttack2");
		ai.playerHit1 = Sound("playerHit1");
		ai.playerHit2 = Sound("playerHit2");
		return ai;
	}

	// A patrolling soldier that wakes within 20 units, takes damage and dies into its ragdoll.
	public static StatusMoving Enemy(string name, Vector3 at) {
		runningEnemyAI ai = Soldier(name, at);
		GameObject go = ai.gameObject;
		StatusMoving status = go.AddComponent<StatusMoving>();
		matchDistancel1 range = status.activation = go.AddComponent<matchDistancel1>();
		activation2 wake = status.activation2 = go.AddComponent<activation2>();
		// One PatrolBehavior is shared by status and wake, so either can switch the same patrol
		// off.
		PatrolBehavior patrol = status.patrolling = wake.patrolling = go.AddComponent<PatrolBehavior>();
		// Two points 4 units either side on x; PatrolBehavior starts at index 0, so from (0, 0, 0)
		// it walks to (-4, 0, 0) first, 2 s at its default 2 units a second.
		patrol.patrolPoints = new[] { Point(name + "Point1", at + new Vector3(-4, 0, 0)), Point(name + "Point2", at + new Vector3(4, 0, 0)) };
		range.muzzle = wake.muzzle = ai.muzzleFlash;
		range.player = wake.player = GameObject.Find("Player");
		range.enemy = wake.enemy = go;
		range.chaseAi = wake.chaseAi = status.chaseAi = ai;
		// Both activators get the same muzzle, player, soldier, chase AI and a range of 20 units.
		range.distance = wake.distance = 20;
		status.dieSound = Sound("dieSound");
		status.dieTimeAttack = 3;
		status.deadbody = new GameObject[0];
		status.gun = Child(go, "Gun");
		status.dinoregdoll = Child(go, "Ragdoll", false);
		// The names matter: the tests expect CopyTransformsRecurse to give this Body the soldier's
		// Body pose, while Hat, which the soldier lacks, keeps its place.
		Child(status.dinoregdoll, "Body");
		Child(status.dinoregdoll, "Hat", true, 2);
		return status;
	}

	// A soldier on guard that fires for a while, then sits.
	public static MuzzleAiSwitch Guard(Vector3 at) {
		runningEnemyAI ai = Soldier("Guard", at);
		MuzzleAiSwitch guard = ai.gameObject.AddComponent<MuzzleAiSwitch>();
		// The sitting script goes on the guard's own object, next to its chase AI.
		guard.stoper = ai.gameObject.AddComponent<standToSit>();
		guard.stoper.sit = Clip("sit");
		guard.ai = ai;
		guard.muzzleFlash = ai.muzzleFlash;
		return guard;
	}

	public static HeliAI Helicopter(Vector3 at, Vector3 target) {
		GameObject heli = Point("Helicopter", at).gameObject;
		HeliAI ai = heli.AddComponent<HeliAI>();
		ai.target = Point("LandingPoint", target);
		ai.verticalDistance = -10;
		// At 10 units a second a 0.02 s frame moves at most 0.2 units, the step the tests check.
		ai.maxMovementSpeed = 10;
		// Program finds the rotors again by the names TopFan and BackFan, so renaming them breaks
		// its printout.
		heli.AddComponent<HeliMainWing>().topfan = Child(heli, "TopFan");
		heli.AddComponent<HeliBackWingSpin>().backFan = Child(heli, "BackFan");
		return ai;
	}

	// The activator is made first, so that it hides the helicopter before the helicopter starts.
	public static heliactivator Reinforcements(GameObject one, GameObject two, GameObject three, Vector3 at, Vector3 target) {
		heliactivator activator = new GameObject("HeliActivator").AddComponent<heliactivator>();
		activator.one = one;
		activator.two = two;
		activator.three = three;
		activator.helicopter = Helicopter(at, target).gameObject;
		// The four drop points sit at the landing target itself; the tests expect them hidden
		// while the helicopter flies in and all shown after it lands.
		activator.oneHeli = Point("HeliEnemy1", target).gameObject;
		activator.twoHeli = Point("HeliEnemy2", target).gameObject;
		activator.threeHeli = Point("HeliEnemy3", target).gameObject;
		activator.fourHeli = Point("HeliEnemy4", target).gameObject;
		return activator;
	}
}
