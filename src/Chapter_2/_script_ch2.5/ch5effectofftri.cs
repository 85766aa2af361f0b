using UnityEngine;

public class ch5effectofftri : MonoBehaviour {
	
	public GameObject playercamera;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnTriggerEnter (Collider col){
		// Player entry disables ambient obscurance on the camera; nothing here turns it back on.
		if (col.gameObject.tag == "Player"){
		playercamera.GetComponent<UnityStandardAssets.ImageEffects.ScreenSpaceAmbientObscurance>().enabled =false;
		}
	}
}
