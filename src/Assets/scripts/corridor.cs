/*
 * Shows the corridor ghost while CH1AI.ghostcor is set and makes it run after 3 seconds. The run
 * ends either in a flash (coldetect.isflashed) or in reaching the corcol trigger. A flash hides
 * the ghost and resets ghostcor and ghostpos so CH1AI can schedule the next spawn. Reaching the
 * trigger plays the jumpscare, and 1.8 seconds later it records a loss and activates CH1AI's
 * preloaded scene.
 */
using UnityEngine;

public class corridor : MonoBehaviour {

	public CH1AI AI;
	public coldetect col; 
	public flashlight1 CFlight;
	
	public GameObject eye1, eye2, hair, body, clothes, uppertooth, downtooth;
	
	SkinnedMeshRenderer Seye1, Seye2, Shair, Sbody, Sclothes, Suppertooth, Sdowntooth;
	
	float Fadetime;


	bool getflashed;

	bool animstart;
	Animator anim;
	float animtimer;

	public GameObject jumpscare;
	public GameObject tvlight;

	public GameObject ghostbody;
	BoxCollider ghostcol;

	public gamesaver savescr;
	public GameObject cam;
	Animator camanim;
	void Start () {
		Seye1 = eye1.GetComponent<SkinnedMeshRenderer>();
		Seye2 = eye2.GetComponent<SkinnedMeshRenderer>();
		Shair = hair.GetComponent<SkinnedMeshRenderer>();
		Sbody = body.GetComponent<SkinnedMeshRenderer>();
		Sclothes = clothes.GetComponent<SkinnedMeshRenderer>();
		Suppertooth = uppertooth.GetComponent<SkinnedMeshRenderer>();
		Sdowntooth = downtooth.GetComponent<SkinnedMeshRenderer>();

		anim = GetComponent<Animator> ();
		ghostcol = ghostbody.GetComponent<BoxCollider> ();

		camanim = cam.GetComponent<Animator> ();
		faudio = footstep.GetComponent<AudioSource> ();

		jsaudio = jsaud.GetComponent<AudioSource> ();
		ghostcol.enabled = false;
		jstomenu = 0;
		meshoff ();
	}
	
	// Update is called once per frame
	public GameObject footstep;
	AudioSource faudio;

	public GameObject jsaud;
	AudioSource jsaudio;

	float jstomenu;
	public GameObject gameui;
	void Update () {


		// Runs every frame while the flag is set, keeping the meshes, collider and animstart on.
		if (AI.ghostcor) {

						meshon ();
						animstart = true;
						ghostcol.enabled = true;
				}
		if (animstart) {
			anim.SetBool("isflashed", false);
						animtimer += Time.deltaTime;
						// Neither a flash nor the trigger is acted on in the first 3 s. If a flash
						// flag is set during that time and is still set at 3 s, the ghost retreats
						// at once.
						if (animtimer >= 3) {
								anim.SetBool ("isrun", true);
						if(animtimer >= 3.5){faudio.enabled = true;}

								// js stays set in coldetect, so this branch repeats every frame
								// and keeps counting toward the scene switch.
								if( col.js){
									CFlight.isleave = true;
									getflashed = true;
									faudio.enabled = false;
										meshoff();
										camanim.SetBool("isghostjscor", true);
								 		tvlight.SetActive(false);
										jumpscare.SetActive(true);
										gameui.SetActive(false);

								 		jsaudio.enabled = true;



							jstomenu += Time.deltaTime;
							if (jstomenu > 1.8f) {
								savescr.islose = true;
								PlayerPrefs.SetInt("gamelvl",1);
								PlayerPrefs.SetInt("gameover", 1);
								AI.loadingOp.allowSceneActivation = true;
							}



										}
								// This replaces the true set just above, so the retreat below
								// depends only on the flash flag, and it is still blocked while js
								// is set.
								getflashed = col.isflashed;
						}
				}
		
		// Clearing col.isflashed keeps one flash from also cancelling the next spawn.
		if (getflashed && !col.js) {
			faudio.enabled = false;

						meshoff ();
						animtimer = 0;

						ghostcol.enabled = false;
						AI.ghostcor = false;	
						AI.ghostpos = 0;
						anim.SetBool("isflashed", true);
						anim.SetBool("isrun", false);
						animstart = false;
						col.isflashed = false;
						getflashed = false;
				}


	}
	void meshoff(){
		Seye1.enabled = false;
		Seye2.enabled = false;
		Shair.enabled = false;
		Sbody.enabled = false;
		Sclothes.enabled = false;
		Suppertooth.enabled = false;
		Sdowntooth.enabled = false;
		}
	void meshon(){
		
		Seye1.enabled = true;
		Seye2.enabled = true;
		Shair.enabled = true;
		Sbody.enabled = true;
		Sclothes.enabled = true;
		Suppertooth.enabled = true;
		Sdowntooth.enabled = true;
		}
}
