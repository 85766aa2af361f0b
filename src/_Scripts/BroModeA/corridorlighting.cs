/*
 * Flickers this object's Light while CH1AI reports ghost position 1: every 0.1 s it picks a random
 * intensity in 0.01–0.05, stores it in RanNum for corridorlightingM and applies it; otherwise
 * intensity stays at 0.2.
 */
using UnityEngine;

public class corridorlighting : MonoBehaviour {

	private Light thislight;
	public CH1AI game1;
	private float lighttimer;
	public float RanNum;

	// Use this for initialization
	void Start () {
	
		thislight = GetComponent<Light>();
	}
	
	// Update is called once per frame
	void Update () {

		if (game1.ghostpos == 1)
		{
			lighttimer +=Time.deltaTime;

			if (lighttimer > 0.1f)
			{
				float ranintensity = Random.Range(0.01f,0.05f);
				RanNum = ranintensity;
				thislight.intensity = ranintensity;
				lighttimer=0;
			}
		}
		else
		{
			thislight.intensity = 0.2f;
		}
		
	}
}
