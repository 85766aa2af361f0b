/*
 * Runs the side ghost while the shared ch31ghostside flag is true, checked each physics step. Each
 * appearance picks ranpos from 0 to 2. Eight seconds of bathing trigger a side jumpscare and a
 * return to the main page; out of the bath, ranpos 2 plays frontjs when the player turns back
 * right and a run-off when they turn away, and other values time out after 10 seconds. Every
 * ending hides the meshes and clears ch31ghostside and ghostpos.
 */
using UnityEngine;

public class ch31ghost1 : MonoBehaviour {

public CH31AI AI;
public Ch31cameracontrol cameracon;
public Shower showerscr;
public ch31bathroomlighting lightscr;

	public GameObject ui;

	public GameObject eye1;
	public GameObject eye2;
	public GameObject hair;
	public GameObject body;
	public GameObject clothes;
	public GameObject uppertooth;
	public GameObject downtooth;

	private SkinnedMeshRenderer Seye1;
	private SkinnedMeshRenderer Seye2;
	private SkinnedMeshRenderer Shair;
	private SkinnedMeshRenderer Sbody;
	private SkinnedMeshRenderer Sclothes; 
	private SkinnedMeshRenderer Suppertooth; 
	private SkinnedMeshRenderer Sdowntooth; 

private float afterruntimer = 0f;
private bool runfinished = false;

private bool animstart = false;
private Animator anim;

private float JStimer = 0f;
private float noJStimer = 0f;

public GameObject cam;
private Animator camanim;

private float jstomenu = 0f;

public GameObject jslight;

/// <summary>
/// Starts at 2 but is drawn again from 0 to 2 when each appearance begins, so only that draw
/// matters.
/// </summary>
private int ranpos = 2;

private bool newgame = true;

private bool isgo;

	// Use this for initialization
	void Start () {

	Seye1 = eye1.GetComponent<SkinnedMeshRenderer>(); 
	Seye2 = eye2.GetComponent<SkinnedMeshRenderer>(); 
	Shair = hair.GetComponent<SkinnedMeshRenderer>(); 
	Sbody = body.GetComponent<SkinnedMeshRenderer>(); 
	Sclothes = clothes.GetComponent<SkinnedMeshRenderer>(); 
	Suppertooth = uppertooth.GetComponent<SkinnedMeshRenderer>(); 
	Sdowntooth = downtooth.GetComponent<SkinnedMeshRenderer>();
	anim = GetComponent<Animator>();
	 
	camanim = cam.GetComponent<Animator>();

	meshoff();

	jstomenu = 0f;
	}
	
	// Update is called once per frame
	void FixedUpdate () {

	if(AI.ch31ghostside == false){
	meshoff();
	animstart = false;
	newgame = true;
	}

	if(AI.ch31ghostside == true){

		if(newgame){
		anim.SetBool("frontjs", false);
		ranpos = Random.Range(0,3);
		newgame = false;
		}

	meshon();
	animstart = true;
	}


	if(animstart){

	// JStimer is not reset when the player leaves the bath, so the 8 seconds are total bathing
	// time within one appearance.
	if(cameracon.isbathing == true){

	JStimer += Time.deltaTime;

	}



	if(cameracon.isbathing == false){

	if(ranpos == 2 && cameracon.isbackturnright == true){
	anim.SetBool("frontjs", true);
	isgo = true;
	}

	// Fires once the player turns back after seeing frontjs; runfinished then starts the
	// 2.5-second cleanup below.
	if(isgo == true && cameracon.isbackturnright == false){
	anim.SetBool("go", true);
	jslight.SetActive(true);
	runfinished = true;
	}

	if(ranpos != 2){
	noJStimer += Time.deltaTime;
	}
	}





	if(JStimer >= 8f)
	{

	showerscr.num = 3;

	ui.SetActive(false);

	jstomenu += Time.deltaTime;

	anim.SetBool("sidejs", true);

	jslight.SetActive(true);

	camanim.SetBool("bathghostsidejs", true);

	lightscr.lightofftimer = 0f;

	}


	}


	if(jstomenu > 2f){

	PlayerPrefs.SetInt("gamelvl", 4);

	PlayerPrefs.SetInt("gameover", 1);

	Application.LoadLevel("mainpage");

	}




	if(runfinished){

	afterruntimer += Time.deltaTime;
	
	isgo = false;

	}else{

	afterruntimer = 0f;

	}


	// Between 2 and 2.5 seconds after the run the animator bools are cleared; past 2.5 seconds the
	// ghost is hidden and the appearance ends.
	if(afterruntimer > 2f && afterruntimer < 2.5f)
	{

	anim.SetBool("frontjs", false);
	anim.SetBool("go", false);

	}


	if(afterruntimer > 2.5f)
	{

	jslight.SetActive(false);
	
	meshoff();

	AI.ch31ghostside = false;

	AI.ghostpos = 0;

	animstart = false;

	JStimer = 0f;

	noJStimer = 0f;

	runfinished = false;

	}


	if(noJStimer >= 10f)
	{

	meshoff();

	AI.ch31ghostside = false;

	AI.ghostpos = 0;

	animstart = false;

	JStimer = 0f;

	noJStimer = 0f;

	}



	// Runs every step, so once the lights are back on, this ghost is hidden and its timers and AI
	// flags are cleared whatever state it is in.
	if(AI.lightoff == false){

	meshoff();

	afterruntimer = 0f;

	runfinished = false;

	AI.ch31ghostside = false;

	AI.ghostpos = 0;

	noJStimer = 0f;

	JStimer = 0f;

	animstart = false;

	}	



	}




	void meshoff()
	{


	Seye1.enabled = false; 
	Seye2.enabled = false; 
	Shair.enabled = false; 
	Sbody.enabled = false; 
	Sclothes.enabled = false; 
	Suppertooth.enabled = false; 
	Sdowntooth.enabled = false; 

	}


	void meshon()
	{

	Seye1.enabled = true; 
	Seye2.enabled = true; 
	Shair.enabled = true; 
	Sbody.enabled = true; 
	Sclothes.enabled = true; 
	Suppertooth.enabled = true; 
	Sdowntooth.enabled = true; 

	}

}
