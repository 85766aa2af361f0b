/*
 * Runs a repeating random behaviour cycle for this character on the physics step. It waits a
 * random delay, then watches TV, looks at the player or peeks. In the last two, keeping the phone
 * screen on long enough triggers the clap or jumpscare camera animations. Each cycle ends by
 * drawing a new delay (15 to 29 s) and a new choice (0 to 41) and clearing its timers. Once the
 * player is caught, backtomenu makes the main menu load 3.2 s later, whatever the cycle is doing.
 */
using UnityEngine;

public class ch2mother : MonoBehaviour {
	
	
	private int peakm=0,readytojs=0;//peek mother
	
	private float timer=0.0f,watchtvtimer=0.0f,peekmtimer=0.0f,peektimer=0.0f;
	private Animator anim;
	private bool timeup=false;
	private bool animstart=false;
	
	//camera staring at 
	public GameObject camanim;
	private Camera camcam;
	private Animator Canim;
	
	private float pressT=0f;

	
	
	//Random Seconds controller.
	
	private int Rpeektimer=5,Rchoice=11,peekmran;
	private AudioSource audsource;
	private int ranwhistle;
	private float jstomenu;
	private bool backtomenu;
	
	//js sound.
	public GameObject jssound;
	private AudioSource audjs;
	
	public ch2cameraControl camcon;
	public mobilecontrol mcon;
	private float handuptimer=3f,holdpeektimer=3f;
	//audio
	public AudioClip[] broaud =new AudioClip[2];
	// Use this for initialization
	void Start () {
	anim=this.gameObject.GetComponent<Animator>();
	Canim=camanim.GetComponent<Animator>();
	camcam=camanim.GetComponent<Camera>();
	audsource=this.gameObject.GetComponent<AudioSource>();
	audjs=jssound.GetComponent<AudioSource>();
	
	//bool gameset.
	jstomenu=0f;
	backtomenu=false;
	anim.SetBool("js",false);
	Canim.SetBool("monclap",false);
	Canim.SetBool("monjs",false);
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	if(!timeup){
		timer+=Time.deltaTime;
		}
	// Rpeektimer starts at 5 and Rchoice at 11, so the first cycle begins after 5 s and, since 11
	// is at most 20, it is a TV watch.
	if(timer>Rpeektimer){
		timeup=true;
		animstart=true;
		}
	
	if(animstart){

		// Random.Range(0,42) gives 0 to 41. Values 0–20 mean TV (21 values), 21–29 mean look at
		// player (9), and 30–41 mean peek (12).
		if(Rchoice<=20){
		watchtvtimer+=Time.deltaTime;
		anim.SetBool("watchtv",true);
			if(watchtvtimer>=20f){
			anim.SetBool("watchtv",false);
			Rpeektimer=Random.Range(15,30);
			Rchoice=Random.Range(0,42);
			watchtvtimer=0f;
			timer=0f;
			timeup=false;
			animstart=false;
			}
		}
		else if(Rchoice>20 && Rchoice<30){
			peekmtimer+=Time.deltaTime;
			anim.SetBool("lookatplayer",true);
			
			// The clap needs 3 s of unbroken screen time. Switching the screen off once counting
			// has started ends the look at once, and after 10 s the look ends anyway.
			if(mcon.screenon ){
			handuptimer-=Time.deltaTime;
			anim.SetBool("lookatplayer",true);
			anim.SetBool("readyhandup",true);
			
				if(handuptimer<0f){
				anim.SetBool("handupandclap",true);
				Canim.SetBool("monclap",true);
				Rpeektimer=Random.Range(15,30);
				peekmtimer=0f;
				watchtvtimer=0f;
				handuptimer=3f;
				backtomenu=true;
				timeup=false;
				animstart=false;
				Rchoice=Random.Range(0,42);
				peektimer=0f;
				timer=0f;
				}
				
			}else if(!mcon.screenon && handuptimer<3f){
				anim.SetBool("lookatplayer",false);
				anim.SetBool("readyhandup",false);
				Rpeektimer=Random.Range(15,30);
				Rchoice=Random.Range(0,42);
				handuptimer=3f;
				peekmtimer=0f;
				timer=0f;
				timeup=false;
				animstart=false;
			}
			if(peekmtimer>10f){
				anim.SetBool("lookatplayer",false);
				Rpeektimer=Random.Range(15,30);
				Rchoice=Random.Range(0,42);
				handuptimer=3f;
				peekmtimer=0f;
				timer=0f;
				timeup=false;
				animstart=false;
			}	
		}
		else if(Rchoice>=30 && Rchoice<=41){
			peektimer+=Time.deltaTime;
			anim.SetBool("peek",true);
			// holdpeektimer is not reset when the screen goes off, so screen time adds up across
			// the 5 s peek. For example, 2 s on, then off, then 1 s on triggers the jumpscare.
			if(mcon.screenon){
			holdpeektimer-=Time.deltaTime;
				if(holdpeektimer<0f){
					anim.SetBool("js",true);
					Canim.SetBool("monclap",true);
					Canim.SetBool("monjs",true);
					Rpeektimer=Random.Range(15,30);
					peekmtimer=0f;
					watchtvtimer=0f;
					holdpeektimer=3f;
					backtomenu=true;
					timeup=false;
					animstart=false;
					Rchoice=Random.Range(0,42);
					peektimer=0f;
					timer=0f;
				}
			}
			if(peektimer>=5f){
				anim.SetBool("peek",false);
				holdpeektimer=3f;
				Rpeektimer=Random.Range(15,30);
				Rchoice=Random.Range(0,42);
				peektimer=0f;
				timeup=false;
				timer=0f;
				animstart=false;
			}	
		}
	}
	
	if(backtomenu){
		jstomenu+=Time.deltaTime;
	}
	if(jstomenu>3.2f){
	Application.LoadLevel("mainpage");
	}
		
	}

}
