/*
 * Runs the player's jet in mission mode with the same per-frame flow as the versus jet: new-game
 * reload from PlayerPrefs, x clamping, queued firing, a quit countdown and a lose sequence. Damage
 * here uses a fixed amount per collision tag instead of an enemy's power. On a loss it also zeroes
 * missionAI's timers, so the mission's intro and obstacle phases restart on the next entry.
 * obsblock reads playerhp to clear falling blocks once it reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class jetcontrolmis : MonoBehaviour 
{
	public missionAI misaiscr;
	public mischoosebullet cbullet;
	private int hplvl;
	private int senlvl;
	public float playerhp;
	private float planesens;
	private int bullettype;
	/// <summary>
	/// One prefab per ammo slot, indexed by the same 0–3 position as mischoosebullet.
	/// </summary>
	public GameObject[] bullet = new GameObject[4];
	public GameObject gameover;
	private Text gameovertxt;
	public GameObject hpdisplay;
	private Text hpdisplaytxt;
	private float losetimer;
	public GameObject jetgame, backtomenu;
	bool isleftclick;

	public int whitenum,yellownum,rednum,purplenum;
	private int ballnum;
	private float quittimer;
	private float quitgametimer = 4f;
	/// <summary>
	/// Starts true so the first Update loads saved values; the lose sequence sets it again for the
	/// next entry.
	/// </summary>
	public bool playernewgame = true;

	public GameObject singleS, laserS, noammo, lose;
	public menucontrol menucon;
	public GameObject arrowleftbtn,arrowrrightbtn,firebtn,choosebbtn,pausebtn;
	private bool isfire;
	public bool enterjetmis;
	private AudioSource audsingle, audlaser, audnoammo, audlose;

	public GameObject quitcounter,quittext;
	private Text quitcountertxt;
	private bool isquitting;
	private bool loseplay = true;

	void Start () 
	{	
		hp();
		gameovertxt = gameover.GetComponent<Text>();
		hpdisplaytxt = hpdisplay.GetComponent<Text>();
		quitcountertxt = quitcounter.GetComponent<Text>();
		audsingle = singleS.GetComponent<AudioSource>();
		audlaser = laserS.GetComponent<AudioSource>();
		audnoammo = noammo.GetComponent<AudioSource>();
		audlose = lose.GetComponent<AudioSource>();
	}

	void Update () 
	{
		if (enterjetmis == true) {
			arrowleftbtn.SetActive (true);
			arrowrrightbtn.SetActive (true);
			firebtn.SetActive (true);
			choosebbtn.SetActive (true);
			pausebtn.SetActive (true);
		}

		// hp() runs after hplvl is read, so starting HP reflects the saved level, not the previous
		// game's.
		if (playernewgame) {
			whitenum = PlayerPrefs.GetInt ("Gwhiteballnum");
			yellownum = PlayerPrefs.GetInt ("Gyellowballnum");
			rednum = PlayerPrefs.GetInt ("Gredballnum");
			purplenum = PlayerPrefs.GetInt ("Gpurpleballnum");
			hplvl = PlayerPrefs.GetInt ("Ghitpointlvl");
			senlvl = PlayerPrefs.GetInt ("Gsensitivitylvl");
			cbullet.pos = 0;
			hp ();
			isquitting = false;
			quitgametimer = 4f;
			loseplay = true;
			transform.position = new Vector3 (200f, 5.86f, -0.1f);
			playernewgame = false;
		}
        // Keeps the spawn index equal to the position checkbullet branches on in this frame.
        bullettype = cbullet.pos;
		hpdisplaytxt.text = "HP : " + playerhp;
		sensitivity();

		// Keeps the jet between x 184 and 216 after button moves, matching the range where
		// obstacles spawn.
		if (transform.position.x > 216f) { transform.position = new Vector3(216f, transform.position.y, transform.position.z); }
		if (transform.position.x < 184f) { transform.position = new Vector3(184f, transform.position.y, transform.position.z); }

		checkbullet();

		// The countdown pauses once HP is gone and hides its text whenever quitting is off.
		if (isquitting == true && playerhp > 0) {
			quitgametimer -= Time.deltaTime;
			quitcounter.SetActive (true);
			quittext.SetActive (true);
		}
		if (isquitting == false) {
			quitcounter.SetActive (false);
			quittext.SetActive (false);
		}

		if (quitgametimer > 1 && quitgametimer < 4) {
			quitcountertxt.text = "" + (int) quitgametimer;
		}
		// Forces a loss by setting HP to zero, so quitting reuses the save-and-return path below.
		if (quitgametimer <= 1) {
			quitcounter.SetActive (false);
			quittext.SetActive (false);
			playerhp = 0f;
			quitgametimer = 4f;
			isquitting = false;
		}

		// After 2 seconds at zero HP, saves ammo, hides the controls and returns to the menu;
		// loseplay limits the sound to once per loss.
		if (playerhp <= 0) {
			losetimer = losetimer + Time.deltaTime;
			if (loseplay == true) {
				audlose.Play ();
				loseplay = false;
			}
			gameovertxt.text = "YOU LOSE";
			if(losetimer > 2f) {				
				gameovertxt.text = "";
				PlayerPrefs.SetInt ("Gwhiteballnum", whitenum);
				PlayerPrefs.SetInt ("Gyellowballnum", yellownum);
				PlayerPrefs.SetInt ("Gredballnum", rednum);
				PlayerPrefs.SetInt ("Gpurpleballnum", purplenum);
				menucon.isplaygame = false;
				arrowleftbtn.SetActive (false);
				arrowrrightbtn.SetActive (false);
				firebtn.SetActive (false);
				choosebbtn.SetActive (false);
				pausebtn.SetActive (false);
				cbullet.ingame = false;
				menucon.isenter = false;
				enterjetmis = false;
				menucon.x = 0;
				// With these back at 0, missionAI runs its intro phase again, which also unpauses
				// its timer.
				misaiscr.gametimer = 0f;
				misaiscr.fadeTimer = 0f;
				playernewgame = true;
				backtomenu.SetActive (true);
				losetimer = 0f;
				jetgame.SetActive (false);
			}
		} else {
			gameovertxt.text = "";
		}
	}

	/// <summary>
	/// Fixed damage per tag: from 100 HP, one laser and two bullets leave 80.
	/// </summary>
	public void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "enemybullet") {
			playerhp -= 5f;
		}
		if (col.gameObject.tag == "enemylaser") {
			playerhp -= 10f;
		}
		if (col.gameObject.tag == "obstacles") {
			playerhp -= 5f;
		}
	}

	/// <summary>
	/// Level 1–10 gives 100 to 180 HP in steps of 10, with 200 at level 10. Other values leave
	/// playerhp as it was.
	/// </summary>
	void hp(){
		if (hplvl == 1) { playerhp = 100f; }

		if (hplvl == 2) { playerhp = 110f; }

		if (hplvl == 3) { playerhp = 120f; }

		if (hplvl == 4) { playerhp = 130f; }

		if (hplvl == 5) { playerhp = 140f; }

		if (hplvl == 6) { playerhp = 150f; }

		if (hplvl == 7) { playerhp = 160f; }

		if (hplvl == 8) { playerhp = 170f; }

		if (hplvl == 9) { playerhp = 180f; }

		if (hplvl == 10) { playerhp = 200f; }
	}


	/// <summary>
	/// Level 1–5 sets the step per press from 1.5 to 3. Other values keep the last planesens, which
	/// starts at 0.
	/// </summary>
	void sensitivity(){
		if (senlvl == 1) { planesens = 1.5f; }

		if (senlvl == 2) { planesens = 1.9f; }

		if (senlvl == 3) { planesens = 2.3f; }

		if (senlvl == 4) { planesens = 2.6f; }

		if (senlvl == 5) { planesens = 3f; }
	}

	/// <summary>
	/// Fires at most one queued shot per frame, spending one unit of the selected counter. Red
	/// costs one unit for three bullets 1 apart; purple spawns at y 55. An empty counter only plays
	/// the no-ammo sound. isfire is cleared whenever a branch matches.
	/// </summary>
	void checkbullet(){
		if (cbullet.pos == 0 && isfire == true) {
			if (whitenum > 0) {
				Instantiate (bullet [bullettype], new Vector3 (transform.position.x, 8.5f, -0.1f), bullet [bullettype].transform.rotation);
				audsingle.Play ();
				whitenum--;
				isfire = false;
			} else {
				audnoammo.Play ();
				isfire = false;
			}
		}
		if (cbullet.pos == 1 && isfire == true) {
			if (yellownum > 0) {
				Instantiate (bullet [bullettype], new Vector3 (transform.position.x, 8.5f, -0.1f), bullet [bullettype].transform.rotation);
				audsingle.Play ();
				yellownum--;
				isfire = false;
			} else {
				audnoammo.Play ();
				isfire = false;
			}
		}
		if (cbullet.pos == 2 && isfire == true) {
			if (rednum > 0) {
				Instantiate (bullet [bullettype], new Vector3 (transform.position.x - 1f, 8.5f, -0.1f), bullet [bullettype].transform.rotation);
				Instantiate (bullet [bullettype], new Vector3 (transform.position.x, 8.5f, -0.1f), bullet [bullettype].transform.rotation);
				Instantiate (bullet [bullettype], new Vector3 (transform.position.x + 1f, 8.5f, -0.1f), bullet [bullettype].transform.rotation);
				audsingle.Play ();
				rednum--;
				isfire = false;
			} else {
				audnoammo.Play ();
				isfire = false;
			}
		}
		if (cbullet.pos == 3 && isfire == true) {
			if (purplenum > 0) {
				Instantiate (bullet [bullettype], new Vector3 (transform.position.x, 55f, -0.1f), bullet [bullettype].transform.rotation);
				audlaser.Play ();
				purplenum--;
				isfire = false;
			} else {
				audnoammo.Play ();
				isfire = false;
			}

		}
	}
	/// <summary>
	/// Movement is ignored once HP is zero, so the jet stays put during the lose display.
	/// </summary>
	public void movetoleft(){
		if (playerhp > 0){ transform.position -= new Vector3 (planesens, 0f, 0f); }
	}
	public void movetoright(){
		if (playerhp > 0){ transform.position += new Vector3 (planesens, 0f, 0f); }
	}
	/// <summary>
	/// Only sets the flag; checkbullet acts on it in the next Update.
	/// </summary>
	public void openfire(){
		if (playerhp > 0){ isfire = true; }
	}

	public void isquiting(){isquitting = true;}
	/// <summary>
	/// Restores the full 4-second countdown, so a later quit starts again from 3.
	/// </summary>
	public void cancelquiting(){
		quitcounter.SetActive (false);
		quittext.SetActive (false);
		quitgametimer = 4f;
		isquitting = false;
	}

}
