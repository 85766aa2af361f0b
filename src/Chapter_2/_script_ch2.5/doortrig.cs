using UnityEngine;

/// <summary>
/// Flag is true only while a Player-tagged collider is inside this trigger.
/// </summary>
public class doortrig : MonoBehaviour {
	
		public bool istrig;	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Player"){
			istrig = true;
		}
	}
	
	private void OnTriggerExit(Collider col){
		if(col.gameObject.tag == "Player"){
			istrig = false;
		}
	}
}
