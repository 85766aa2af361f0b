/*
 * Toggles the player's phone on each btnclick call. The first call shows the minigame and its
 * controls and sets screenon, which ch2mother reads; the second hides them and resets the count.
 * Every frame it also puts the matching screen texture on this object's material. When
 * ppower.power is 0 or less, it forces the screen and controls off.
 */
using UnityEngine;
using UnityEngine.UI;

public class mobilecontrol : MonoBehaviour {
	public phonetimenpower ppower;
	
	//screen display.
	public GameObject minigame;
	private int screenmobe=0;
	private Renderer ren;
	private bool click=false;
	public bool screenon=false;
	public int num=0;
	public Texture[] mobilescreen=new Texture[2];
	public GameObject playermobile;
	private Animator mobileanim;
	
	//power control.
	public GameObject power,batteryicon;
	private Image batteryimg;
	
	//button ImageGameObject
	public GameObject arrowup,arrowdown,confirmbtn,arrowleftbtn,arrowrrightbtn,firebtn,surrenderbtn,changebulletbtn;
	
	
	private bool isclicked=false;

	public menucontrol menucon;
	public plate platescr;
	
	// Use this for initialization
	void Start () {
		mobileanim=playermobile.GetComponent<Animator>();
		ren=GetComponent<Renderer>();
		batteryimg=batteryicon.GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
		

		
		Material mat=ren.material;
		// screenmobe indexes mobilescreen, so the array needs at least two textures.
		mat.SetTexture("_MainTex",mobilescreen[screenmobe]);
		
		if(num==1){
			mobileanim.SetBool("using",true);
			minigame.SetActive(true);
			if(!menucon.isplaygame){
			arrowup.SetActive(true);arrowdown.SetActive(true);	confirmbtn.SetActive(true);
			}
			screenon=true;
			screenmobe=1;
		}

		if(num==2){
			mobileanim.SetBool("using",false);
			minigame.SetActive(false);
			arrowup.SetActive(false);arrowdown.SetActive(false);	confirmbtn.SetActive(false);
			arrowleftbtn.SetActive(false);arrowrrightbtn.SetActive(false);firebtn.SetActive(false);surrenderbtn.SetActive(false);changebulletbtn.SetActive(false);
			
			
			
				screenon=false;
				screenmobe=0;
				num=0;

		}
		

		// This runs after the num checks, so with num still 1 the screen is re-enabled and
		// switched off again each frame, while the using animation stays on.
		if(ppower.power<=0){
		arrowup.SetActive(false);arrowdown.SetActive(false);	confirmbtn.SetActive(false);
		arrowleftbtn.SetActive(false);arrowrrightbtn.SetActive(false);firebtn.SetActive(false);surrenderbtn.SetActive(false);changebulletbtn.SetActive(false);
		screenon=false;
		minigame.SetActive(false);
		screenmobe=0;
		}
	}
	
	public void btnclick(){
		num+=1;
	}

}
