/*
 * On each trigger entry, sets a flag for each flashlight tag and clears it for other tags. On
 * corcol it sets js, which is never cleared here.
 */
using UnityEngine;

public class coldetect : MonoBehaviour {

	public bool isflashed;
	public bool isflashed1;
	public bool js;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
		
		if (col.gameObject.tag == "flashlight") {
						isflashed = true;
				} else {isflashed = false;}
		if (col.gameObject.tag == "flashlight1") {
			isflashed1 = true;
		} else {isflashed1 = false;}


		if (col.gameObject.tag == "corcol") {
				Debug.Log("istrig");
					js = true;
					
				} 

	}
}
