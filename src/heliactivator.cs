using UnityEngine;

public class heliactivator : MonoBehaviour {
	
	public GameObject helicopter;
	public GameObject one;
	public GameObject two;
	public GameObject three;
	public GameObject oneHeli;
	public GameObject twoHeli;
	public GameObject threeHeli;
	public GameObject fourHeli;
	
	
	// Use this for initialization
	void Start () {
	// The helicopter and all four heli objects start hidden.
	helicopter.SetActive(false);
	oneHeli.SetActive(false);
	twoHeli.SetActive(false);
	threeHeli.SetActive(false);
	fourHeli.SetActive(false);
	}
	void delayShow(){
	oneHeli.SetActive(true);
	twoHeli.SetActive(true);
	threeHeli.SetActive(true);
	fourHeli.SetActive(true);
	}
	// Update is called once per frame
	void Update () {
	// Destroyed objects compare as null, so this becomes true once all three targets are gone.
	// From then on, a new Invoke is queued whenever none is waiting.
	if(!one && !two && !three){
	helicopter.SetActive(true);
	if(!IsInvoking("delayShow")) Invoke("delayShow",3.8f);
	}
	}
}
