using UnityEngine;

public class ch2coldetect : MonoBehaviour {
	
	public bool isflashed;
	public bool isflashed1;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Each entry overwrites both flags, so any other tag clears them. Leaving the trigger changes
	/// nothing.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "flashlight")
		{
			isflashed = true;
		}
		else
			isflashed = false;
		
		
		if (col.gameObject.tag == "flashlight1")
		{
			isflashed1 = true;
		}
		else
			isflashed1 = false;
	}
}
