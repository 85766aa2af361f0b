/*
 * Reads the saved hit point, power and sensitivity levels from PlayerPrefs into fields on every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class jetlvlcontrol : MonoBehaviour {
	private int hplvl;
	private int powerlvl;
	private int senlvl;

	void Start () {

	}

	void Update () {
		// PlayerPrefs.GetInt returns 0 for a key that was never set, so with no saved data all
		// three levels read as 0, not 1.
		hplvl = PlayerPrefs.GetInt ("hitpointlvl");
		powerlvl = PlayerPrefs.GetInt ("powerlvl");
		senlvl = PlayerPrefs.GetInt ("sensitivitylvl");



	}

	void hp(){
		if (hplvl == 1) {
		}
		if (hplvl == 2) {
		}
		if (hplvl == 3) {	
		}
		if (hplvl == 4) {
		}
		if (hplvl == 5) {	
		}
		if (hplvl == 6) {
		}
		if (hplvl == 7) {
		}
		if (hplvl == 8) {	
		}
		if (hplvl == 9) {	
		}
		if (hplvl == 10) {	
		}
	}

	void power(){

	}

	void sensitivity(){

	}
}
