/*
 * Drives the brother's behaviour in FixedUpdate. Outside VS mode, timer counts to Rpeektimer, then
 * Rchoice picks an action: look at the monitor, play a game, or prepare a jumpscare that fires
 * unless the player looks at him (camcon.lookatbro) for half a second. In VS mode
 * (jetmcon.isplayvs) he may instead peek at the player's phone and catch the player peeking back.
 * Looking at him for a full second resets the current cycle; a jumpscare or a catch loads the main
 * page three seconds later.
 */
using UnityEngine;

public class ch2brother : MonoBehaviour {
	
	private int peek;
	private int Rpeektimer=5;
	private int peakm;
	private int readytojs;
	
	private float timer;
	private float peektimer;
	
	private float playtimer;
	private float readytojstimer;
	
	private Animator anim;
	private bool timeup;
	private int Rchoice = 21;
	private bool animstart;
	
	public GameObject camanim;
	private Camera camcam;
	private Animator Canim;
	
	
	private float pressT;
	
	private int peekmran;
	
	public AudioClip[] broaud= new AudioClip[2];
	private AudioSource audsource;
	
	private int ranwhistle;
	
	
	private float jstomenu;
	private bool backtomenu;
	
	public GameObject jssound;
	private AudioSource audjs;
	
	public ch2cameraControl camcon;
	
	private int ranaction;
	
	private int ranvs ;
	private float vstimer;
	private float vspeektimer;
	public jetmenucontrol jetmcon;
	
