/*
 * Controls the shower animation and the water and steam particles, and counts bath progress. num
 * is a step value: goshower adds one, 1 turns the shower on, 2 turns it off and returns num to 0,
 * and 3, set by the scare scripts, turns it off and freezes progress.
 */
using UnityEngine;

public class Shower : MonoBehaviour {

public GameObject shower;
public GameObject steam;
public CH31AI AI;
private Animator anim;
public GameObject cameraanim;
public Ch31cameracontrol cameracon;
private Animator Canim;

private bool isshower = false;
public int num = 0;
private float timer = 0f;

private ParticleSystem steamP;
private ParticleSystem showerP;

private float bathtimer;
public float bathbooster;
public int bathprogress;

private UnityStandardAssets.ImageEffects.DepthOfFieldDeprecated deffect;

	// Use this for initialization
	void Start () {
	
	anim = GetComponent<Animator>();

	Canim = cameraanim.GetComponent<Animator>();

	steamP = steam.GetComponent<ParticleSystem>();

	showerP = shower.GetComponent<ParticleSystem>();

	deffect = cameraanim.GetComponent<UnityStandardAssets.ImageEffects.DepthOfFieldDeprecated>();

	}
	
	// Update is called once per frame
	void Update () {


	ParticleSystem.MainModule steammain = steamP.main;
	ParticleSystem.MainModule showermain = showerP.main;

	if(num == 1)
	{
	isshower = true;
	}


	if(num == 2)
	{
	timer = 0f;
	isshower = false;
	num = 0;
	}


	if(num == 3)
	{
	timer = 0f;
	isshower = false;
	}


	if(AI.lightoff)
	{
	showermain.startColor = new Color(1,1,1,0.3f);
	}
	else
	{
	showermain.startColor = new Color(1,1,1,0.8f);
	}





	if(isshower)
	{
	anim.SetBool("open", true);

	timer += Time.deltaTime;

	// Water appears once timer passes 1 second and steam after 2; the water object is only
	// activated inside the 1 to 1.5 second window.
	if( timer > 1f && timer < 1.5f){

	shower.SetActive(true);

	}

	if(timer > 2f){

	steam.SetActive(true);

	if(!AI.lightoff)
	{
	steammain.startColor = new Color(1,1,1,0.3f);
	}
	else
	{
	steammain.startColor = new Color(1,1,1,0.1f);
	}


	}

	}


	if(isshower == false)
	{
	steammain.startColor = new Color(1,1,1,0f);
	shower.SetActive(false);
	anim.SetBool("open", false);


	}


	if(num != 3)
	{
	if(cameracon.isbathing == true && isshower == true && cameracon.bathturnright == false)
	{
	bathbooster += Time.deltaTime;
	bathtimer += Time.deltaTime;
	}else{
	bathtimer = 0f;
	bathbooster = 0f;
	}

	// Progress rises every 3 seconds for the first 5 seconds of uninterrupted bathing, then every
	// 1.5 seconds with headup set: increments land near 3, 5, 6.5 and 8 seconds, since bathtimer
	// is already 2 at the 5-second switch.
	if(bathbooster < 5f)
	{

	Canim.SetBool("headup", false);

	if(bathtimer >= 3f)
	{
	bathprogress++;
	bathtimer = 0f;
	}

	}


	if(bathbooster >= 5f)
	{

	Canim.SetBool("headup", true);

	if(bathtimer > 1.5f)
	{
	bathprogress++;
	bathtimer = 0f;
	}

	}
	}
	}


	public void goshower()
	{
	num += 1;
	}

	public void resetbooster()
	{
	bathbooster = 0f;
	}

}
