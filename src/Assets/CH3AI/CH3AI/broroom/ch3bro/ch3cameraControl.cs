/*
 * Drives the player camera's animator from public flags set by the look, run and door buttons, and
 * reports position back through atdoor and issit, which collisions set. It gives the Q key a
 * 60-second cooldown for raising callmon, which ch3bro clears. It shows the front or curtain
 * flashlight only while the player is seated, facing that way, and flcol allows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ch3cameraControl : MonoBehaviour {

    Animator CamAnim;
    /// <summary>
    /// Written by the button methods below and mirrored into animator bools each frame.
    /// </summary>
    public bool gotodoor;
    public bool watchright;
    public bool watchfront;
    public bool callmon;
    /// <summary>
    /// Set by touching a ch3door collider and cleared whenever gotodoor is false; ch3bro reads it.
    /// </summary>
    public bool atdoor;

    float callmontimer =0f;
    bool cancallmon = true;

    public GameObject closedoorbtn;
    public GameObject frontfl;
    public GameObject Flightbtn;
    public GameObject curtainfl;
    public GameObject Clightbtn;
    public GameObject lookfrontbtn;
    public GameObject lookrightbtn;

    public flashlightcol flcol;
    /// <summary>
    /// Starts true and is switched by the sitcol collisions; CH3AI only advances progress while it
    /// is true.
    /// </summary>
    public bool issit = true;

	void Start () {
        CamAnim = gameObject.GetComponent<Animator>();
	}

    void Update()
    {
        // Running to the door cancels both peeks.
        if (gotodoor == true)
        {
            CamAnim.SetBool("gotodoor", true);
            watchright = false;
            watchfront = false;
        }
        if(gotodoor == false)
        {
            CamAnim.SetBool("gotodoor", false);
            atdoor = false;
        }
        if(atdoor == true)
        {
            closedoorbtn.SetActive(true);
        }
        if (atdoor == false)
        {
            closedoorbtn.SetActive(false);
        }

        if (watchright == true)
        {
            CamAnim.SetBool("peekcurtain", true);
        }
        if (watchright == false)
        {
            CamAnim.SetBool("peekcurtain", false);
        }
        if(watchfront == false)
        {
            CamAnim.SetBool("peekdoor", false);
        }
        if(watchfront == true)
        {
            CamAnim.SetBool("peekdoor", true);
        }
        // Q raises callmon once and then locks until 60 s pass; ch3bro clears callmon itself, so
        // the flag and the cooldown run separately.
        if (cancallmon && Input.GetKeyDown(KeyCode.Q))
        {
            callmon = true;
            cancallmon = false;
        }
        if (Input.GetKeyUp(KeyCode.Q))
        {
        }
        if(cancallmon == false)
        {
            callmontimer += Time.deltaTime;
            if(callmontimer >= 60f)
            {
                cancallmon = true;
                callmontimer = 0f;
            }
        }
        if(issit == true)
        {
            // Each light changes only while its flcol flag is true; with the flag false, neither
            // branch runs and the light keeps its last state.
            if (flcol.flight1 == true && watchfront == true) 
            {
                frontfl.SetActive(true);
                Flightbtn.SetActive(true);
            }
            if (flcol.flight2 == true && watchright == true)
            {
                curtainfl.SetActive(true);
                Clightbtn.SetActive(true);
            }
            if (flcol.flight1 == true && watchfront == false)
            {
                frontfl.SetActive(false);
                Flightbtn.SetActive(false);
            }
            if (flcol.flight2 == true && watchright == false)
            {
                curtainfl.SetActive(false);
                Clightbtn.SetActive(false);
            }
        }
        else
        {
            frontfl.SetActive(false);
            Flightbtn.SetActive(false);
            curtainfl.SetActive(false);
            Clightbtn.SetActive(false);
        }
        
    }

    public void lookfront()
    {
        watchfront = true;
    }
    public void nolookfront()
    {
        watchfront = false;
    }
    public void lookright()
    {
        watchright = true;
    }
    public void nolookright()
    {
        watchright = false;
    }
    public void runforward()
    {
        gotodoor = true;
    }
    public void norunforward()
    {
        gotodoor = false;
    }
    /// <summary>
    /// Entering a sitcol collider shows the look buttons and marks the player seated;
    /// OnCollisionExit reverses this.
    /// </summary>
    public void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "ch3door")
        {
            atdoor = true;
        }
        if(col.gameObject.tag == "sitcol")
        {
            lookfrontbtn.SetActive(true);
            lookrightbtn.SetActive(true);
            issit = true;
        }
    }
    public void OnCollisionExit(Collision col)
    {
        if(col.gameObject.tag == "sitcol")
        {
            lookfrontbtn.SetActive(false);
            lookrightbtn.SetActive(false);
            issit = false;
        }
    }
}
