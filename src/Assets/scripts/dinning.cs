/*
 * Runs the dining ghost from CH1AI.ghostdin. The ghost pounds, and every 8 seconds a coin flip
 * either starts a look that jumpscares after 7 seconds or hands the ghost to the kitchen by
 * swapping ghostdin for ghostkitchen. A flash (coldetect.isflashed1) sends it away and resets
 * ghostpos so CH1AI can spawn again, but only while the look has run under 6.9 seconds. The
 * jumpscare path records a loss 1.8 seconds later and activates CH1AI's preloaded scene.
 */
using UnityEngine;

public class dinning : MonoBehaviour {

	public CH1AI AI;
	public coldetect col; 
	public kitchen kit; 
	public flashlight1 DFlight;
	public gamesaver savescr;
	
	public GameObject eye1, eye2, hair, body, clothes, uppertooth, downtooth;
	
	SkinnedMeshRenderer Seye1, Seye2, Shair, Sbody, Sclothes, Suppertooth, Sdowntooth;
	
	float Fadetime;
	
	
	bool getflashed;
	
	bool animstart;
	Animator anim;
	float animtimer;
	float flashtimer;

	float JStimer;
	int ranpos;
	bool jscare;
	
	public GameObject ghostbody;
	BoxCollider ghostcol;
	public GameObject js;
	public GameObject cam;
	Animator camanim;


	public GameObject jsaud;
	AudioSource jsaudio;
	public GameObject tvlight;

	bool choice;

	public GameObject Kaud;
	AudioSource kaudsource;
	void Start () {
		Seye1 = eye1.GetComponent<SkinnedMeshRenderer>();
		Seye2 = eye2.GetComponent<SkinnedMeshRenderer>();
		Shair = hair.GetComponent<SkinnedMeshRenderer>();
		Sbody = body.GetComponent<SkinnedMeshRenderer>();
		Sclothes = clothes.GetComponent<SkinnedMeshRenderer>();
		Suppertooth = uppertooth.GetComponent<SkinnedMeshRenderer>();
		Sdowntooth = downtooth.GetComponent<SkinnedMeshRenderer>();
		
		anim = GetComponent<Animator> ();
		ghostcol = ghostbody.GetComponent<BoxCollider> ();

		camanim = cam.GetComponent<Animator> ();
		jsaudio = jsaud.GetComponent<AudioSource> ();

		ghostcol.enabled = false;
		meshoff ();
	
		jstomenu = 0;

		kaudsource = Kaud.GetComponent<AudioSource> ();
	}
	
	float jstomenu;
	public GameObject gameui;
	void FixedUpdate () {
		
		
		// Hides the ghost and clears the roll state on each tick the flag is off, which also stops
		// the pounding after a hand-off to the kitchen.
		if(!AI.ghostdin){
			
			ghostcol.enabled = false;
			meshoff ();
			
			choice = false;
			animstart = false;
			flashtimer =0;
		}
		
		if (AI.ghostdin) {
			
			meshon ();
			animstart = true;
			ghostcol.enabled = true;

		}
		
		
		if (animstart) {
			anim.SetBool("pound", true);
			anim.SetBool("look", false);
			
			flashtimer += Time.deltaTime;
			
			// Random.Range(0, 2) gives 0 or 1. No roll happens once jscare is set, and flashtimer
			// restarts so the next roll waits another 8 s.
			if(flashtimer >= 8 && !jscare){ ranpos= Random.Range(0,2); choice = true; flashtimer =0;}
			if(choice)
			{
				if(ranpos == 0 ){
					jscare = true;
					flashtimer =0;
				}
				if (ranpos == 1 ){
					// ghostpos is left unchanged here, so CH1AI's spawn timers stay paused through
					// the hand-off.
					flashtimer =0;
					anim.SetBool ("look", false);
					AI.ghostdin = false;
					AI.ghostkitchen = true;
					choice = false;
				}
		} 
				
	} 
		if (jscare) {
			anim.SetBool("pound", false);
			anim.SetBool("look", true);
			JStimer += Time.deltaTime;

			kaudsource.enabled = true;
			// JStimer only counts while jscare is set. After 7 s, the jumpscare effects repeat
			// each tick while jstomenu counts to 1.8 s.
			if(JStimer >= 7){
				DFlight.isleave = true;
				getflashed = true;
				tvlight.SetActive(false);
				camanim.SetBool("isghostjsdin", true);
				js.SetActive(true);
				gameui.SetActive(false);
				jsaudio.enabled = true;


		
				jstomenu += Time.deltaTime;
				if (jstomenu > 1.8f) {


					savescr.islose = true;
					PlayerPrefs.SetInt("gamelvl",1);
					PlayerPrefs.SetInt("gameover", 1);
					AI.loadingOp.allowSceneActivation = true;
				}

			}
		}
		// Read on every tick, so a set flash flag counts even while the ghost is hidden. Once the
		// look has run 6.9 s, a flash no longer sends the ghost away.
		getflashed = col.isflashed1;
		if (getflashed && JStimer <6.9f) {
			meshoff ();
			animtimer = 0;
			
			ghostcol.enabled = false;
			AI.ghostdin = false;	
			AI.ghostpos = 0;
			JStimer =0;
			kaudsource.enabled = false;
			animstart = false;
			col.isflashed1 = false;
			getflashed = false;
			jscare = false;
			choice = false;
		}
		
		
	}
	void meshoff(){
		Seye1.enabled = false;
		Seye2.enabled = false;
		Shair.enabled = false;
		Sbody.enabled = false;
		Sclothes.enabled = false;
		Suppertooth.enabled = false;
		Sdowntooth.enabled = false;
	}
	void meshon(){
		
		Seye1.enabled = true;
		Seye2.enabled = true;
		Shair.enabled = true;
		Sbody.enabled = true;
		Sclothes.enabled = true;
		Suppertooth.enabled = true;
		Sdowntooth.enabled = true;
	}
}
