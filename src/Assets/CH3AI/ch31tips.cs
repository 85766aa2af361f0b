/*
 * Shows and hides tutorial tips from button calls. turnontips counts taps in num: the first tap
 * raises every tip flag, and the second lowers them all and returns num to 0. Update turns the
 * flags into SetActive calls each frame, and the single-tip methods hide one tip each.
 */
using UnityEngine;

public class ch31tips : MonoBehaviour {
    int num = 0;
    bool tipson = true;
    bool bathcurtipon = true;
    bool backcurtipon = true;
    bool backrighttipon = true;
    bool bathtaptipon = true;
    bool cdoortipon = true;
    public GameObject gobath, goback, bathlookright, backlookright, bathcur, backcur, bathtap;
   

	void Start () {
	
	}
	
	void Update () {
       // While num stays 1, this block runs every frame and re-raises flags lowered by the
       // single-tip and controltips calls.
       if(num == 1)
        {
            tipson = true;
            cdoortipon = true;
            bathcurtipon = true;
            backcurtipon = true;
            bathtaptipon = true;
            backrighttipon = true;
        }
        if (num == 2)
        {
            tipson = false;
            cdoortipon = false;
            bathcurtipon = false;
            backcurtipon = false;
            bathtaptipon = false;
            backrighttipon = false;
            num = 0;
        }

        // All seven tips are activated first, and the per-tip checks below switch single ones back
        // off in the same frame, so a lowered flag wins.
        if (tipson == true)
        {
            gobath.SetActive(true);
            bathlookright.SetActive(true);
            backlookright.SetActive(true);
            goback.SetActive(true);
            bathcur.SetActive(true);
            backcur.SetActive(true);
            bathtap.SetActive(true);
        }
        // tipson governs only these three tips; the others follow their own flags.
        if (tipson == false)
        {
            gobath.SetActive(false);
            bathlookright.SetActive(false);
            goback.SetActive(false);
        }
        if (bathcurtipon == false)
        {
            bathcur.SetActive(false);
        }
        if (backcurtipon == false)
        {
            backcur.SetActive(false);
        }
        if (cdoortipon == false)
        {
        }
        if (backrighttipon == false)
        {
            backlookright.SetActive(false);
        }
        if (bathtaptipon == false)
        {
            bathtap.SetActive(false);
        }
    }

    public void turnontips()
    {
        num = num + 1;
    }
    public void controltips()
    {
        tipson = false;
    }

    public void bathcurtip()
    {
        bathcurtipon = false;
    }
    public void backcurtip()
    {
        backcurtipon = false;
    }
    public void backrighttip()
    {
        backrighttipon = false;
    }
    public void cdoortip()
    {
        cdoortipon = false;
    }
    public void bathtip()
    {
        bathtaptipon = false;
    }
}
