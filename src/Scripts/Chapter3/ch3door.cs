/*
 * Shows and hides a ghost at a door as CH3AI.ch3ghostdoor changes, and runs its jump scare. While
 * the ghost is shown, JStimer counts up. At five seconds, or at once if ch3camcon.gotodoor is set,
 * the ghost and camera animators play the scare, jslight turns on and jstomenu counts. Past 1.8
 * seconds of jstomenu it stores level 3 and a game-over flag in PlayerPrefs and loads mainpage. A
 * flash, or AI.lightoff going false, before five seconds dismisses the ghost.
 */
using UnityEngine;


public class ch3door : MonoBehaviour {
	
	public CH3AI AI;
	public ch3coldetect col;
	public ch3cameraControl ch3camcon;
	
	public GameObject eye1;
	public GameObject eye2;
	public GameObject hair;
	public GameObject body;
	public GameObject clothes;
	public GameObject uppertooth;
	public GameObject downtooth;
	
	private SkinnedMeshRenderer Seye1;
	private SkinnedMeshRenderer Seye2;
	private SkinnedMeshRenderer Shair;
	private SkinnedMeshRenderer Sbody;
	private SkinnedMeshRenderer Sclothes;
	private SkinnedMeshRenderer Suppertooth;
	private SkinnedMeshRenderer Sdowntooth;
	
	private float Fadetime;
	
	private bool getflashed;
	
	// Use this for initialization
	void Start () {
		// The renderers must be cached before meshoff, which disables all seven, so the ghost
		// starts hidden with its collider off.
		Seye1 = eye1.GetComponent<SkinnedMeshRenderer>();
		Seye2 = eye2.GetComponent<SkinnedMeshRenderer>();
		Shair = hair.GetComponent<SkinnedMeshRenderer>();
		Sbody = body.GetComponent<SkinnedMeshRenderer>();
		Sclothes = clothes.GetComponent<SkinnedMeshRenderer>();
		Suppertooth = uppertooth.GetComponent<SkinnedMeshRenderer>();
		Sdowntooth = downtooth.GetComponent<SkinnedMeshRenderer>();
		anim = this.GetComponent<Animator>();
		ghostcol = ghostbody.GetComponent<BoxCollider>();
		camanim = cam.GetComponent<Animator>();
		ghostcol.enabled = false;
		meshoff();
		jstomenu = 0;
	}
	
	private bool animstart;
	private Animator anim;
	
	private float JStimer;
	
	private int ranpos;
	
	public GameObject ghostbody;
	private BoxCollider ghostcol;
	
	// Update is called once per frame
	void FixedUpdate () {
		
		if(AI.ch3ghostdoor == false)
		{
			ghostcol.enabled = false;
			meshoff();
			animstart = false;
		}
		if(AI.ch3ghostdoor == true)
		{
			meshon();
			animstart = true;
			ghostcol.enabled = true;
		}
		
		if(animstart == true)
		{
			// js is cleared every step and set again below once the timer reaches five, so from
			// then on the animator ends each step with js true.
			anim.SetBool("js",false);
			// Inside FixedUpdate, Time.deltaTime returns the fixed step, so these timers count
			// seconds of physics time.
			JStimer += Time.deltaTime;
			if(JStimer >= 5f)
			{
				jstomenu += Time.deltaTime;
				anim.SetBool("js",true);
				jslight.SetActive(true);
				camanim.SetBool("ghostjs",true);
			}	
		}
		
		if(ch3camcon.gotodoor==true)
		{
				if(animstart == true)
				{
					jstomenu += Time.deltaTime;
					anim.SetBool("js",true);
					jslight.SetActive(true);
					camanim.SetBool("ghostjs",true);
				}
		}
		
		// Example: without gotodoor, the scare starts 5 s after the ghost appears and the menu
		// loads about 1.8 s later.
		if(jstomenu > 1.8f)
		{
			PlayerPrefs.SetInt("gamelvl",3);
			PlayerPrefs.SetInt("gameover",1);
			Application.LoadLevel("mainpage");
		}
		
				
		getflashed = col.isflashed1;
		
		// The JStimer < 5 guard means neither a flash nor the lights coming back can stop a scare
		// that has already started.
		if(getflashed == true && JStimer < 5f)
		{
			meshoff();
			ghostcol.enabled = false;
			AI.ch3ghostdoor = false;
			AI.ghostpos = 0;
			JStimer = 0;
			animstart = false;
			// Consumes the flash so it is not counted again on the next step.
			col.isflashed1 = false;
			getflashed = false;
		}
		
		if(AI.lightoff == false && JStimer < 5f)
		{
			meshoff();
			ghostcol.enabled = false;
			AI.ch3ghostdoor = false;
			AI.ghostpos = 0;
			JStimer = 0;
			animstart = false;
			col.isflashed1 = false;
			getflashed = false;
		}
	}
	
	private void meshoff()
	{
		Seye1.enabled = false;
		Seye2.enabled = false;
		Shair.enabled = false;
		Sbody.enabled = false;
		Sclothes.enabled = false;
		Suppertooth.enabled = false;
		Sdowntooth.enabled = false;
	}
	
	private void meshon()
	{
		Seye1.enabled = true;
		Seye2.enabled = true;
		Shair.enabled = true;
		Sbody.enabled = true;
		Sclothes.enabled = true;
		Suppertooth.enabled = true;
		Sdowntooth.enabled = true;
	}
	
	public GameObject cam;
	private Animator camanim;
	
	private float jstomenu;

	public GameObject jslight;
}
