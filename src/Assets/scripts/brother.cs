/*
 * Runs the brother scare. After a random wait it plays one of three animations picked by a roll,
 * and two of them can end in a jumpscare that loses the game. Looking at him
 * (cameraControl.islookingbro) for one second in a row resets the whole sequence with a new wait.
 * A jumpscare hides the UI, and 1.8 s later it records a loss in PlayerPrefs and activates the
 * scene CH1AI began loading, so CH1AI's loadingOp must already exist.
 */
using UnityEngine;

public class brother : MonoBehaviour {
	private AsyncOperation loadingOp;
	private bool nextscene;
	public cameraControl cc;

	public CH1AI ch1scr;

	int peek;
	 int peakm;
	 int readytojs;
	float timer;
	/// <summary>
	/// Seconds to wait before the next animation; rerolled at each reset.
	/// </summary>
	int Rpeektimer = 43;

	float peektimer;
	 float peekmtimer;

	 float readytojstimer;


	/// <summary>
	/// Rolled from 0 to 41: 0 to 20 is a peek (21 of 42), 21 to 29 is peakm (9 of 42), and 30 to 41
	/// is readytojs (12 of 42).
	/// </summary>
	int Rchoice;

	Animator anim;
	bool timeup;
	bool animstart;

	public GameObject lighting;
	public GameObject tvlighting;

	public AudioClip[] broaud = new AudioClip[2];

	/// <summary>
	/// Seconds spent looking at the brother. CH1AI sets this to 1 on every tick after time is up.
	/// </summary>
	public float pressT;

	private int peekmran;

	AudioSource audsource;
	int ranwhistle;

	float jstomenu;
	bool backtomenu;

	public GameObject jssound;
	AudioSource audjs;

	public gamesaver savescr;

	public GameObject gameui;

	void Start(){
		anim = GetComponent<Animator> ();
		Canim = camanim.GetComponent<Animator> ();
		camcam = camanim.GetComponent<Camera> ();

		audsource = GetComponent<AudioSource> ();
		audjs = jssound.GetComponent<AudioSource> ();

		jstomenu = 0f;
		backtomenu = false;
	}
	public GameObject camanim;
	private Camera camcam;
	private Animator Canim;
	void FixedUpdate () {

		if (cc.islookingbro) {	
			pressT += Time.deltaTime;	
		}

		// Not cleared once time is up, so CH1AI's value of 1 reaches the reset below.
		if (!cc.islookingbro && !ch1scr.timeup){	
			pressT = 0;	
		}

		// One second of looking cancels any animation, even one about to jumpscare, because both
		// jumpscare checks below need pressT below 1.
		if (pressT >= 1) {

			anim.SetBool("peak", false);	
			anim.SetBool("peakm", false);	
			anim.SetBool("readytojs", false);


			Rpeektimer = Random.Range(30, 45);		
					Rchoice = Random.Range(0, 42);
			animstart = false;
			timeup = false;
			readytojstimer = 0;
			peekmtimer = 0;
			peektimer = 0;
			timer = 0;
			pressT = 0;
			audsource.enabled = false;

		}


		if(!timeup){timer += Time.deltaTime;}

		if(timer > Rpeektimer){timeup=true;  animstart = true;}


		

			if (animstart) {
				
				if (Rchoice <= 20) {
					
					peektimer += Time.deltaTime; 
					anim.SetBool("peak", true);	
					audsource.clip = broaud[1];
					audsource.enabled = true;
					
					// The peek is harmless: after 10 s it ends and the next wait is 25 to 34 s.
					if(peektimer >= 10){anim.SetBool("peak", false); audsource.enabled = false;
						Rpeektimer = Random.Range(25, 35);		
						Rchoice = Random.Range(0, 42);
						animstart = false;
						timeup = false;
						peektimer = 0;
						timer = 0;
					}
				} 
				else if (Rchoice > 20 && Rchoice < 30) {
						
						peekmtimer += Time.deltaTime; 
						// Rerolled on each tick during the first 0.1 s, so the last roll decides.
						// 0 to 3 ends quietly and 4 to 6 jumpscares, a 3 in 7 chance.
						if(peekmtimer <0.1f) {peekmran = Random.Range(0,7);}
						anim.SetBool("peakm", true);	
						
						
						if(peekmran>=0 && peekmran<=3  && peekmtimer >= 10){anim.SetBool("peakm", false);	
							Rpeektimer = Random.Range(30, 45);		
							Rchoice = Random.Range(0, 42);
							animstart = false;
							timeup = false;
							peekmtimer = 0;
							timer = 0;
						}
				
						// This path leaves Rchoice and the peakm animation as they are.
						if(peekmran>=4  && peekmtimer >= 10 && pressT<1 ){

						Canim.SetBool("isbrojs", true);
							tvlighting.SetActive(false);
						lighting.SetActive(true);
						anim.SetBool("js", true);


						audjs.Play();
						backtomenu = true;
						


						timeup = false;
						animstart = false;
						peekmtimer = 0;
						timer = 0;

						}
					

				}

				else if(Rchoice >= 30 && Rchoice <= 41 ) {
					readytojstimer += Time.deltaTime;
					anim.SetBool("readytojs", true);	
					// Jumpscares 4.5 s after readytojs starts, unless the look reset above has
					// already run.
					if(readytojstimer >= 4.5f && pressT<1){
						Canim.SetBool("isbrojs", true);
						tvlighting.SetActive(false);
						lighting.SetActive(true);

						audjs.Play();

						
						anim.SetBool("js", true);
						Rpeektimer = Random.Range(30, 40);
						backtomenu = true;
						timeup = false;
						animstart = false;
						Rchoice = Random.Range(0, 42);

						readytojstimer = 0;
						timer = 0;
					}
					if(pressT >=1){
						anim.SetBool("peak", false);	
						anim.SetBool("peakm", false);	
						anim.SetBool("readytojs", false);
						Rpeektimer = Random.Range(30, 50);		
						Rchoice = Random.Range(0, 42);
						animstart = false;
						timeup = false;
						readytojstimer = 0;
						peekmtimer = 0;
						peektimer = 0;
						timer = 0;
						pressT = 0;}

			}


			}
		
		// backtomenu is never cleared here, so this counter keeps running until the scene
		// switches.
		if(backtomenu){gameui.SetActive(false); jstomenu += Time.deltaTime;}


		if (jstomenu > 1.8f) {
			savescr.islose = true;
			PlayerPrefs.SetInt("gamelvl",1);
			PlayerPrefs.SetInt("gameover", 1);
			ch1scr.loadingOp.allowSceneActivation = true;}
				

		}


}
