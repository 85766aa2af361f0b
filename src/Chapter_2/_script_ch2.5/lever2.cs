/*
 * While the player is in the linked levertrig, holding Space raises this lever 0.001 per frame. At
 * the top, pullontop turns true for other scripts to poll until a new Space press drops the lever.
 */
using UnityEngine;

public class lever2 : MonoBehaviour {
	
	public levertrig levertrigscpt;
	
	public bool pullontop;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
	{	
		if(levertrigscpt.istrig == true){
			
			if(transform.position.y >= 2.25f){
				if(transform.position.y <=2.55 && Input.GetKey (KeyCode.Space)){
					transform.position += new Vector3 (0,0.001f,0);
				}
				}
			
			if(transform.position.y >= 2.55f){
				pullontop = true;
				// GetKeyDown needs a fresh press, so the hold that raised the lever cannot also
				// drop it; 2.55 minus 0.3 lands under 2.26 and clears the flag.
				if(Input.GetKeyDown (KeyCode.Space)){
					transform.position -= new Vector3 (0,0.3f,0);
					if(transform.position.y <= 2.26f)
					{pullontop = false;}
					}
			}
		}
	}
}
