/*
 * Runs the upgrade shop for hit points, power and sensitivity. Each Update reads the three levels
 * and Gcoin from PlayerPrefs, clamps the cursor to 0..3, works out each next-step price, applies
 * any confirmed purchase, and then writes levels, prices and coins to the labels. A level at its
 * cap shows (max) and - instead. A purchase needs enough coins and a level below its cap (hp 10,
 * power 5, sensitivity 5). It saves the new level and the remaining coins and clears isenter, so
 * one press buys one step. Entry 3 goes back to the shop.
 */
using UnityEngine;
using UnityEngine.UI;

public class upgrademenucontrol : MonoBehaviour {
	public GameObject upgrademenu;
	public GameObject backtoshop;
	public GameObject hplvl;
	public GameObject powerlvl;
	public GameObject senlvl;
	public GameObject hpcost;
	public GameObject powercost;
	public GameObject sencost;
	public GameObject coinnum;
	private Text txthplvl;
	private Text txtpowerlvl;
	private Text txtsenlvl;
	private Text txthpcost;
	private Text txtpowercost;
	private Text txtsencost;
	private Text txtcoinnum;
	public bool isenter;
	public shopmenucontrol shopmenucon;
	public int x;
	/// <summary>
	/// Next-step prices set by the *lvltocoin methods. A level with no mapping leaves its price at
	/// the last value it had.
	/// </summary>
	private int hpcoin;
	private int powercoin;
	private int sencoin;
	private int Gcoin;
	public GameObject uiaud;
	private AudioSource uiaudsource;
	private int xpos;
	/// <summary>
	/// These starting values are replaced from PlayerPrefs on every frame; a missing key reads as
	/// 0.
	/// </summary>
	private int hp=1;
	private int power=1;
	private int sen=1;
	public GameObject[] menupoint=new GameObject[4];
	// Use this for initialization
	void Start () {
		txthplvl = hplvl.GetComponent<Text> ();
		txtpowerlvl = powerlvl.GetComponent<Text> ();
		txtsenlvl = senlvl.GetComponent<Text> ();
		txthpcost = hpcost.GetComponent<Text> ();
		txtpowercost = powercost.GetComponent<Text> ();
		txtsencost = sencost.GetComponent<Text> ();
		txtcoinnum = coinnum.GetComponent<Text> ();
		uiaudsource = uiaud.GetComponent<AudioSource> ();
	}

