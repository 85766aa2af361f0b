/*
 * Plays a walking ghost driven by AI.ch31ghostrightwalk. While that flag is up, it shows the ghost
 * and times its run. A hit reported by ghostcol triggers a kick jumpscare that hides the UI and
 * loads the main menu with a game-over after 2 seconds. If the run ends without a hit, one roll
 * decides whether the ghost vanishes or hands over to the left walk by raising ch31ghostleftwalk,
 * and lights coming back on clear the walk.
 */
using UnityEngine;

public class ch31ghostR : MonoBehaviour {

    public CH31AI AI;
    SkinnedMeshRenderer Seye1;
    SkinnedMeshRenderer Seye2;
    SkinnedMeshRenderer Shair;
    SkinnedMeshRenderer Sbody;
    SkinnedMeshRenderer Sclothes;
    SkinnedMeshRenderer Suppertooth;
    SkinnedMeshRenderer Sdowntooth;
    float afterruntimer = 0f;
    /// <summary>
    /// Re-armed while the walk flag is down, so each new walk resets the end animation once.
    /// </summary>
    bool newgame = true;
    int ran;
    bool animstart;
    Animator anim;
    float JStimer = 0f;
    float noJStimer = 0f;
    int ranpos;


    public Ch31cameracontrol cameracon;
    public ch31bathroomlighting lightscr;
    public ch31ghostcol ghostcol;

    public GameObject ui;
    public GameObject cam;
    Animator camanim;
    public Shower showerscr;
    public GameObject eye1, eye2, hair, body, clothes, uppertooth, downtooth;
    float jstomenu = 0f;
    public GameObject jslight;
    /// <summary>
    /// Allows exactly one end-of-run roll per walk.
    /// </summary>
    bool ishitwall;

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
    /// <summary>
    /// Cleared only in Start, so once the kick jumpscare begins, the end animation and the end roll
    /// stay blocked for the rest of the scene.
    /// </summary>
    bool isghostjs = false;
	void FixedUpdate () {
        if (AI.ch31ghostrightwalk == false)
        {
            meshoff();
            animstart = false;
            newgame = true;
        }
        if (AI.ch31ghostrightwalk == true)
        {
            if (newgame)
            {
                anim.SetBool("isend", false);
                ishitwall = true;
                newgame = false;
            }
            meshon();
            animstart = true;
        }
        if (animstart)
        {
            afterruntimer += Time.deltaTime;

            // Repeats each step while hitplayer stays true, so lightscr.lightofftimer is held at 0
            // through the 2-second count.
            if (ghostcol.hitplayer == true)
            {
                jstomenu += Time.deltaTime;
                anim.SetBool("kickjs", true);
                isghostjs = true;
                jslight.SetActive(true);
                showerscr.num = 3;
                camanim.SetBool("backghostwalkjs", true);
                ui.SetActive(false);
                lightscr.lightofftimer = 0f;
            }
        }
        if(jstomenu > 2f)
        {
            PlayerPrefs.SetInt("gamelvl", 4);
            PlayerPrefs.SetInt("gameover", 1);
            Application.LoadLevel("mainpage");
        }
        // Applies the end roll, one step after the roll below is made.
        if (ranpos > 0 && ranpos <= 2)
        {
            meshoff();
            afterruntimer = 0f;
            AI.ch31ghostrightwalk = false;
            AI.ghostpos = 0;
            noJStimer = 0f;
            JStimer = 0f;
            animstart = false;
            ranpos = 0;
        }
        // ranpos 3 hands the ghost to the left walk and leaves AI.ghostpos as it is.
        if (ranpos == 3)
        {
            AI.ch31ghostrightwalk = false;
            meshoff();
            afterruntimer = 0f;
            noJStimer = 0f;
            JStimer = 0f;
            animstart = false;
            AI.ch31ghostleftwalk = true;
            ranpos = 0;
        }
        // Example: the end animation is requested between 4.5 and 5 s of running, and the roll
        // follows on the first step past 5 s.
        if (afterruntimer > 4.5f && afterruntimer <5f && isghostjs == false)
        {
            anim.SetBool("isend", true);
        }
        if (afterruntimer > 5f && isghostjs == false && ishitwall == true)
        {
            // Random.Range(1, 4) gives 1, 2 or 3, so about one run in three continues as the left
            // walk.
            ranpos = Random.Range(1, 4);
            ishitwall = false;
        }
        if (AI.lightoff == false)
        {
            meshoff();
            afterruntimer = 0f;
            AI.ch31ghostrightwalk = false;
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
