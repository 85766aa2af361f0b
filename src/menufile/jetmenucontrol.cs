/*
 * Runs the jet fight submenu. arrowup and arrowdown move the cursor x, Update clamps it to 0..2
 * and shows one marker, and confirm sets isenter, which choosemenu handles. Entry 0 opens mission
 * mode. Entry 1 opens versus mode only when the saved gamelvl is at least 2, and otherwise plays
 * an error sound. Entry 2 goes back to the main menu. Starting a mode hides the menu arrows, shows
 * the in-game buttons, and sets flags on menucontrol and the jet controllers.
 */
using UnityEngine;
using UnityEngine.UI;

public class jetmenucontrol : MonoBehaviour {
	public GameObject jetmenu;
	public GameObject mission;
	public GameObject vs;
	public GameObject backtomenu;
	public bool isenter;
	/// <summary>
	/// The selected entry. The buttons change it with no bound; Update clamps it before use.
	/// </summary>
	public int x;
	public GameObject uiaud;
	private AudioSource uiaudsource;
	public GameObject wrong;
	private AudioSource audwrong;
	public menucontrol menucon;
	public GameObject arrowupbtn;
	public GameObject arrowdownbtn;
	public GameObject confirmbtn;
	public GameObject arrowleft;
	public GameObject arrowright;
	public GameObject firebtn;
	public GameObject choosebbtn;
	public GameObject pausebtn;
	/// <summary>
	/// Read again from PlayerPrefs every frame. A missing key gives 0, which keeps versus locked.
	/// </summary>
	private int getgamelvl=1;
	private int xpos;
	public GameObject[] menupoint=new GameObject[3];
	public bool isplayvs;
	public jetcontrolmis jetconmis;
	public jetcontrol jetcon;

	// Use this for initialization
	void Start () {
		uiaudsource = uiaud.GetComponent<AudioSource> ();
		audwrong = wrong.GetComponent<AudioSource> ();
		x = 0;
		isenter=false;
	}
	
	// Update is called once per frame
	void Update () {
		getgamelvl = PlayerPrefs.GetInt ("gamelvl");
		// Example: with x at 2, arrowdown makes it 3, and this frame clamps it back to 2 before
		// the marker or the choice uses it.
		if (x <= 0) {
			x=0;
		}

		if (x >= 2) {
			x=2;
		}
		pointcontrol ();
		choosemenu ();
		// xpos holds the last x seen, so the UI sound plays once per cursor move. A press that
		// gets clamped (3 back to 2) leaves x equal to xpos and makes no sound.
		if (xpos != x) {
			uiaudsource.Play ();
			xpos = x;
		}
	}
	void pointcontrol(){
		
		if (x == 0) {
			menupoint[0].SetActive(true);
			menupoint[1].SetActive(false);
			menupoint[2].SetActive(false);
		}
		if (x == 1) {
			menupoint[1].SetActive(true);
			menupoint[0].SetActive(false);
			menupoint[2].SetActive(false);
		}
		if (x == 2) {
			menupoint[2].SetActive(true);
			menupoint[1].SetActive(false);
			menupoint[0].SetActive(false);
		}
		
	}
	void choosemenu(){
		if (x == 0 && isenter == true) {
			mission.SetActive(true);
			menucon.isplaygame = true;
			arrowupbtn.SetActive(false);
			arrowdownbtn.SetActive(false);
			confirmbtn.SetActive(false);
			jetconmis.enterjetmis = true;
			arrowleft.SetActive(true);
			arrowright.SetActive(true);
			firebtn.SetActive(true);
			choosebbtn.SetActive(true);
			pausebtn.SetActive(true);
			// Clears the main menu's confirm flag so it does not act on the press that led here.
			menucon.isenter=false;
			jetmenu.SetActive(false);
		}
		if (getgamelvl >= 2) {
			if (x == 1 && isenter == true) {
				isplayvs = true;
				vs.SetActive (true);
				menucon.isplaygame = true;
				arrowupbtn.SetActive (false);
				arrowdownbtn.SetActive (false);
				confirmbtn.SetActive (false);
				jetcon.enterjetvs = true;
				arrowleft.SetActive (true);
				arrowright.SetActive (true);
				firebtn.SetActive (true);
				choosebbtn.SetActive (true);
				pausebtn.SetActive (true);
				menucon.isenter = false;
				jetmenu.SetActive (false);
			}
		} else {
				// Clearing isenter here makes the error sound play once per press instead of every
				// frame.
				if (x == 1 && isenter == true) {
						audwrong.Play ();
						isenter = false;
				}
		}
		if (x == 2 && isenter== true) {
			backtomenu.SetActive(true);
			// The main menu opens again on its first entry.
			menucon.x=0;
			menucon.isenter=false;
			jetmenu.SetActive(false);
		}
	}

	public void arrowup(){
		x -= 1;
	}

	public void arrowdown(){
		x += 1;
	}

	public void confirm(){
		isenter = true;
	}
	
	public void noconfirm(){
		isenter = false;
	}
}
