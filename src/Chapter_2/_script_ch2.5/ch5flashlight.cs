using UnityEngine;

public class ch5flashlight : MonoBehaviour {
	
	private Light thislight;
	
	private float timer = 2;
	
	// Use this for initialization
	void Start () {
		thislight = GetComponent<Light>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// F must be held 2 seconds to light it; releasing F darkens it and rearms the 2-second
		// hold.
		if(Input.GetKey(KeyCode.F))
		{timer -= Time.deltaTime;}
		
		if (timer<=0)
		{thislight.intensity = 1;}
		if (Input.GetKeyUp(KeyCode.F))
		{
			thislight.intensity = 0;
			timer = 2;	
		}
	}
}
