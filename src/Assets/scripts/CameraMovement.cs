using UnityEngine;

/// <summary>
/// Only logs isfront, which nothing here changes.
/// </summary>
public class CameraMovement : MonoBehaviour {

	bool isfront = true;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log (isfront);
	}
}
