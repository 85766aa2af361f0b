/*
 * Fades in a text label every frame and, once the screen has been shown for more than four
 * seconds, loads the "mainpage" scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class resultcontrol : MonoBehaviour {
	AsyncOperation loadingOp;
	int getgameover;
	private Image img;
	private bool startran = true;
	private bool splash;
	public Sprite[] memories = new Sprite[5];
	public float fadeTimer;
	public GameObject showtext;
	Text showtxt;
	float mainpagetimer;
	int rannum;
	// Use this for initialization
	void Start () {
		img = GetComponent<Image>();
		mainpagetimer = 0;
		// The Text is found once here because Update reads and writes its colour every frame.
		showtxt = showtext.GetComponent<Text> ();
		splash = true;
	}
	
	// Update is called once per frame
	void Update () {
		// Alpha grows by one third per second, so a label starting at zero alpha becomes fully
		// opaque after about three seconds.
		showtxt.color = new Color (showtxt.color.r, showtxt.color.g, showtxt.color.b, showtxt.color.a + Time.deltaTime / 3.0f);

		mainpagetimer += Time.deltaTime;
		if (mainpagetimer > 4.0f) {
			Application.LoadLevel("mainpage");		
		}
	}
}
