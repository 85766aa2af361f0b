using UnityEngine;

public class door8closetri : MonoBehaviour {
	
	public GameObject door8;
	private Animator anim;
	
	// Use this for initialization
	void Start () {
		anim = door8.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	private void OnTriggerEnter(Collider col){
		// Only ever sets door8's open flag false.
		if(col.gameObject.tag =="Player")
		{anim.SetBool("open",false);}
	}
}