	// Update is called once per frame
	void Update () {
		hp = PlayerPrefs.GetInt ("Ghitpointlvl");
		power = PlayerPrefs.GetInt ("Gpowerlvl");
		sen = PlayerPrefs.GetInt ("Gsensitivitylvl");
		Gcoin = PlayerPrefs.GetInt ("Gcoin");
		if (x <= 0) {
			x=0;
		}
		
		if (x >= 3) {
			x=3;
		}

		pointcontrol ();
		// Prices are worked out before upgrade(), so a purchase is charged the price for the level
		// read this frame.
		hplvltocoin ();
		powerlvltocoin ();
		sensitivitylvltocoin ();
		upgrade ();
		// The labels are written after upgrade(), so a purchase made this frame already shows in
		// them.
		txthplvl.text = "("+hp.ToString ()+")";
		txthpcost.text = hpcoin.ToString ();
		txtpowerlvl.text = "("+power.ToString ()+")";
		txtpowercost.text = powercoin.ToString ();
		txtsenlvl.text = "("+sen.ToString ()+")";
		txtsencost.text = sencoin.ToString ();
		txtcoinnum.text = "coin(s) : "+Gcoin.ToString ();
		// This clamp changes only the in-memory copy, which the next Update reads again from
		// PlayerPrefs. What shows on screen is the (max) and - text written over the labels just
		// set.
		if (hp >= 10) {
			hp=10;
			txthplvl.text = "(max)";
			txthpcost.text = "-";
		}
		if (power >= 5) {
			power=5;
			txtpowerlvl.text = "(max)";
			txtpowercost.text = "-";
		}
		if (sen >= 5) {
			sen=5;
			txtsenlvl.text = "(max)";
			txtsencost.text = "-";
		}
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
		}
		if (x == 1) {
			menupoint[1].SetActive(true);
			menupoint[0].SetActive(false);
			menupoint[2].SetActive(false);
			menupoint[3].SetActive(false);
		}
		if (x == 2) {
			menupoint[2].SetActive(true);
			menupoint[1].SetActive(false);
			menupoint[0].SetActive(false);
			menupoint[3].SetActive(false);
		}
		if (x == 3) {
			menupoint[3].SetActive(true);
			menupoint[0].SetActive(false);
			menupoint[2].SetActive(false);
			menupoint[1].SetActive(false);
		}
		
	}
	void upgrade(){
		if (x == 0 && isenter == true) {
			// Example: hp 3 costs 30. With 45 coins, a press saves hp 4 and 15 coins. With 25
			// coins nothing changes, but isenter is still cleared.
			if(hpcoin<=Gcoin && hp<10){
				Gcoin=Gcoin-hpcoin;
				hp=hp+1;
				PlayerPrefs.SetInt ("Ghitpointlvl", hp);
				PlayerPrefs.SetInt ("Gcoin", Gcoin);
			}
			else{

			}
			isenter=false;
		}
		if (x == 1 && isenter== true) {
			// Same check as for hit points, with power capped at 5.
			if(powercoin<=Gcoin && power<5){
				Gcoin=Gcoin-powercoin;
				power=power+1;
				PlayerPrefs.SetInt ("Gpowerlvl", power);
				PlayerPrefs.SetInt ("Gcoin", Gcoin);
			}
			else{
			}
			isenter=false;
		}
		if (x == 2 && isenter== true) {
			if(sencoin<=Gcoin && sen<5){
				Gcoin=Gcoin-sencoin;
				sen=sen+1;
				PlayerPrefs.SetInt ("Gsensitivitylvl", sen);
				PlayerPrefs.SetInt ("Gcoin", Gcoin);
			}
			else{
			}
			isenter=false;
		}
		if (x == 3 && isenter== true) {
			backtoshop.SetActive(true);
			shopmenucon.x=0;
			shopmenucon.isenter=false;
			upgrademenu.SetActive(false);
			// Saves the coin total again on leaving. It matches the saved value, because every
			// purchase already wrote it.
			PlayerPrefs.SetInt ("Gcoin", Gcoin);
		}
	}
	/// <summary>
	/// The price is 10 coins times the current hp level, for levels 1 to 9. From 10 up, hpcoin is
	/// not reassigned and the cap check stops any purchase.
	/// </summary>
	void hplvltocoin(){
		if (hp == 1) {
			hpcoin = 10;
		}
		if (hp == 2) {
			hpcoin = 20;
		}
		if (hp == 3) {	
			hpcoin = 30;
		}
		if (hp == 4) {
			hpcoin = 40;
		}
		if (hp == 5) {	
			hpcoin = 50;
		}
		if (hp == 6) {
			hpcoin = 60;
		}
		if (hp == 7) {
			hpcoin = 70;
		}
		if (hp == 8) {	
			hpcoin = 80;
		}
		if (hp == 9) {	
			hpcoin = 90;
		}
	}
	/// <summary>
	/// 20 coins per current power level, for levels 1 to 4.
	/// </summary>
	void powerlvltocoin(){
		if (power == 1) {
			powercoin=20;
		}
		if (power == 2) {
			powercoin=40;
		}
		if (power == 3) {
			powercoin=60;
		}
		if (power == 4) {
			powercoin=80;
		}
	}
	/// <summary>
	/// 15 coins per current sensitivity level, for levels 1 to 4.
	/// </summary>
	void sensitivitylvltocoin(){
		if (sen == 1) {
			sencoin=15;
		}
		if (sen == 2) {
			sencoin=30;
		}
		if (sen == 3) {
			sencoin=45;
		}
		if (sen == 4) {
			sencoin=60;
		}
	}
	/// <summary>
	/// Lowers x with no bound; the next Update clamps it to 0.
	/// </summary>
	public void arrowup(){
		x -= 1;
	}
	
	public void arrowdown(){
		x += 1;
	}
	
	public void confirm(){
		isenter= true;
	}
	
	public void noconfirm(){
		isenter = false;
	}
}
