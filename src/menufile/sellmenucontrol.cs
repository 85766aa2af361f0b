/*
 * Sells collected balls for coins. The cursor x is clamped to 0..4: entries 0 to 3 sell one white,
 * yellow, red or purple ball, and entry 4 goes back to the shop. Ball counts and Gcoin are read
 * from PlayerPrefs again each Update, so every sale starts from the saved values. A sale writes
 * both the count and the coins back at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class sellmenucontrol : MonoBehaviour {
	public GameObject sellmenu;
	public GameObject backtoshop;
	public bool isenter;
	public int x;
	/// <summary>
	/// Working copies of the saved counts. They are refreshed each frame before sellballs uses
	/// them.
	/// </summary>
	private int white;
	private int yellow;
	private int red;
	private int purple;
	private int Gcoin;
	public GameObject uiaud;
	private AudioSource uiaudsource;
	/// <summary>
	/// One marker per entry: four ball types plus the back entry.
	/// </summary>
	public GameObject[] menupoint=new GameObject[5];
	private int xpos;
	public shopmenucontrol shopmenucon;
	// Use this for initialization
	void Start () {
		uiaudsource = uiaud.GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
		white = PlayerPrefs.GetInt ("Gwhiteballnum");
		yellow = PlayerPrefs.GetInt ("Gyellowballnum");
		red = PlayerPrefs.GetInt ("Gredballnum");
		purple = PlayerPrefs.GetInt ("Gpurpleballnum");
		Gcoin = PlayerPrefs.GetInt ("Gcoin");
		// Clamps the cursor to the five entries, 0 to 4.
		if (x <= 0) {
			x=0;
		}
		
		if (x >= 4) {
			x=4;
		}
		pointcontrol ();
		sellballs ();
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
			menupoint[3].SetActive(false);
			menupoint[4].SetActive(false);
		}
		if (x == 1) {
			menupoint[1].SetActive(true);
			menupoint[0].SetActive(false);
			menupoint[2].SetActive(false);
			menupoint[3].SetActive(false);
			menupoint[4].SetActive(false);
		}
		if (x == 2) {
			menupoint[2].SetActive(true);
			menupoint[1].SetActive(false);
			menupoint[0].SetActive(false);
			menupoint[3].SetActive(false);
			menupoint[4].SetActive(false);
		}
		if (x == 3) {
			menupoint[3].SetActive(true);
			menupoint[0].SetActive(false);
			menupoint[2].SetActive(false);
			menupoint[4].SetActive(false);
			menupoint[1].SetActive(false);
		}
		if (x == 4) {
			menupoint[4].SetActive(true);
			menupoint[1].SetActive(false);
			menupoint[0].SetActive(false);
			menupoint[3].SetActive(false);
			menupoint[2].SetActive(false);
		}
		
	}
	/// <summary>
	/// Prices are 1 coin for white, 3 for yellow, 5 for red and 10 for purple. Example: with 2 red
	/// balls and 7 coins, one confirm on entry 2 saves 1 red ball and 12 coins.
	/// </summary>
	void sellballs(){
		if (x == 0 && isenter==true) {
			// With no balls of that colour, no coins are added, but isenter is still cleared
			// below, so the press is used up.
			if(white>0){
				white--;
				Gcoin++;
				PlayerPrefs.SetInt ("Gcoin", Gcoin);
			}
			// A negative saved count is written back as 0.
			if(white<=0){
				white=0;
			}
			PlayerPrefs.SetInt ("Gwhiteballnum", white);
			// Clearing the flag limits one press to one sale. Without it, a ball would be sold
			// every frame.
			isenter=false;
		}
		if (x == 1 && isenter== true) {
			if(yellow>0){
				yellow--;
				Gcoin=Gcoin+3;
				PlayerPrefs.SetInt ("Gcoin", Gcoin);
			}
			if(yellow<=0){
				yellow=0;
			}
			PlayerPrefs.SetInt ("Gyellowballnum", yellow);
			isenter=false;
		}
		if (x == 2 && isenter== true) {
			if(red>0){
				red--;
				Gcoin=Gcoin+5;
				PlayerPrefs.SetInt ("Gcoin", Gcoin);
			}
			if(red<=0){
				red=0;
			}
			PlayerPrefs.SetInt ("Gredballnum", red);	
			isenter=false;
		}
		if (x == 3 && isenter== true) {
			if(purple>0){
				purple--;
				Gcoin=Gcoin+10;
				PlayerPrefs.SetInt ("Gcoin", Gcoin);
			}
			if(purple<=0){
				purple=0;
			}
			PlayerPrefs.SetInt ("Gpurpleballnum", purple);	
			isenter=false;
		}
		if (x == 4 && isenter== true) {
			// Resets the shop menu's cursor and confirm flag before the sell menu hides itself.
			backtoshop.SetActive(true);
			shopmenucon.x=0;
			shopmenucon.isenter=false;
			sellmenu.SetActive(false);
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
