using UnityEngine;

public class standToSit : MonoBehaviour {
	public AnimationClip sit;
	public static bool isanim=false;
	// Use this for initialization
	void Start () {
		isanim = false;
	}
	
	// Update is called once per frame
	void Update () {
		// The sit clip plays once until isanim is reset elsewhere, for example by MuzzleAiSwitch.
		if(!isanim){
			animation.Play(sit.name);
			isanim = true;
		}
	}
}
