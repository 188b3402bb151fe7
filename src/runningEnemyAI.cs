/*
 * Drives one enemy toward the player and makes it attack within attackDist. Each frame, Update
 * first picks the run or attack clip and turns toward the player. Then, only while the two
 * distance transforms are within zombieActivationDistance, it pauses on first contact, moves the
 * rigidbody, or attacks with muzzle flash and sound. Delayed Invoke calls clear the flags that
 * keep sounds and hits from repeating every frame.
 */
using UnityEngine;
using System.Collections;

public class runningEnemyAI : MonoBehaviour {

public GameObject muzzleFlash;


public Transform player;	
public AnimationClip moveAnim;
public AnimationClip attackAnim;
public AnimationClip idleAnim;
public AudioClip zombieFootStep;
public AudioClip zombieAttack1;
public AudioClip zombieAttack2; 
public AudioClip playerHit1;  
public AudioClip playerHit2;
public Transform model;
private Transform _me;
public Transform zombieForDist;
public Transform playerForDist;

public float attackDist = 5.0f;
public int zombieActivationDistance = 60;
public float localSpeed = 5.0f;
private float tempspeed;
private bool isZombieHit = false;
private bool isZombieRun = false;
/// <summary>
/// Static, so one value is shared by every runningEnemyAI; any chasing enemy clears it.
/// </summary>
public static bool isZombieHitPlayer;
public bool isDrawBloodTexture;
/// <summary>
/// Static: one enemy's hit-down pause is seen by all enemies until ReloadAnimStop clears it.
/// </summary>
public static bool isEnemyHitDown;
private bool isEnemyReloadComplete;
public static bool isAttacked = false;
public static bool isAttck;
public static bool isEnemyAttack;
private float time;
private float alpha;
public bool attack;
private bool checkAudio = true;
private float damage = 0.5f;

void Start(){
Time.timeScale = 1;
// Needs an object named Player in the scene when this starts.
player =  GameObject.Find("Player").transform;
tempspeed = localSpeed;
	
	if (!_me){
		_me = transform;
	}
	model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
	model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
	model.animation[idleAnim.name].wrapMode = WrapMode.Once;
}	 

void Update () {
// The Slerp fraction Time.deltaTime*9 is about 0.15 of the remaining turn per frame at 60 fps.
// Keeping only the Y angle stops the body from tilting.
if(Vector3.Distance(_me.position, player.position) >= attackDist){
		model.animation.Play(moveAnim.name);
		attack = false;
		isAttck = false;
		_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime*9);
			_me.eulerAngles = new Vector3 (0,_me.eulerAngles.y,0);
			model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
			}
			else{
			model.animation.Play(attackAnim.name);
			model.animation.Stop(moveAnim.name);
			attack = true;
			}
			
// Zombie Activation Distance
	if(Vector3.Distance(playerForDist.position , zombieForDist.position) <= zombieActivationDistance	){
			// isEnemyReloadComplete is only ever set here, so this pause runs at most once per
			// enemy.
			if(Vector3.Distance(_me.position, player.position) <= attackDist && !isEnemyHitDown && !isEnemyReloadComplete){	
			isEnemyHitDown = true;
			model.animation.Stop(attackAnim.name);					
			Invoke("ReloadAnimStop",2.0f);
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			rigidbody.useGravity =false;
			isEnemyReloadComplete = true;
	}
	else	if(Vector3.Distance(_me.position, player.position) > attackDist && !isEnemyHitDown){
			rigidbody.useGravity =false;
				// Movement waits while any hit or fall clip is playing on the model.
				if(!model.animation.IsPlaying("hit1") && !model.animation.IsPlaying("fallBack") && !model.animation.IsPlaying("fallToFace")){
				model.animation.Stop(attackAnim.name);
				localSpeed = tempspeed;
				rigidbody.constraints = RigidbodyConstraints.None;
				isZombieHitPlayer=false;
				_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime*9);
				_me.eulerAngles = new Vector3 (0,_me.eulerAngles.y,0);
				// With localSpeed 5 and a 0.02 second frame, this moves the body 0.1 units
				// forward.
				Vector3 speed = _me.TransformDirection(0, 0, localSpeed);
				
				rigidbody.MovePosition(rigidbody.position + speed *Time.deltaTime);
				model.animation.Play(moveAnim.name);
				// The footstep is queued once per run and allowed again only after Attack clears
				// isZombieRun.
				if(!isZombieRun){
				isZombieRun=true;
				Invoke("ZombieRun",2.0f);
				}
				
			}
}
	/////// zombie attack animation     				 
	else	if(Vector3.Distance(_me.position, player.position) <= attackDist){		
						localSpeed = 0.0f;
						isAttck = true;
						StartCoroutine(AttackAnimation());
						muzzleFlash.SetActive(true);
						isEnemyAttack = true;
									// checkAudio limits the attack sound to once every 2 seconds.
									// SoldierHitPlayer sets it back.
									if(checkAudio){
									PlayAudioClip(zombieAttack1,transform.position,1);
									checkAudio=false;
									Invoke("SoldierHitPlayer",2.0f);
									}
									
						Attack();		
						
						rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			}
			else{
				// Reached when the player is beyond attackDist while the hit-down flag is set; no
				// movement happens this frame.
				model.animation[attackAnim.name].layer = -1;
				localSpeed = tempspeed;	
			}
			
		}
			else{
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			}
}
/// <summary>
/// Called with localSpeed at 0, so it only turns the enemy. The raycast hits whatever collider lies
/// toward the player. Random.Range(0,5) gives a 1 in 5 chance per frame of a hit. A pending
/// ZombieHitPlayer blocks another until PlayAudioClip clears isZombieHit.
/// </summary>
private void Attack(){
_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime*9);
			_me.eulerAngles = new Vector3 (0,_me.eulerAngles.y,0);
			Vector3 speed = _me.TransformDirection(0, 0, localSpeed);
			rigidbody.MovePosition(rigidbody.position + speed *Time.deltaTime);
			isZombieRun=false;
			if(model.animation.IsPlaying(attackAnim.name)){
			
			
			Vector3 fwd = player.position - transform.position;
			RaycastHit hit;		
			int rand = Random.Range(0,5);
			if(Physics.Raycast(transform.position,fwd,out hit)){
				
			if(rand==0){
				isZombieHitPlayer=true;
				Vector3 direction = hit.point - transform.position;
				Vector3 newDir = Vector3.Reflect(direction,hit.normal);
				Debug.DrawLine(transform.position ,hit.point, Color.red);
				Debug.DrawRay(hit.point, newDir,Color.green);				
				if(!isZombieHit){				
				isZombieHit=true;
				Invoke("ZombieHitPlayer",1.3f);
						 }
				}
			}
			
			} 
}

/// <summary>
/// Started every frame the attack branch runs. It cross-fades this object's own Animation to the
/// attack clip, then only waits out the clip's length.
/// </summary>
IEnumerator AttackAnimation(){
	animation.CrossFade(attackAnim.name);
	yield return new WaitForSeconds(animation[attackAnim.name].length);
}
	/////sound effect
	IEnumerator delaySound(){
	yield return new WaitForSeconds(3);
	}
void SoldierHitPlayer(){
	checkAudio=true;
	print("invoke called");
}
void ZombieRun(){
	PlayAudioClip(zombieFootStep,transform.position,1);
}
void ZombieHitPlayer(){
	PlayAudioClip(Random.Range(0,2)==0 ? playerHit1 : playerHit2,transform.position,1);
}
void ReloadAnimStop(){
isEnemyHitDown = false;
}		
/// <summary>
/// Apart from playing the clip, this clears isZombieHit so Attack can queue another hit sound.
/// </summary>
void PlayAudioClip(AudioClip clip,Vector3 position,float volume){
		GameObject go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.minDistance = 20.0f;
		source.Play();
		Destroy(go,clip.length);
		audio.PlayOneShot(clip,2.0f);
		isZombieHit = false;
	}
}
