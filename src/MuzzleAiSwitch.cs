using UnityEngine;

public class MuzzleAiSwitch : MonoBehaviour {
	
	public GameObject muzzleFlash;
	public runningEnemyAI ai;
	public standToSit stoper;
	private bool isSitting;
	// Use this for initialization
	void Start () {
	
	}
	void offAI(){
	isSitting = true;
	}
	
	void offStoper(){
	isSitting=false;
	}
	void offAnim(){
	animation.Stop("From_squat_to_standing");
	}
	// Update is called once per frame
	void Update () {
	// Each call is queued only when none is waiting, so the unit fires with its AI on for 2 seconds,
	// then it stops and sits for 2 seconds.
	if(!isSitting){
	muzzleFlash.SetActive(true);
	// Clearing the shared static flag makes every standToSit play its sit clip again.
	standToSit.isanim=false;
	stoper.enabled=false;
	ai.enabled=true;
	if(!IsInvoking("offAI")) Invoke("offAI",2.0f);
	}
	
	if(isSitting){
	ai.enabled=false;
	muzzleFlash.SetActive(false);
	stoper.enabled=true;
	if(!IsInvoking("offAnim")) Invoke("offAnim",0.5f);
	if(!IsInvoking("offStoper")) Invoke("offStoper",2.0f);
	}
	}
}
