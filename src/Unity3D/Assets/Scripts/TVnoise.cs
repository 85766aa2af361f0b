/*
 * Shifts the main texture horizontally through fixed offsets, one step per tenth of a second,
 * looping every 0.6 seconds.
 */
using UnityEngine;

public class TVnoise : MonoBehaviour {
	private float scroll;
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
		Renderer rend = GetComponent<Renderer>();
		Material mat = rend.material;
		
				// True on the first frame and right after a reset.
				if(scroll ==0)
		{
			mat.SetTextureOffset ("_MainTex", new Vector2(0f, 0f));
		}
		
		
		
		scroll += Time.deltaTime;
		
		// Thresholds are cumulative, so the highest passed one wins: at scroll 0.35 the offset
		// becomes 0.5.
		if(scroll > 0.1f)
		{
			mat.SetTextureOffset ("_MainTex", new Vector2(0.1f, 0f));
		}
		
		if(scroll > 0.2f)
		{
			mat.SetTextureOffset ("_MainTex", new Vector2(0.3f, 0f));
		}
		
		if(scroll > 0.3f)
		{
			mat.SetTextureOffset ("_MainTex", new Vector2(0.5f, 0f));
		}
		
		if(scroll > 0.4f)
		{
			mat.SetTextureOffset ("_MainTex", new Vector2(0.6f, 0f));
		}
		
		if(scroll > 0.5f)
		{
			mat.SetTextureOffset ("_MainTex", new Vector2(0.8f, 0f));
		}
		
		if(scroll > 0.6f)
		{
			mat.SetTextureOffset ("_MainTex", new Vector2(0.9f, 0f));
			// The 0.9 offset therefore lasts one frame.
			scroll = 0;
		}
	}
}
