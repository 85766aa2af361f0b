/*
 * Runs the kitchen ghost encounter in FixedUpdate from flags shared with CH1AI. While
 * AI.ghostkitchen is set, the ghost's meshes and collider are on and it plays the headshake
 * animation; every 8 seconds a coin flip either starts a jumpscare or moves the ghost to the
 * dining room by setting AI.ghostdin. A started scare fires after 7 more seconds, and 1.8 seconds
 * later it records a loss in PlayerPrefs and lets AI.loadingOp activate its scene. A flashlight
 * hit reported by col before the scare fires hides the ghost and resets its timers and flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class kitchen : MonoBehaviour {

	public CH1AI AI;
	public coldetect col;
	public dinning din;
	public flashlight1 DFlight;
	public gamesaver savescr;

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
	private bool animstart;
	
	private Animator anim;
	private float animtimer;
	private float flashtimer;
	private float JStimer;
	private int ranpos;
	private bool jscare;
	private bool choice;

	public GameObject ghostbody;
	private BoxCollider ghostcol;
	public GameObject js;
	public GameObject cam;
	private Animator camanim;
	public GameObject jsaud;
	private AudioSource jsaudio;
	public GameObject tvlight;

	public GameObject Kaud;
	private AudioSource kaudsource;
	private float jstomenu;
	public GameObject gameui;

	// Use this for initialization
	void Start () {
		Seye1 = eye1.GetComponent<SkinnedMeshRenderer>();
		Seye2 = eye2.GetComponent<SkinnedMeshRenderer>();
		Shair = hair.GetComponent<SkinnedMeshRenderer>();
		Sbody = body.GetComponent<SkinnedMeshRenderer>();
		Sclothes = clothes.GetComponent<SkinnedMeshRenderer>();
		Suppertooth = uppertooth.GetComponent<SkinnedMeshRenderer>();
		Sdowntooth = downtooth.GetComponent<SkinnedMeshRenderer>();
		anim = GetComponent<Animator>();
		ghostcol = ghostbody.GetComponent<BoxCollider>();
		camanim = cam.GetComponent<Animator>();
		jsaudio = jsaud.GetComponent<AudioSource>();
		// The ghost starts hidden and cannot be hit until AI.ghostkitchen is set.
		ghostcol.enabled = false;
		meshoff();
		jstomenu = 0;
		kaudsource = Kaud.GetComponent<AudioSource>();
	}
	
	void FixedUpdate () {
		if (AI.ghostkitchen == false)
		{
			ghostcol.enabled = false;
			meshoff();
			choice = false;
			animstart = false;
			flashtimer = 0;
		}
		if (AI.ghostkitchen == true)
		{


			meshon();
			animstart = true;
			ghostcol.enabled = true;
			
			
		}
		if (animstart)
		{
			anim.SetBool("headshake",true);
			anim.SetBool("look",false);
			flashtimer += Time.deltaTime;
			// Example: flashtimer reaches 8 after 8 s in the kitchen, and Random.Range(0, 2)
			// returns 0 or 1. The !jscare test stops new rolls once a scare is under way.
			if (flashtimer >=8 && !jscare)
			{
				ranpos = Random.Range(0, 2);
				choice = true;
				flashtimer = 0;
			}
			if (choice)
			{
				// choice stays set here, but jscare now blocks further rolls, so this branch
				// repeats each tick until the ghost is flashed or the scare ends.
				if(ranpos == 0)
				{
					jscare = true;
					flashtimer = 0;
				}
				if(ranpos == 1)
				{
					flashtimer = 0;
					anim.SetBool("look",false);
					AI.ghostdin = true;
					AI.ghostkitchen = false;
					choice = false;
				}
			}
		}
		if (jscare)
		{
			anim.SetBool("headshake",false);
			anim.SetBool("look",true);
			JStimer += Time.deltaTime;
			kaudsource.enabled = true;
			if (JStimer >= 7)
			{
				DFlight.isleave = true;
				getflashed = true;
				tvlight.SetActive(false);
				camanim.SetBool("isghostjsdin",true);
				js.SetActive(true);
				jsaudio.enabled = true;
				gameui.SetActive(false);
				jstomenu += Time.deltaTime;
				// jstomenu grows only once JStimer has reached 7, so the loss is recorded about
				// 8.8 s after the scare begins.
				if(jstomenu>1.8)
				{
					savescr.islose = true;
					PlayerPrefs.SetInt("gamelvl",1);
					PlayerPrefs.SetInt("gameover",1);
					AI.loadingOp.allowSceneActivation = true;
				}
			}
		}
		// Reloads getflashed from the collider every tick, replacing the value set during the
		// scare.
		getflashed = col.isflashed1;
		// The 6.9 cutoff closes the flash window just before the 7-second scare fires; after that,
		// a hit no longer dismisses the ghost.
		if (getflashed && JStimer <6.9)
		{
			meshoff();
			animtimer = 0;
			ghostcol.enabled = false;
			AI.ghostkitchen = false;
			AI.ghostpos=0;
			JStimer=0;
			anim.SetBool("headshake",true);
			animstart = false;
			col.isflashed1 = false;
			getflashed = false;
			kaudsource.enabled = false;
			jscare = false;
			choice = false;
		}
	}
	void meshoff()
	{
		Seye1.enabled = false;
		Seye2.enabled = false;
		Shair.enabled = false;
		Sbody.enabled = false;
		Sclothes.enabled = false;
		Suppertooth.enabled = false;
		Sdowntooth.enabled = false;
	}
	void meshon()
	{
		Seye1.enabled = true;
		Seye2.enabled = true;
		Shair.enabled = true;
		Sbody.enabled = true;
		Sclothes.enabled = true;
		Suppertooth.enabled = true;
		Sdowntooth.enabled = true;
	}
}
