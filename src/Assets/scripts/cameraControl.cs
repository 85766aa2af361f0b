/*
 * Turns the look flags into camera animator bools every frame. Collisions report whether the
 * camera faces the brother or either flashlight spot. The look methods only set flags and Update
 * applies them; once CH1AI's time is up, Update forces every look off and hides the look buttons.
 * Leaving a flashlight spot switches that flashlight off and clears its charge state.
 */
using UnityEngine;

public class cameraControl : MonoBehaviour {



	Animator CamAnim;
	public GameObject light1;
	public GameObject light2;
	public GameObject light1btn;
	public GameObject light2btn;
	Camera cam;
	
	public bool islookleft;
	public bool islookright;
	public bool islookbehind;
	public GameObject lookrightbtn;
	public GameObject lookleftbtn;
	public GameObject lookbehindbtn;

	public flashlight1 DinFL1;
	public flashlight1 CORFL2;


	public bool islookingbro;



	public GameObject slide;
	AudioSource slideaud;
	public AudioClip[] slideclip = new AudioClip[2];


	public CH1AI ch1scr;

	void Start () {
		CamAnim = gameObject.GetComponent<Animator> ();
		cam = GetComponent<Camera> ();

		light1.SetActive (false);
		light2.SetActive (false);

		slideaud = slide.GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {

		if (ch1scr.timeup) {
			islookbehind = false;
			islookleft = false;
			islookright = false;
			lookrightbtn.SetActive(false);
			lookleftbtn.SetActive(false);
			lookbehindbtn.SetActive(false);
		}

		// Each look flag drives two animator bools that are set and cleared together.
		if (islookbehind) {CamAnim.SetBool("Spaceishold", true) ;CamAnim.SetBool("mobiletocor", true); }
		if(!islookbehind){CamAnim.SetBool("Spaceishold", false); CamAnim.SetBool("mobiletocor", false); }

		if (islookright) {CamAnim.SetBool("Eishold", true); CamAnim.SetBool("peekright", true); }
		if(!islookright){CamAnim.SetBool("Eishold", false); CamAnim.SetBool("peekright", false);}

		if (islookleft) {CamAnim.SetBool("Qishold", true); CamAnim.SetBool("peekleft", true);}
		if(!islookleft){CamAnim.SetBool("Qishold", false); CamAnim.SetBool("peekleft", false);}

	}
	public void lookleft(){islookleft = true;}
	public void nolookleft(){islookleft = false;}

	public void lookright(){islookright = true;}
	public void nolookright(){islookright = false;}


	/// <summary>
	/// The slide sound plays only when turning behind without peeking left or right: clip 0 when
	/// turning, clip 1 when turning back.
	/// </summary>
	public void lookbehind(){islookbehind = true;
		if(!islookleft && !islookright){slideaud.clip = slideclip[0]; slideaud.Play();}
					}
	public void nolookbehind(){islookbehind = false;
		if(!islookleft && !islookright){slideaud.clip = slideclip[1]; slideaud.Play();}
	}
	


	/// <summary>
	/// brother reads islookingbro to time how long the player looks at him.
	/// </summary>
	public void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "Player") {
			islookingbro = true;
		}
		// Tag flight1 shows light2 and its button, and flight2 shows light1; the exit handler
		// pairs them the same way.
		if(col.gameObject.tag == "flight1"){light2.SetActive(true); light2btn.SetActive(true);}
		if(col.gameObject.tag == "flight2"){light1.SetActive(true); light1btn.SetActive(true);}
	}
	
	public void OnCollisionExit(Collision col){
		if (col.gameObject.tag == "Player") {
			islookingbro = false;
		}

		if(col.gameObject.tag == "flight1"){light2.SetActive(false); light2btn.SetActive(false);
						// Resetting Presstime, lighton and chargingFL means the flashlight starts
						// from off when the camera returns to this spot.
						DinFL1.Presstime = 0;
						DinFL1.lighton = false;
						DinFL1.chargingFL = false;
						DinFL1.isleave = true;
		}
		if(col.gameObject.tag == "flight2"){light1.SetActive(false); light1btn.SetActive(false);
			CORFL2.Presstime = 0;
			CORFL2.lighton = false;
			CORFL2.chargingFL = false;
			CORFL2.isleave = true;
		}


	}




}
