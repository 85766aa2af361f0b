/*
 * Swaps the phone screen texture with W: after W has been held for over 1 s it shows
 * mobilescreen[1] if jetmcon.isplayvs is set, else [0]. On release, peektime, capped at 1, counts
 * down and the screen resets to [0] at 0.5; for example, released at 0.7, it resets 0.2 s later.
 */
using UnityEngine;

public class bromobilecontrol : MonoBehaviour {
	
	public Texture[] mobilescreen= new Texture[2];
	private int screenmobe=0;
	
	private Renderer ren;
	
	
	private float peektime=0;
	private bool nopeek = false;
	public jetmenucontrol jetmcon;
	
	// Use this for initialization
	void Start () {
		ren = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
		
		Material mat = ren.material;
		
		mat.SetTexture( "_MainTex", mobilescreen[screenmobe]);
		
		if (Input.GetKey(KeyCode.W)&& jetmcon.isplayvs ==true)
		{
			peektime +=Time.deltaTime;
			if (peektime > 1)
			{
				screenmobe =1;
				peektime = 1;
			}
		}
		else if (Input.GetKey(KeyCode.W)&& jetmcon.isplayvs ==false)
		{
			peektime +=Time.deltaTime;
			if (peektime > 1)
			{
				screenmobe =0;
				peektime = 1;
			}
		}
		
		if (Input.GetKeyUp(KeyCode.W))
		{
			nopeek= true;
		}
		
		if (peektime <= 0.5 && nopeek==true)
		{
			screenmobe = 0;
			peektime=0;
			nopeek = false;
		}
		
		if (nopeek==true){peektime-=Time.deltaTime;}
	}
}
