/*
 * Tracks an enemy's hit points and turns it into a ragdoll when they run out. The ApplyDamage call
 * that takes hp to zero or below calls Dead, which shuts off the distance triggers, patrol, chase
 * AI and gun, plays the death sound and removes the object after dieTimeAttack seconds. The last
 * hit's velocity is kept for CopyTransformsRecurse.
 */
using UnityEngine;

public class StatusMoving : MonoBehaviour {

	public int hp = 100;
	public AudioClip dieSound;
	public matchDistancel1 activation;
	public activation2 activation2;
	public PatrolBehavior patrolling;
	public runningEnemyAI chaseAi;
	public float dieTimeAttack;
	
	//deadContiniue
	public GameObject[] deadbody;
	public GameObject dinoregdoll;
	

	/// <summary>
	/// Overwritten by each ApplyDamage call and later applied as an impulse to the ragdoll's
	/// rigidbody.
	/// </summary>
	private Vector3 velocityDamage;
	
	
	//hitting sound
	public AudioClip[] hitsound;
				
	public GameObject      gun;		
		
	AS_ActionCamera       actioncam ;
	AS_RagdollReplace ragdollReplace;
	
	
	/// <summary>
	/// Hits after hp reaches zero are ignored, so this path calls Dead once. With hp 100 and damage
	/// 60, the first hit leaves 40; the second takes it to -20 and calls Dead with a random index
	/// from 0 to deadbody.Length - 1.
	/// </summary>
	public void ApplyDamage(int damage,Vector3 velocity){
		if( hp <=0){
			return;
		}
		hp -= damage;
		velocityDamage	 = velocity;
		if(hp <=0){
			Dead(Random.Range(0,deadbody.Length));
		}
		
	}
	/// <summary>
	/// Same as the overload above, but the caller chooses the index passed to Dead.
	/// </summary>
	public void ApplyDamage(int damage,Vector3 velocity,int deadIndex){
		if( hp <=0){
			return;
		}
		hp -= damage;
		velocityDamage	 = velocity;
		if(hp <=0){
			Dead(deadIndex);
		}
		
	}
	
	/// <summary>
	/// The clip plays twice: once from a new object at the given position with minDistance 20
	/// (removed when the clip ends), and once on this object's own AudioSource at volume 2.
	/// </summary>
	private void PlayAudioClip(AudioClip clip,Vector3 position,float volume){
		GameObject  go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.minDistance = 20.0f;
		source.Play();
		Destroy(go,clip.length);
		audio.PlayOneShot(clip,2.0f);
	}
	public void  Dead ( int index   ){
		activation2.enabled = false;
		activation.enabled  = false;
		patrolling.enabled  = false;
		
		//audio
		
		PlayAudioClip(dieSound,transform.position,1);
		
		
		chaseAi.enabled  = false;
		gun.SetActive(false);
		gameObject.animation.Stop("run");
		gameObject.animation.Stop("punchFrontal");
		gameObject.animation.Stop("walk");
		gameObject.animation.Stop("4LegsRoar");
		gameObject.animation.Stop("idle4Legs");
		
		// Direction 2 lays the capsule along Z, and zero radius and height shrink it to nothing
		// while FreezeAll holds the body in place.
		GetComponent<CapsuleCollider>().direction  = 2;
        GetComponent<CapsuleCollider>().radius 	  = 0;
        GetComponent<CapsuleCollider>().height 	  = 0;		
        rigidbody.constraints   =  RigidbodyConstraints.FreezeAll;
        rigidbody.useGravity = true;		
		print("Enemy dieng");
		gameObject.animation.Stop("4LegsBiteAttack");
		
		// The living mesh is hidden and dinoregdoll is shown in its place.
		GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
		dinoregdoll.SetActive(true);
		
		Destroy(gameObject,dieTimeAttack);
	}
	
	private void destroyDelay () {
		Destroy(gameObject,dieTimeAttack);
	}
	/// <summary>
	/// Copies src's world position and rotation onto dst, then recurses into each child of dst
	/// whose name matches a direct child of src. Unmatched children keep their pose. If the action
	/// camera looks at this object and a ragdoll replacement is set, the camera is retargeted and
	/// velocityDamage is pushed into the ragdoll as an impulse.
	/// </summary>
	public void CopyTransformsRecurse (Transform src, GameObject dst)  {
		dst.transform.position = src.position;
		dst.transform.rotation = src.rotation;
		
		if(actioncam && actioncam.ObjectLookAtRoot == gameObject &&  ragdollReplace != null){
			actioncam.ObjectLookAt = ragdollReplace.LootAtObject.gameObject;
			if( ragdollReplace.rigidbody){
				ragdollReplace.rigidbody.AddForce(velocityDamage, ForceMode.Impulse);
			}
		}
	    
	    foreach(Transform child in dst.transform) {
	        Transform curSrc = src.Find(child.name);
	        if (curSrc) {
	            CopyTransformsRecurse(curSrc,child.gameObject);
	        }
	    }
	    
	    
	}
	
}
