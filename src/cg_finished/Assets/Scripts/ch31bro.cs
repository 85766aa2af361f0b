/*
 * Plays the brother character's visit whenever the shared brocor flag is true: the door opens, he
 * peeks from 3 seconds, and after 10 seconds he hides and a random variant follows. Variants 1 and
 * 2 peek from the bath side or the back and end in a jumpscare unless the matching curtain is held
 * open long enough; 3 and 4 end the visit at once. Every ending clears brocor and bropos, and a
 * jumpscare loads the main page with a game over 2 seconds later.
 */
using UnityEngine;

public class ch31bro : MonoBehaviour {

public CH31AI AI;
public Ch31cameracontrol ch31camcon;
public Shower showerscr;

	public GameObject ui;

	public GameObject eye1;
	public GameObject eye2;
	public GameObject hair;
	public GameObject body;
	public GameObject clothes;
	public GameObject uppertooth;
	public GameObject downtooth;
	public GameObject shoes1;
	public GameObject shoes2;
	public GameObject underwearer;
	public GameObject eyebrow;

	private SkinnedMeshRenderer Seye1;
	private SkinnedMeshRenderer Seye2;
	private SkinnedMeshRenderer Shair;
	private SkinnedMeshRenderer Sbody;
	private SkinnedMeshRenderer Sclothes; 
	private SkinnedMeshRenderer Suppertooth; 
	private SkinnedMeshRenderer Sdowntooth; 
	private SkinnedMeshRenderer Sshoes1; 
	private SkinnedMeshRenderer Sshoes2; 
	private SkinnedMeshRenderer Sunderwearer; 
	private SkinnedMeshRenderer Seyebrow; 


/// <summary>
/// Follows AI.brocor each frame and gates all the sequence logic below, including the curtain
/// timers, which only count while it is true.
/// </summary>
private bool animstart = false;
private Animator anim;

public GameObject uicontrol;

public GameObject broprejs;

private Animator broprejsanim;

public GameObject brojs;
private Animator brojsanim;

public GameObject cam;
private Animator camanim;

public GameObject door;
private Animator dooranim;

public GameObject curtain;
private Animator curtainanim;

public GameObject ring;
private Animator ringanim;

private bool closedoor = true;

private bool brofirstshow = true;
private float broshowtime;

private float bropreshowtime;

private float JStimer = 0f;

private float broleavet = 0f;

private int ranpos;

private float jstomenu = 0f;

private bool isbroprejs = false;
private int broprejsran = 0;
private bool isbrojs = false;

public bool isplayerbackcur = false;
private float backcurtimer;

public bool isplayerbathcur = false;
private float bathcurtimer;

public GameObject brolight;

private bool ismeshoff = false;
private float meshofftimer = 0f;

private bool isprejsmeshoff = false;
private float prejsmeshofftimer = 0f;


	// Use this for initialization
	void Start () {

	Seye1 = eye1.GetComponent<SkinnedMeshRenderer>(); 
	Seye2 = eye2.GetComponent<SkinnedMeshRenderer>(); 
	Shair = hair.GetComponent<SkinnedMeshRenderer>(); 
	Sbody = body.GetComponent<SkinnedMeshRenderer>(); 
	Sclothes = clothes.GetComponent<SkinnedMeshRenderer>(); 
	Suppertooth = uppertooth.GetComponent<SkinnedMeshRenderer>(); 
	Sdowntooth = downtooth.GetComponent<SkinnedMeshRenderer>(); 
	Sshoes1 = shoes1.GetComponent<SkinnedMeshRenderer>(); 
	Sshoes2 = shoes2.GetComponent<SkinnedMeshRenderer>(); 
	Sunderwearer = underwearer.GetComponent<SkinnedMeshRenderer>(); 
	Seyebrow = eyebrow.GetComponent<SkinnedMeshRenderer>();

	anim = GetComponent<Animator>();
	camanim = cam.GetComponent<Animator>();
	dooranim = door.GetComponent<Animator>();
	broprejsanim = broprejs.GetComponent<Animator>();
	brojsanim = brojs.GetComponent<Animator>();
	curtainanim = curtain.GetComponent<Animator>();
	ringanim = ring.GetComponent<Animator>();

	meshoff();

	}
	
