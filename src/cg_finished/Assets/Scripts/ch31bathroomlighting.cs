/*
 * Mirrors the shared lightoff flag into the scene every frame: lights out disables the bathroom
 * light, the bathroombrolight object and this object's emission and enables the sky light, and
 * lights on reverses all four.
 */
using UnityEngine;

public class ch31bathroomlighting : MonoBehaviour {

public CH31AI gameai;

public GameObject skylight;
public GameObject bathroom;
public GameObject bathroombrolight;

private Light skyL;
private Light bathroomlight;


public float lightofftimer = 0f;

	// Use this for initialization
	void Start () {


	bathroomlight = bathroom.GetComponent<Light>();

	skyL = skylight.GetComponent<Light>();

	}
	
	// Update is called once per frame
	void Update () {

	Renderer render = GetComponent<Renderer>();
	Material mat = render.material;


	if(gameai.lightoff)
	{


	lightofftimer += Time.deltaTime;

	bathroomlight.enabled = false;

	bathroombrolight.SetActive(false);

	skyL.enabled = true;

	mat.DisableKeyword("_EMISSION");


	}
	else
	{

	bathroomlight.enabled = true;

	bathroombrolight.SetActive(true);

	skyL.enabled = false;

	mat.EnableKeyword("_EMISSION");

	}


	// Ends a blackout after 30 seconds; the ghost jumpscares set lightofftimer back to 0, which
	// keeps the lights off while they play.
	if(lightofftimer >= 30f)
	{
	gameai.lightoff = false;
	lightofftimer = 0f;
	}


	}
}
