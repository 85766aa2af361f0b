/*
 * Mirrors CH3AI.lightoff in the scene: while it is true, the bathroom light and this object's
 * emission are off and the sky light is on. After 30 seconds of darkness it sets lightoff back to
 * false.
 */
using UnityEngine;

public class bathroomlighting : MonoBehaviour {

    public CH3AI gameai;
    float lightofftimer;
    public GameObject skylight;
    public GameObject bathroom;
    Light skyL;
    Light bathroomlight;

	void Start () {
        bathroomlight = bathroom.GetComponent<Light>();
        skyL = skylight.GetComponent<Light>();
	}
	
	void Update () {
        Renderer render = GetComponent<Renderer>();
        Material mat = render.material;

        if (gameai.lightoff == true)
        {
            lightofftimer += Time.deltaTime;
            bathroomlight.enabled = false;
            skyL.enabled = true;
            mat.DisableKeyword("_EMISSION");
        }
        else
        {
            
            bathroomlight.enabled = true;
            skyL.enabled = false;
            mat.EnableKeyword("_EMISSION");
        }
 
       // The timer only grows while it is dark, so the lights return about 30 s after they go out.
       if(lightofftimer >= 30f)
        {
            gameai.lightoff = false;
            lightofftimer = 0f;
        }
    }
}
