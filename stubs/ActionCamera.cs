// Stand-in for the outside action camera kit, not the kit itself: only the members StatusMoving uses.
using UnityEngine;

public class AS_ActionCamera : MonoBehaviour {
	public GameObject ObjectLookAtRoot, ObjectLookAt;
}

public class AS_RagdollReplace : MonoBehaviour {
	public Transform LootAtObject;
}
