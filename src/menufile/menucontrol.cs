/*
 * Runs the main menu with the shared cursor pattern: x is clamped to 0..2, the selected entry's
 * marker is shown, and confirm sets isenter. Entry 0 starts the ball game: it sets
 * platescr.enterballgame and swaps the menu arrows for the left, right and pause buttons. Entry 1
 * opens the jet fight menu and entry 2 the shop. Before showing either, it resets that menu's
 * cursor and confirm flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class menucontrol : MonoBehaviour {
	public GameObject mainmenu;
	public GameObject ballgame;
	public GameObject shop;
	public GameObject jetfight;
	public bool isenter;
	public int x;
	public GameObject uiaud;
	private AudioSource uiaudsource;
	private int xpos;
	public GameObject[] menupoint=new GameObject[3];
	public shopmenucontrol shopmenucon;
	public jetmenucontrol jetmenucon;
	public GameObject arrowupbtn;
	public GameObject arrowdownbtn;
	public GameObject confirmbtn;
	public GameObject arrowleft;
	public GameObject arrowright;
	public GameObject pausebtn;
	/// <summary>
	/// Set here when the ball game starts; jetmenucontrol also sets it when a jet mode starts.
	/// </summary>
	public bool isplaygame;
	public plate platescr;

	// Use this for initialization
	void Start () {
		uiaudsource = uiaud.GetComponent<AudioSource> ();
		x = 0;
		isenter=false;
	}
	
	// Update is called once per frame
	void Update () {
		// arrowup and arrowdown change x with no bound, so it is clamped here every frame before
		// pointcontrol and choosemenu read it.
		if (x <= 0) {
			x=0;
		}

		if (x >= 2) {
			x=2;
		}
		pointcontrol ();
		choosemenu ();
		// Plays the UI sound only when x differs from the value seen last frame.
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
		if (x == 0 && isenter== true) {
			ballgame.SetActive(true);
			isplaygame = true;
			platescr.enterballgame=true;
			arrowupbtn.SetActive(false);
			arrowdownbtn.SetActive(false);
			confirmbtn.SetActive(false);
			arrowleft.SetActive(true);
			arrowright.SetActive(true);
			pausebtn.SetActive(true);
			mainmenu.SetActive(false);
		}
		if (x == 1 && isenter== true) {
			jetfight.SetActive(true);
			// The submenu opens on entry 0 with no confirm left over from an earlier visit.
			jetmenucon.x=0;
			jetmenucon.isenter=false;
			mainmenu.SetActive(false);
		}
		if (x == 2 && isenter== true) {
			shop.SetActive(true);
			shopmenucon.x=0;
			shopmenucon.isenter=false;
			mainmenu.SetActive(false);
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
