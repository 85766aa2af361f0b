/*
 * Copies the corridor light's flicker onto this object's emission: while the ghost is at position
 * 1 it reads the linked light's RanNum every 0.1 s on its own timer and sets white scaled by that
 * value in gamma space; otherwise emission is a fixed grey of 0.6.
 */
using UnityEngine;

public class corridorlightingM : MonoBehaviour {

	public corridorlighting collight;
	public CH1AI game1;
	private float lighttimer;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Renderer rend = GetComponent<Renderer>();
		Material mat = rend.material;
		Color baseColor = Color.white;
		
		if (game1.ghostpos == 1)
		{
			lighttimer +=Time.deltaTime;
			
			if (lighttimer > 0.1f)
			{
				Color finalColor= baseColor * Mathf.LinearToGammaSpace (collight.RanNum);
				mat.SetColor("_EmissionColor",finalColor);
				lighttimer=0;
			}
		}
		else
		{
			Color DefaultColor = new Color(0.6f,0.6f,0.6f);
			mat.SetColor("_EmissionColor",DefaultColor);
		}
	}
}
