/*
 * Keeps two sets of saved keys in step. While iswin is false, it copies the main-prefixed hit
 * point, power, sensitivity and coin values over the plain keys every frame. Once iswin is true,
 * it copies the plain keys into the main keys instead. So changes made to the plain keys are kept
 * only if iswin becomes true.
 */
using UnityEngine;
using UnityEngine.UI;

public class winsave : MonoBehaviour {
	public bool iswin;
	private int oldhp;
	private int oldpower;
	private int oldsen;
	private int oldGcoin;
	private int newhp;
	private int newpower;
	private int newsen;
	private int newGcoin;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// This runs every frame, so any change to the plain keys made while iswin is false is
		// overwritten on the next Update.
		if (iswin == false) {
			oldhp = PlayerPrefs.GetInt ("mainhitpointlvl");
			oldpower = PlayerPrefs.GetInt ("mainpowerlvl");
			oldsen = PlayerPrefs.GetInt ("mainsensitivitylvl");
			oldGcoin = PlayerPrefs.GetInt ("maincoin");
			PlayerPrefs.SetInt ("hitpointlvl", oldhp);
			PlayerPrefs.SetInt ("powerlvl", oldpower);
			PlayerPrefs.SetInt ("sensitivitylvl", oldsen);
			PlayerPrefs.SetInt ("coin", oldGcoin);
		}
		// Example: if the plain coin key holds 50 when iswin turns true, maincoin becomes 50 and
		// keeps following the plain key every frame after that.
		if (iswin == true) {
			newhp = PlayerPrefs.GetInt ("hitpointlvl");
			newpower = PlayerPrefs.GetInt ("powerlvl");
			newsen = PlayerPrefs.GetInt ("sensitivitylvl");
			newGcoin=PlayerPrefs.GetInt ("coin");
			PlayerPrefs.SetInt ("mainhitpointlvl", newhp);
			PlayerPrefs.SetInt ("mainpowerlvl", newpower);
			PlayerPrefs.SetInt ("mainsensitivitylvl", newsen);
			PlayerPrefs.SetInt ("maincoin", newGcoin);
		}
	}
}
