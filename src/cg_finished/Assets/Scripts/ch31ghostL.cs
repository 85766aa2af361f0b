/*
 * Runs the left walking ghost while the shared ch31ghostleftwalk flag is true, checked each
 * physics step. afterruntimer counts the walk; if the collision script reports hitplayer, the
 * jumpscare plays and the main page loads 2 seconds later with a game over. Otherwise isend is set
 * at 4.5 seconds and a random outcome is drawn at 5: the ghost leaves, or it hands over by setting
 * ch31ghostrightwalk. Turning the lights back on ends the walk at any time.
 */
using UnityEngine;

public class ch31ghostL : MonoBehaviour {

public CH31AI AI;
public Ch31cameracontrol cameracon;
public ch31ghostcol ghostcol;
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

private bool animstart = false;
private Animator anim;

private float JStimer = 0f;
private float noJStimer = 0f;

private int ranpos;

public GameObject cam;
private Animator camanim;

private float jstomenu = 0f;

public GameObject jslight;

private bool ishitwall = false;

private bool isghostjs = false;

/// <summary>
/// newgame is re-armed each time the flag goes false, so the setup that clears isend and sets
/// ishitwall runs once per walk.
/// </summary>
private bool newgame = true;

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

	isghostjs = false;

	}
	
	// Update is called once per frame
	void FixedUpdate () {

	if(AI.ch31ghostleftwalk == false){
	meshoff();
	animstart = false;
	newgame = true;
	}

	if(AI.ch31ghostleftwalk == true){

	if(newgame){
	anim.SetBool("isend", false);
	ishitwall = true;
	newgame = false;
	}

	meshon();
	animstart = true;
	}


	if(animstart){

	afterruntimer += Time.deltaTime;



	if(ghostcol.hitplayer == true){


	jstomenu += Time.deltaTime;


	anim.SetBool("js", true);

	isghostjs = true;

	jslight.SetActive(true);

	showerscr.num = 3;

	camanim.SetBool("frontghostwalkjs", true);

	ui.SetActive(false);

	lightscr.lightofftimer = 0f;

	}

	}

	if(jstomenu > 2f){
	PlayerPrefs.SetInt("gamelvl", 4);
	PlayerPrefs.SetInt("gameover", 1);
	Application.LoadLevel("mainpage");
	}




	// Outcomes are acted on one step after the draw below, because these tests come before it in
	// the method.
	if(ranpos > 0 && ranpos <= 2){

	meshoff();

	afterruntimer = 0f;

	AI.ch31ghostleftwalk = false;

	AI.ghostpos = 0;

	noJStimer = 0f;

	JStimer = 0f;

	animstart = false;

	ranpos = 0;

	}


	// A draw of 3 passes the walk to the right ghost flag instead of clearing ghostpos.
	if(ranpos == 3){

	AI.ch31ghostleftwalk = false;

	meshoff();

	afterruntimer = 0f;

	noJStimer = 0f;

	JStimer = 0f;

	animstart = false;

	AI.ch31ghostrightwalk = true;

	ranpos = 0;

	}



	if(afterruntimer > 4.5f && afterruntimer < 5f && isghostjs == false){

	anim.SetBool("isend", true);

	}


	// Random.Range(1,4) yields 1, 2 or 3, so leaving has a chance of two in three and the handover
	// one in three; ishitwall stops a second draw in the same walk.
	if(afterruntimer > 5f && isghostjs == false && ishitwall == true){

	ranpos = Random.Range(1,4);

	ishitwall = false;

	}


	if(AI.lightoff == false){

	meshoff();

	afterruntimer = 0f;

	AI.ch31ghostleftwalk = false;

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
