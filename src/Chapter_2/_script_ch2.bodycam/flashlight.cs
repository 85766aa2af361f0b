/*
 * Turns this light with horizontal mouse movement. On F it plays a timed flicker: minlight for
 * about 2.2 seconds, startlight for 0.3, maxlight for 0.2, then startlight again with the timers
 * reset.
 */
using UnityEngine;

public class flashlight : MonoBehaviour {
	
	private Light Thislight;
	private float startlight;
	
	private bool lighton;
	private float minlight = 0.5f;
	private float maxlight = 1.8f;
	
	private float brighttime = 0.2f;
	private float thebrightest = 2.5f;
	
	
	
	// Use this for initialization
	void Start () {
		Thislight = GetComponent<Light>();	
		Thislight.intensity = startlight;
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Rotate(0,Input.GetAxis("Mouse X") * 2,0);
		
		if(Input.GetKeyDown(KeyCode.F)){lighton = true;}
		
		if(lighton)
		{
			// This is written first on every frame so the later range checks can override it.
			// Pressing F during a flicker does not restart it.
			Thislight.intensity = minlight;
			thebrightest -= Time.deltaTime;	
			
			if(thebrightest > 0 && thebrightest < 0.3f)
			{Thislight.intensity = startlight;}
			
			if(thebrightest < 0)
			{
				brighttime -= Time.deltaTime;
				Thislight.intensity = maxlight;
				if (brighttime < 0)
				{
					Thislight.intensity = startlight;
					brighttime = 0.2f;
					thebrightest = 2.5f;
					lighton = false;	
				}
			}
		}
	}
}
