/*
 * When the player enters this trigger, it sets door4's animator open flag to false, then counts
 * three seconds and disables this component, which stops its Update.
 */
using UnityEngine;

public class door4closetri : MonoBehaviour {
	
	public GameObject door4;
	
	private Animator anim;
	
	private bool istrig;
	
	private float timer = 3;
	
	// Use this for initialization
	void Start () {
		anim = door4.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(istrig == true){timer -= Time.deltaTime;}
		
		if(timer <= 0)
		{
			this.enabled=false;
			timer = 3;
		}
	}
	
	private void OnTriggerEnter(Collider col){
		if(col.gameObject.tag =="Player")
		{
			anim.SetBool("open",false);
			istrig = true;
		}
	}
}
