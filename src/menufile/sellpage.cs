/*
 * Shows the four saved ball counts and the coin total on UI Text labels. It reads them from
 * PlayerPrefs every frame, so a sale made in sellmenucontrol appears on the next frame. It then
 * writes the same ball counts back.
 */
using UnityEngine;
using UnityEngine.UI;

public class sellpage : MonoBehaviour {
	public GameObject whiteballnum;
	public GameObject yellowballnum;
	public GameObject redballnum;
	public GameObject purpleballnum;
	public GameObject coinnum;
	private Text whiteball;
	private Text yellowball;
	private Text redball;
	private Text purpleball;
	private Text coin;
	private int white;
	private int yellow;
	private int red;
	private int purple;
	private int Gcoin;
	private int gpwhite;
	private int gpyellow;
	private int gpred;
	private int gppurple;
	private int whitenum;
	private int yellownum;
	private int rednum;
	private int purplenum;
	public bool iscount;
	// Use this for initialization
	void Start () {
		// Each of the assigned objects must carry a Text component; it is looked up once here.
		whiteball = whiteballnum.GetComponent<Text> ();
		yellowball = yellowballnum.GetComponent<Text> ();
		redball = redballnum.GetComponent<Text> ();
		purpleball = purpleballnum.GetComponent<Text> ();
		coin = coinnum.GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		white = PlayerPrefs.GetInt ("Gwhiteballnum");
		yellow = PlayerPrefs.GetInt ("Gyellowballnum");
		red = PlayerPrefs.GetInt ("Gredballnum");
		purple = PlayerPrefs.GetInt ("Gpurpleballnum");
		Gcoin = PlayerPrefs.GetInt ("Gcoin");
		whiteball.text = white.ToString ();
		yellowball.text = yellow.ToString ();
		redball.text = red.ToString ();
		purpleball.text = purple.ToString ();
		// Example: 12 saved coins show as "coin(s) : 12".
		coin.text = "coin(s) : "+Gcoin.ToString ();
		// These write back the values read this frame, so a missing key, which reads as 0, ends up
		// saved as 0.
		PlayerPrefs.SetInt ("Gwhiteballnum", white);
		PlayerPrefs.SetInt ("Gyellowballnum", yellow);
		PlayerPrefs.SetInt ("Gredballnum", red);
		PlayerPrefs.SetInt ("Gpurpleballnum", purple);
	}
}