	public bool noplayvs;
	
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		Canim = camanim.GetComponent<Animator>();
		audsource = GetComponent<AudioSource>();
		jstomenu = 0;
		backtomenu = false;
	}
	
	void FixedUpdate () {
		
		if (camcon.lookatbro)
		{
			pressT +=Time.deltaTime;
		}
		if (!camcon.lookatbro)
		{
			pressT=0;
		}
		
		// Runs before the action checks below, so holding the look for 1 s cancels any action,
		// including a pending jumpscare.
		if (pressT >= 1f)
		{
			if (jetmcon.isplayvs){
				anim.SetBool("ispeekmobile",false);
				anim.SetBool ("islookatplayer",false);
				vstimer = 0;
				vspeektimer =0;
				pressT = 0;
			}
			else{
				anim.SetBool("ispeekmobile",false);
				anim.SetBool ("islookatplayer",false);
				anim.SetBool("isreadytojs",false);
				anim.SetBool ("isjs",false);
				anim.SetBool("istrytojs",false);
				Rpeektimer = Random.Range(15,30);
				Rchoice =Random.Range(0,42);
				animstart = false;
				timeup = false;
				readytojstimer = 0;
				playtimer = 0;
				peektimer = 0;
				timer = 0;
				pressT = 0;
			}
		}
		
		if (!timeup && !jetmcon.isplayvs)
		{
			timer += Time.deltaTime;
		}
		
		if (timer > Rpeektimer)
		{
			timeup = true;
			animstart = true;
		}
		
		if (jetmcon.isplayvs == true)
		{
			noplayvs= false;
			animstart= false;
			anim.SetBool("islookatmon",false);
			anim.SetBool("istrytojs",false);
			anim.SetBool("isreadytojs",false);
			anim.SetBool("isplaygame",true);
			vstimer += Time.deltaTime;
			// ranvs is rerolled each tick during the first 0.1 s of vstimer, so the last roll
			// stands; 0–3 just play, 4–9 start a peek.
			if (vstimer < 0.1)
			{
				ranvs = Random.Range(0,10);
			}
			if (ranvs < 4){
				anim.SetBool("ispeekmobile",false);
				if (vstimer >10){
					vstimer = 0;
				}
			}
			if (ranvs >=4){
				vspeektimer += Time.deltaTime;
				if (vspeektimer > 1){
					anim.SetBool("ispeekmobile",true);
					anim.SetBool("islookatplayer",true);
				}
				// Example: with ranvs 6 the peek animation starts after 1 s; if the player is
				// peeking at any point between 5 and 10 s, the brother catches them.
				if (vspeektimer >5 && camcon.ispeeking == true)
				{
					anim.SetBool("isgetcaught",true);
					Canim.SetBool("caughtpeek",true);
					Rpeektimer = Random.Range(15,30);
					backtomenu = true;
					timeup = false;
					animstart = false;
					Rchoice =Random.Range(0,42);
					readytojstimer = 0;
					timer = 0;
				}
				if (vspeektimer > 10){
					anim.SetBool("islookatplayer",false);
					vspeektimer = 0;
					vstimer = 0;
				}
			}
		}
		// One-shot: when noplayvs is set, the next tick clears the VS animation bools and resets
		// the flag.
		if (noplayvs == true)
		{	
			anim.SetBool("isplaygame",false);
			anim.SetBool("ispeekmobile",false);
			anim.SetBool ("islookatplayer",false);
			noplayvs = false;
		}
		// Rchoice is 0–41: 0–20 (21 values) looks at the monitor for 4 s, 21–29 plays, 30–41 tries
		// a jumpscare. It starts at 21, so the first action is always playing.
		if (animstart == true)
		{
			if (Rchoice <=20)
			{
				
				peektimer +=Time.deltaTime;
				anim.SetBool("islookatmon",true);
				if (peektimer >= 4)
				{
					anim.SetBool("islookatmon",false);
					Rpeektimer = Random.Range(15,30);
					Rchoice =Random.Range(0,42);
					animstart = false;
					timeup = false;
					peektimer = 0;
					timer = 0;
				}
			}
			
			else if (Rchoice > 20 && Rchoice<30)
			{
				playtimer +=Time.deltaTime;
				anim.SetBool("isplaygame",true);
				// After the first 0.1 s ranaction is 0–6 each tick: 0–2 end the game, 4–6 restart
				// playtimer, and 3 does neither, so the roll repeats next tick.
				ranaction = Random.Range(0,7);
				if (playtimer <= 0.1f)
				{
					ranaction = Random.Range(0,8);
				}
				if (playtimer >=5 && ranaction <3)
				{
					anim.SetBool("isplaygame",false);
					Rpeektimer = Random.Range(15,30);
					Rchoice =Random.Range(0,42);
					animstart = false;
					timeup = false;
					readytojstimer = 0;
					playtimer = 0;
					peektimer = 0;
					timer = 0;
					pressT = 0;
				}
				if (playtimer >=5 && ranaction >3)
				{
					anim.SetBool("isplaygame",true);
					playtimer = 0;
				}
			}
			else if (Rchoice >= 30 && Rchoice <=41)
			{
				readytojstimer +=Time.deltaTime;
				anim.SetBool("istrytojs",true);
				anim.SetBool("isreadytojs",true);
				// Half a second of looking at him cancels the jumpscare; after 2.2 s without that,
				// the scare fires.
				if (pressT >= 0.5f)
				{
					anim.SetBool("istrytojs",false);
					anim.SetBool("isreadytojs",false);
					anim.SetBool ("isjs",false);
					Rpeektimer = Random.Range(15,30);
					Rchoice =Random.Range(0,42);
					animstart = false;
					timeup = false;
					readytojstimer = 0;
					playtimer = 0;
					peektimer = 0;
					timer = 0;
					pressT = 0;
				}
				if (readytojstimer >= 2.2f)
				{
					anim.SetBool("isjs",true);
					Canim.SetBool("brojs",true);
					Rpeektimer = Random.Range(15,30);
					backtomenu = true;
					timeup = false;
					animstart = false;
					Rchoice =Random.Range(0,42);
					readytojstimer = 0;
					timer = 0;
				}
			}
		}
		if (backtomenu)
		{
			jstomenu += Time.deltaTime;
		}
		
		if (jstomenu > 3)
		{
			Application.LoadLevel("mainpage");
		}
	}
}
