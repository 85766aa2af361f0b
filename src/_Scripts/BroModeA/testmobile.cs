using UnityEngine;

public class testmobile : MonoBehaviour {

	public Transform camerapos;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Re-aims every frame so the object keeps facing camerapos as either moves.
		transform.LookAt(camerapos);	
	}
}
