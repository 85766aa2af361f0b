/*
 * Plays a timed intro: a countdown from 30 seconds picks which caption the Text shows, when the
 * camera animator and background sound start, and when the screen fade turns back, then loads the
 * "loading" scene. skip() moves the countdown to 4, so only the closing fade and the scene load
 * remain.
 */
using UnityEngine;
using UnityEngine.UI;

public class storytell : MonoBehaviour {
	public GameObject screenimg;
	public GameObject showtext;
	public GameObject cameraM;
	public GameObject Bsound;
	private Animator cameramovement;
	private Animator screenfade;
	private Text showtxt;
	private float timer=30;
	public GameObject skipbtn;
	// Use this for initialization
	void Start () {
		screenfade = screenimg.GetComponent<Animator> ();
		cameramovement = cameraM.GetComponent<Animator> ();
		showtxt = showtext.GetComponent<Text> ();
		Bsound.SetActive (false);
		skipbtn.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
		// The countdown is in seconds. Every band below is tested each frame, so a band's action
		// repeats for the whole time the timer is inside it.
		timer -= Time.deltaTime;
		if (timer < 30f && timer >= 27f) {
			showtxt.text="Yesterday, I took something I shouldn't take...";
		}
		if (timer < 27f && timer >= 26f) {
			showtxt.text=string.Empty;
		}
		if (timer < 26f && timer >= 25f) {
			cameramovement.enabled = true;
			Bsound.SetActive(true);
			screenfade.SetBool("fadein", true);
		}
		if (timer < 25f && timer >= 22f) {
			showtxt.text="When I was on my way home from school";
		}
		if (timer < 22f && timer >= 19f) {
			showtxt.text="I saw a rusty metal box on the bench";
		}
		if (timer < 19f && timer >= 16f) {
			showtxt.text="I thought there was some good stuff inside the box";
		}
		if (timer < 16f && timer >= 13f) {
			showtxt.text="So... I took it away";
		}
		if (timer < 13f && timer >= 10f) {
			showtxt.text="and brought it home";
		}
		if (timer < 10f && timer >= 7f) {
			showtxt.text="Then... all things turned bad";
		}
		if (timer < 7f && timer >= 4f) {
			showtxt.text="Really bad!";
		}
		if (timer < 4f && timer >= 2f) {
			showtxt.text=string.Empty;
		}
		// This band overlaps the one above it between 3.5 and 2, so for that stretch the text is
		// cleared and the fade-out is set in the same frame.
		if (timer < 3.5f && timer >= 1f) {
			screenfade.SetBool("fadein", false);
		}
		if (timer < 1.5f) {
			cameramovement.enabled = true;
			timer = 30f;
			Application.LoadLevel("loading");
		}
	}
	/// <summary>
	/// Example: after a skip the timer reads about 3.98 on the next frame. That frame clears the
	/// text and starts the fade-out, and roughly 2.5 seconds later the timer drops under 1.5 and
	/// the scene loads.
	/// </summary>
	public void skip (){
		timer = 4f;
		skipbtn.SetActive (false);
	}
}
