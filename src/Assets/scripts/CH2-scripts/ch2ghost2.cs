/*
 * Runs the same appear-and-jumpscare cycle as ch2ghost1, but keyed on CH2AI.playerghost, with its
 * own camera state and an extra light. Start hides the mesh and disables the collider. Update
 * keeps the ghost shown while the flag is set, times the jumpscare with animtimer, and cancels it
 * on a flash from ch2coldetect.
 */
using UnityEngine;

public class ch2ghost2 : MonoBehaviour {
	
	public CH2AI AI;
	public ch2coldetect col;
	
	//mesh
	public GameObject eye1,eye2,hair,body,clothes,uppertooth,downtooth ;
	private SkinnedMeshRenderer Seye1,Seye2,Shair,Sbody,Sclothes,Suppertooth,Sdowntooth;
	private float Fadetime;
	private bool getflashed ;
	private bool animstart;
	private Animator anim;
	private float animtimer;
	public GameObject ghostbody;
	public GameObject ghostlight;
	private BoxCollider ghostcol;
	//jumpscare
	public GameObject cam;
	private Animator camanim;
	public GameObject jsaud;
	private AudioSource jsaudio;
	public GameObject UIcontrol;
	private float jstomenu;
		// Use this for initialization
	void Start () {
		Seye1=eye1.GetComponent<SkinnedMeshRenderer>();
		Seye2=eye2.GetComponent<SkinnedMeshRenderer>();
		Shair=hair.GetComponent<SkinnedMeshRenderer>();
		Sbody=body.GetComponent<SkinnedMeshRenderer>();
		Sclothes=clothes.GetComponent<SkinnedMeshRenderer>();
		Suppertooth=uppertooth.GetComponent<SkinnedMeshRenderer>();
		Sdowntooth=downtooth.GetComponent<SkinnedMeshRenderer>();
		anim=this.gameObject.GetComponent<Animator>();
		ghostcol=ghostbody.GetComponent<BoxCollider>();	
		
		camanim=cam.GetComponent<Animator>();
		jsaudio=jsaud.GetComponent<AudioSource>();
		
		ghostcol.enabled=false;
		jstomenu=0f;
		meshoff();
	}
	
	// Update is called once per frame
	void Update () {
		if(AI.playerghost){
			meshon();
			animstart=true;
			ghostcol.enabled=true;
		}
		
		if(animstart){
			anim.SetBool("isflashed",false);
			animtimer+=Time.deltaTime;
			if(animtimer>=3f){
				anim.SetBool("js",true);

				// The light comes on 0.1 s after the jumpscare animation starts, at animtimer 3.1
				// s, and this class never switches it off.
				if(animtimer>=3.1f){
				ghostlight.SetActive(true);
				}
				camanim.SetBool("playerghostjs",true);
				UIcontrol.SetActive(false);
				jsaudio.enabled=true;
				
				jstomenu+=Time.deltaTime;
				// jstomenu only grows once animtimer passes 3 s, so the menu loads about 4.8 s
				// after the ghost appeared, with level 2 and a game-over mark saved first.
				if(jstomenu>1.8f){
					PlayerPrefs.SetInt("gamelvl",2);
					PlayerPrefs.SetInt("gameover",1);
					Application.LoadLevel("mainpage");
				}
			}
		}
		
		
		getflashed=col.isflashed1;
		if(getflashed && animtimer<3f){
			meshoff();
			animtimer=0;
			ghostcol.enabled = false;
			AI.playerghost=false;
			AI.ghostpos=0;
			// isflashed stays true until the ghost shows again, when the animstart block sets it
			// back to false every frame.
			anim.SetBool("isflashed",true);
			anim.SetBool("isrun",false);
			animstart=false;
			col.isflashed1=false;
			getflashed=false;
			
		}
	}
	
	void meshoff(){
		//mesh turn off.
		Seye1.enabled=false;
		Seye2.enabled=false;
		Shair.enabled=false;
		Sbody.enabled=false;
		Sclothes.enabled=false;
		Suppertooth.enabled=false;
		Sdowntooth.enabled=false;
	}
	void meshon(){
		//mesh turn on.
		Seye1.enabled=true;
		Seye2.enabled=true;
		Shair.enabled=true;
		Sbody.enabled=true;
		Sclothes.enabled=true;
		Suppertooth.enabled=true;
		Sdowntooth.enabled=true;
	}
}
