using UnityEngine;

public class cameratest : MonoBehaviour {
	
	public GameObject taget1;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Re-aimed every frame, so the camera keeps facing taget1 while either one moves.
		transform.LookAt(taget1.transform.position);
	} 
}
