/*
 * Plays the curtain ghost that CH3AI raises with ch3ghostcurtain. It shows the ghost and, after 7
 * seconds, starts a jumpscare that writes a game-over to PlayerPrefs and loads the main menu 1.8
 * seconds later. Before the 7 seconds are up, a flashlight hit reported by col.isflashed1, or the
 * lights coming back on, despawns it. Despawning sets AI.ghostpos to 0 so CH3AI can roll the next
 * ghost.
 */
using UnityEngine;

public class ch3curtain : MonoBehaviour {

    public CH3AI AI;
    public ch3coldetect col;
    SkinnedMeshRenderer Seye1;
    SkinnedMeshRenderer Seye2;
    SkinnedMeshRenderer Shair;
    SkinnedMeshRenderer Sbody;
    SkinnedMeshRenderer Sclothes;
    SkinnedMeshRenderer Suppertooth;
    SkinnedMeshRenderer Sdowntooth;
    float Fadetime;
    bool getflashed;
    bool animstart;
    Animator anim;
    float JStimer = 0f;
    int ranpos;
    /// <summary>
    /// Enabled only while the ghost is shown.
    /// </summary>
    BoxCollider ghostcol;

    public GameObject eye1, eye2, hair, body, clothes, uppertooth, downtooth, ghostbody;
    public GameObject cam;
    Animator camanim;
    float jstomenu = 0f;
    public GameObject jslight;

	void Start () {
        Seye1 = eye1.GetComponent<SkinnedMeshRenderer>();
        Seye2 = eye2.GetComponent<SkinnedMeshRenderer>();
        Shair = hair.GetComponent<SkinnedMeshRenderer>();
        Sbody = body.GetComponent<SkinnedMeshRenderer>();
        Sclothes = clothes.GetComponent<SkinnedMeshRenderer>();
        Suppertooth = uppertooth.GetComponent<SkinnedMeshRenderer>();
        Sdowntooth = downtooth.GetComponent<SkinnedMeshRenderer>();
        anim = GetComponent<Animator>();
        ghostcol = ghostbody.GetComponent<BoxCollider>();
        camanim = cam.GetComponent<Animator>();
        ghostcol.enabled = false;
        meshoff();
        jstomenu = 0f;
	}
	
	void FixedUpdate () {
        if (AI.ch3ghostcurtain == false)
        {
            ghostcol.enabled = false;
            meshoff();
            animstart = false;
        }
        if (AI.ch3ghostcurtain == true)
        {
            meshon();
            animstart = true;
            ghostcol.enabled = true;
        }
        // "js" is cleared first and set again in the same step once JStimer reaches 7, so it ends
        // up true only after the deadline.
        if (animstart == true)
        {
            anim.SetBool("js", false);
            JStimer += Time.deltaTime;
            if (JStimer >= 7f)
            {
                jstomenu += Time.deltaTime;
                anim.SetBool("js", true);
                jslight.SetActive(true);
                camanim.SetBool("sidejs", true);
            }
        }
        // Game over: gamelvl 3 and the gameover flag are stored before leaving the scene.
        if (jstomenu > 1.8f)
        {
            PlayerPrefs.SetInt("gamelvl", 3);
            PlayerPrefs.SetInt("gameover", 1);
            Application.LoadLevel("mainpage");
        }

        // isflashed1 is copied and then cleared below when used, so one flashlight hit despawns
        // the ghost once.
        getflashed = col.isflashed1;

        // The 7-second limit makes a started jumpscare final, since flashing or restored light no
        // longer stops it.
        if(getflashed == true && JStimer < 7f)
        {
            meshoff();
            ghostcol.enabled = false;
            AI.ch3ghostcurtain = false;
            AI.ghostpos = 0;
            JStimer = 0f;
            animstart = false;
            col.isflashed1 = false;
            getflashed = false;

        }

        // Lights returning before the jumpscare also remove the ghost; bathroomlighting restores
        // them 30 s after they go out.
        if (AI.lightoff == false && JStimer < 7f)
        {
            meshoff();
            ghostcol.enabled = false;
            AI.ch3ghostcurtain = false;
            AI.ghostpos = 0;
            JStimer = 0f;
            animstart = false;
            col.isflashed1 = false;
            getflashed = false;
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
