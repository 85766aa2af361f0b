/*
 * Runs the shop menu. The cursor x is clamped to 0..2: entry 0 opens the upgrade menu, entry 1 the
 * sell menu, and entry 2 goes back to the main menu. Before showing each target, it sets that
 * menu's x to 0 and its isenter to false. Those menus do the same toward this one when they
 * return.
 */
using UnityEngine;
using UnityEngine.UI;

public class shopmenucontrol : MonoBehaviour {
	public GameObject mainmenu;
	public GameObject shopmenu;
	public GameObject buy;
	public GameObject sell;
	public GameObject backtomenu;
	public bool isenter;
	public int x;
	public GameObject[] menupoint=new GameObject[3];
	public GameObject uiaud;
	private AudioSource uiaudsource;
	private int xpos;
	public menucontrol menucon;
	public sellmenucontrol sellmenucon;
	public upgrademenucontrol upgrademenucon;
	// Use this for initialization
	void Start () {
		uiaudsource = uiaud.GetComponent<AudioSource> ();
		x = 0;
		isenter=false;
	}
	
	// Update is called once per frame
	void Update () {
		// Clamps the unbounded cursor to the three entries before it is used.
		if (x <= 0) {
			x=0;
		}
		
		if (x >= 2) {
			x=2;
		}

		pointcontrol ();
		choosemenu ();
		// Plays the UI sound once for each cursor change.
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
			buy.SetActive(true);
			// The upgrade menu opens on its first entry with no pending confirm.
			upgrademenucon.x=0;
			upgrademenucon.isenter=false;
			shopmenu.SetActive(false);
		}
		if (x == 1 && isenter== true) {
			sell.SetActive(true);
			sellmenucon.x=0;
			sellmenucon.isenter=false;
			shopmenu.SetActive(false);
		}
		if (x == 2 && isenter== true) {
			backtomenu.SetActive(true);
			// The main menu opens again on its first entry.
			menucon.x=0;
			menucon.isenter=false;
			shopmenu.SetActive(false);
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