	// Update is called once per frame
	void Update () {

// While no visit is active, backbroprejs is kept true on the camera, curtain and ring animators
// and brofirstshow is re-armed for the next visit.
if(AI.brocor == false){

	brofirstshow = true;

	camanim.SetBool("backbroprejs", true);

	curtainanim.SetBool("backbroprejs", true);

	ringanim.SetBool("backbroprejs", true);


	animstart = false;

	}



	if(AI.brocor == true){

	animstart = true;

	}



	if(animstart){


	if(brofirstshow == true){

	broshowtime += Time.deltaTime;

	if(closedoor == true){

	dooranim.SetBool("dooropen", true);

	closedoor = false;

	}


	// He stays hidden below 3 seconds; above 3 seconds the meshes show and peek plays; a value of
	// exactly 3 matches neither test.
	if(broshowtime < 3f){

	anim.SetBool("peek", false);

	}

	
	if(broshowtime > 3f){

	meshon();

	anim.SetBool("peek", true);

	}

	
	// After 10 seconds of peeking without the back curtain open he vanishes, and the variant
	// request is handled by the next block in the same frame.
	if(broshowtime > 10f && isplayerbackcur == false)
	{

	meshoff();

	isbroprejs = true;

	brofirstshow = false;
	
	broshowtime = 0f;

	}	

	

	// Holding the back curtain open for more than 2 seconds during the peek ends the visit; the
	// meshes are hidden 3 seconds later through ismeshoff.
	if(backcurtimer > 2f){

	brofirstshow = false;	

	isbroprejs = false;

	broshowtime = 0f;

	anim.SetBool("peek", false);

	ismeshoff = true;

	JStimer = 0f;

	animstart = false;

	AI.brocor = false;

	AI.bropos = 0;

	backcurtimer = 0f;


	}



	}



	// Runs for a single frame: draws the variant from 1 to 4 and shows the pre-jumpscare object,
	// then clears the request.
	if(isbroprejs == true){


	broprejsran = Random.Range(1,5);


	broprejs.SetActive(true);







	isbroprejs = false;

	}



	// Bath-side variant: it ends if the bath curtain is held open over 2 seconds; otherwise 8
	// seconds of JStimer with that curtain closed while bathing starts the jumpscare.
	if(broprejsran == 1)
	{

	broprejsanim.SetBool("bathpeek", true);

	if(bathcurtimer > 2f)
	{
	broprejsanim.SetBool("bathpeek", false);

	isprejsmeshoff = true;

	broprejsran = 0;

	JStimer = 0f;

	animstart = false;

	AI.brocor = false;

	AI.bropos = 0;

	bathcurtimer = 0f;
	}


	

	JStimer += Time.deltaTime;

	if(JStimer > 8f && isplayerbathcur == false && ch31camcon.isbathing == true)
	{

	brojs.SetActive(true);


	jstomenu += Time.deltaTime;

	// num 3 stops the shower and freezes bath progress in the Shower script.
	showerscr.num = 3;

	ui.SetActive(false);

	if(AI.lightoff == true)
	{
	brolight.SetActive(false);
	}

	curtainanim.SetBool("bathbrojs", true);
	ringanim.SetBool("bathbrojs", true);

	broprejs.SetActive(false);

	camanim.SetBool("bathbrojs", true);

	brojsanim.SetBool("bathjs", true);
	uicontrol.SetActive(false);
	}

}
	


	// Back variant: the same 8-second rule, but watched through the back curtain, and its
	// jumpscare also sets openright on the curtain and ring.
	if(broprejsran == 2)
	{

	broprejsanim.SetBool("backpeek", true);

	camanim.SetBool("backbroprejs", true);

	curtainanim.SetBool("backbroprejs", true);
	ringanim.SetBool("backbroprejs", true);

	if(backcurtimer > 2f)
	{


	broprejsanim.SetBool("backpeek", false);

	isprejsmeshoff = true;

	curtainanim.SetBool("backbroprejs", false);
	ringanim.SetBool("backbroprejs", false);

	camanim.SetBool("backbroprejs", false);

	broprejsran = 0;

	JStimer = 0f;

	animstart = false;

	AI.brocor = false;

	AI.bropos = 0;


	backcurtimer = 0f;
	
	}

	JStimer += Time.deltaTime;

	if(JStimer > 8f && isplayerbackcur == false && ch31camcon.isbathing == true)
	{

	brojs.SetActive(true);

	curtainanim.SetBool("openright", true);
	ringanim.SetBool("openright", true);

	jstomenu += Time.deltaTime;

	showerscr.num = 3;

	brolight.SetActive(false);

	ui.SetActive(false);

	broprejs.SetActive(false);

	brojsanim.SetBool("backjs", true);

	camanim.SetBool("backbrojs", true);


	uicontrol.SetActive(false);
	}
}

	// Values 3 and 4 end the visit right away, so each peek variant is picked with a chance of one
	// in four.
	if(broprejsran > 2)
	{

	anim.SetBool("peek", false);

	dooranim.SetBool("dooropen", true);

	brofirstshow = false;

	isbroprejs = false;

	broshowtime = 0f;

	anim.SetBool("peek", false);

	ismeshoff = true;

	JStimer = 0f;

	animstart = false;

	AI.brocor = false;

	AI.bropos = 0;

	broprejsran = 0;

	}




	// The curtain timers measure continuous open time; closing resets them to 0, so a curtain
	// opened twice for 1.5 seconds never passes 2.
	if(isplayerbathcur)
	{
	bathcurtimer += Time.deltaTime;
	}else{
	bathcurtimer = 0f;
	}




	if(isplayerbackcur)
	{
	backcurtimer += Time.deltaTime;
	}else{
	backcurtimer = 0f;
	meshofftimer = 0f;
	}
	}

	if(jstomenu > 2f)
	{

	PlayerPrefs.SetInt("gamelvl", 4);
PlayerPrefs.SetInt("gameover", 1);
Application.LoadLevel("mainpage");


	}



	// Hides the meshes 3 seconds after a dismissal rather than at once; the isprejsmeshoff block
	// does the same for the pre-jumpscare object.
	if(ismeshoff)
	{

	meshofftimer += Time.deltaTime;

	if(meshofftimer > 3f)
	{

	meshoff();

	meshofftimer = 0f;

	ismeshoff = false;

	}

	}



	if(isprejsmeshoff)
	{

	prejsmeshofftimer += Time.deltaTime;

	if(prejsmeshofftimer > 3f)
	{

	broprejs.SetActive(false);

	prejsmeshofftimer = 0f;

	isprejsmeshoff = false;

	}
	}





	}



	/// <summary>
	/// meshoff and meshon toggle all eleven body renderers together, hiding the character without
	/// deactivating its GameObject or Animator.
	/// </summary>
	void meshoff()
	{


	Seye1.enabled = false; 
	Seye2.enabled = false; 
	Shair.enabled = false; 
	Sbody.enabled = false; 
	Sclothes.enabled = false; 
	Suppertooth.enabled = false; 
	Sdowntooth.enabled = false; 
	Sshoes1.enabled = false; 
	Sshoes2.enabled = false; 
	Sunderwearer.enabled = false; 
	Seyebrow.enabled = false; 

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
	Sshoes1.enabled = true; 
	Sshoes2.enabled = true; 
	Sunderwearer.enabled = true; 
	Seyebrow.enabled = true; 


	}



	public void openbathcur()
	{
	isplayerbathcur = true;
	}


	public void closebathcur()
	{
	isplayerbathcur = false;
	}


	public void openbackcur()
	{
	isplayerbackcur = true;
	}

	public void closebackcur()
	{
	isplayerbackcur = false;
	}





}
