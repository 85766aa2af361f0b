/*
 * Runs one timed night of play on a 360-second countdown. It shows timed narration, opens a door
 * now and then, and sends a ghost to one of three spots by setting a flag that the corridor and
 * dining scripts poll. Door openings and ghost spawns only advance while ghostpos is 0, so a ghost
 * script must set ghostpos back to 0 before the next spawn can start counting. The first
 * FixedUpdate starts loading the menu scene in the background with activation held, and the lose
 * paths in other scripts later release it. When the countdown reaches zero, an 8-second win
 * sequence runs and ends in the result scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class CH1AI : MonoBehaviour { 

	public AsyncOperation loadingOp;

	public mobilecontrol mobilecon;

	public GameObject corghost;
	public GameObject dinghost;
	public GameObject kitghost;

	public GameObject showmessage;

	public GameObject ch1cam;
	Camera cam;

	public brother broscr;

	public GameObject words;
	Text wordstxt;

	public bool ghostcor;
	public bool ghostkitchen;
	public bool ghostdin;

	public bool brosit;

	public int ghostpos;
	public int bropos;

	public bool timeup;

	/// <summary>
	/// Seconds left in the round. FixedUpdate subtracts the fixed step from it, and both the
	/// narration windows and the ghost phases are keyed to this value.
	/// </summary>
	float GameT = 360;

	float JStimer;
	float JStimer1;
	float JStimer2;

	public doorshut dshut;
	float doorshutT;
	float doorran;

	/// <summary>
	/// Set when a spawn timer fires and cleared once the matching ghost flag is raised, so each
	/// spawn raises exactly one flag.
	/// </summary>
	bool isenabled;
	bool newgame = true;

	int rantime1;
	int rantime2;
	int rantime3;


	public studying std;
	public phonetimenpower ppower;


	public gamesaver gamesaverscr;
	public GameObject gameui;



	public GameObject fadeimg;
	Image img; 
	float fadeTimer =0;


	public GameObject bgaud;
	AudioSource aud;
	void Start () {
	
		cam = ch1cam.GetComponent<Camera>();
		wordstxt = words.GetComponent<Text>();
		img = fadeimg.GetComponent<Image> ();
	
		aud = bgaud.GetComponent<AudioSource> ();
		aud.volume = .85f;

		newgame = true;
	}
	

	void FixedUpdate () {
	
		int rgpos = Random.Range(0, 1);
		// Random.Range with int bounds excludes the maximum, so this gives 1, 2 or 3, one value
		// per ghost spot.
		int ranghostpos = Random.Range(1, 4);
	
		// Runs once, on the first tick. Every int Range here excludes its maximum, so rantime1 is
		// 70 to 79.
		if (newgame) {
			loadingOp = Application.LoadLevelAsync ("mainpage");
			loadingOp.allowSceneActivation = false;

			doorran = Random.Range(60, 80);
			rantime1 = Random.Range(70, 80);
			rantime2 = Random.Range(20, 40);
			rantime3 = Random.Range(15, 25);

			newgame = false;
		}

		GameT -= Time.deltaTime;
		// True only during the first second of play.
		if (GameT > 359) {ppower.chpower = true;}
		showwords ();


		if (GameT <= 0) {
						timeup = true;
		}

		if (!timeup){
		//door
		if (ghostpos == 0) {
						// Counts only while no ghost is out. With doorran at 70, the door opens
						// after 70 ghost-free seconds, and the next wait is 50 to 59.
						doorshutT += Time.deltaTime;
		
						if (doorshutT >= doorran) {
								dshut.isopendoor = true;
								doorran = Random.Range (50, 60);
								doorshutT = 0;
				
						}
				}
		//ghost ai

		if (GameT >= 240 && ghostpos == 0) 
		{
			// First 120 s of play: the first spawn waits 70 to 79 s and later ones wait 40 to 54
			// s. Each phase has its own timer, so time built up in one phase is not carried into
			// the next.
			JStimer += Time.deltaTime;
			if (JStimer >= rantime1) 
			{
				rantime1 = Random.Range(40, 55);
				isenabled = true;
				ghostpos = ranghostpos;
				JStimer = 0;
			}

		}
		if (GameT >= 120 && GameT <= 240 && ghostpos == 0) 
		{
			// Middle phase: the first spawn waits 20 to 39 s, then each later one waits 30 to 39
			// s.
			JStimer1 += Time.deltaTime;
			if (JStimer1 >= rantime2) 
			{
				rantime2 = Random.Range(30, 40);
				isenabled = true;
				ghostpos = ranghostpos;
				JStimer1 = 0;
			}
				
		}
		if (GameT >= 0 && GameT <=120 && ghostpos == 0) 
			{
				// Last 120 s: the first spawn waits 15 to 24 s, then each later one waits 25 to 34
				// s.
				JStimer2 += Time.deltaTime;
				if (JStimer2 >= rantime3) 
				{
					rantime3 = Random.Range(25, 35);
					isenabled = true;
					ghostpos = ranghostpos;
					JStimer2 = 0;
				}
				
			}




		// This must run before the ghost checks below, because they clear isenabled.
		if (bropos == 1 && isenabled) {
						brosit = true;
		}
		if (ghostpos == 1 && isenabled) {
						ghostcor = true;
						isenabled = false;
		} else if (ghostpos == 2 && isenabled) {
						ghostkitchen = true;
						isenabled = false;
		} else if (ghostpos == 3 && isenabled) {
			ghostdin = true;
			isenabled = false;
		}



		} else if (timeup) {

			// Runs on every tick after time is up, so the saves and ghost hiding repeat until the
			// scene changes.
			gamesaverscr.iswin = true;
			gameui.SetActive(false);

			PlayerPrefs.SetInt("studyprogress", std.studyprogress);
			PlayerPrefs.SetInt("phonepower", ppower.power );
			fadeTimer += Time.deltaTime;

			// brother resets its sequence whenever pressT reaches 1, so holding it at 1 keeps any
			// brother animation from starting during the win sequence.
			broscr.pressT = 1;
		
			corghost.SetActive(false);
			kitghost.SetActive(false);
			dinghost.SetActive(false);
		
		}
	

		// Vibrates on each tick that falls inside this 0.1 s window.
		if(timeup && fadeTimer >0.1f && fadeTimer <0.2f) {
			Handheld.Vibrate();
			
			
		}
		if (timeup && fadeTimer > .5f) {
			mobilecon.num = 1;
			showmessage.SetActive(true);
		}
		


		if (timeup && fadeTimer> 1.5f && cam.fieldOfView >28) {
			// Narrows the view at 12 degrees per second until it is no longer above 28.
			cam.fieldOfView -= Time.deltaTime*12;
			
		}
		if(timeup && fadeTimer >3f && fadeTimer <=6f) {
			wordstxt.text = "Oh noooooooooooooooooo";
			
		}
		if (timeup && fadeTimer >= 6 ) {
			// Alpha rises by 1 every 1.5 s, so starting from 0 the image is opaque at about 7.5 s.
			img.color = new Color(img.color.r, img.color.g, img.color.b, (img.color.a + Time.deltaTime/1.5f));
		}
		if (timeup && fadeTimer >= 6.5f) {
			wordstxt.text = string.Empty;
		}
		if (timeup && fadeTimer >= 7.5f) {
			aud.volume = 0;
		}
		if (timeup && fadeTimer >= 8) {
			// Resetting fadeTimer and timeup afterwards stops these steps from repeating.
			PlayerPrefs.SetInt("gamelvl",0);
			Application.LoadLevel("result");
			
			fadeTimer = 0;
			timeup = false;
		}




	}


	/// <summary>
	/// Shows narration by remaining time. The bounds are strict, so text stays until a later window
	/// replaces it or the last window clears it. For example, GameT 350 (10 s in) falls in the 348
	/// to 352 window.
	/// </summary>
	void showwords(){

		if (GameT > 352 && GameT <355) {
			wordstxt.text = "***SIGH***";
				} else if (GameT > 348 && GameT <352) {
			wordstxt.text = "I remembered that it was the first time I saw 'her'... ";
				} else if (GameT > 346 && GameT <348) {
						wordstxt.text = "She started to show up at my home";
				} else if (GameT > 344 && GameT <346) {
						wordstxt.text = "and try to eat my pretty face!";
				} else if (GameT > 342 && GameT <344) {
						wordstxt.text = "really scared the shit out of me...";
				} else if (GameT > 339 && GameT <342) {
						wordstxt.text = "Lucky, that stupid mobile flashlight saved my life";
				} else if (GameT > 336 && GameT <339) {
						wordstxt.text = "She seems to be afraid of bright light";
				} else if (GameT > 333 && GameT <336) {
						wordstxt.text = "Sometimes, the lights in the corridor didn't work well...";
				} else if (GameT > 330 && GameT <333) {
						wordstxt.text = "why I did not turn on all the lights?";
				}else if (GameT > 328 && GameT <330) {
						wordstxt.text = "So stupid...";
				}else if (GameT > 325 && GameT <328) {
						wordstxt.text = "In this night, mama needs to work overtime";
				} else if (GameT > 323 && GameT <325) {
						wordstxt.text = "Until then, I sit on the sofa";
				} else if (GameT > 320 && GameT <323) {
						wordstxt.text = "avoid getting scared by little brother";
				} else if (GameT > 317 && GameT <320) {
						wordstxt.text = "and do some 'preparations' for today's Exam";
				} else if (GameT > 315 && GameT <317) {
						wordstxt.text = string.Empty;
				}
	}
}
