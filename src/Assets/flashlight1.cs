/*
 * Drives a charge-and-flash light from outside calls to charging and release. While chargingFL is
 * true the light stays off, and Presstime builds the intensity and spot angle in 0.4 s steps up to
 * 2 s. On release the light fires once, shows the one level object that matches the charge, and
 * raises a power-cost flag; it turns off when flashtime reaches 0.4. All of this runs only while
 * ppower.power is positive; at zero, or when isleave is set, the light and level objects are
 * reset. This code only ever sets powercost and powercostd true.
 */
using UnityEngine;

public class flashlight1 : MonoBehaviour
{

    /// <summary>
    /// Seconds of charge, clamped to 2 and zeroed when the flash fires.
    /// </summary>
    public float Presstime;

    /// <summary>
    /// Time since the flash began; a new charge can start only after it passes 0.4.
    /// </summary>
    float flashtime;
    float sAngle;

    Light thislight;

    bool charge;
    public bool lighton;
    AudioSource raisingup;
    public bool powercost;
    public bool powercostd;

    public phonetimenpower ppower;

    public GameObject lvl1, lvl2, lvl3, lvl4, lvl5;
    public bool chargingFL;

    public bool isleave;
    bool isflash;


    AudioSource poweraud;


    // Use this for initialization
    void Start()
    {
        thislight = GetComponent<Light>();
        poweraud = GetComponent<AudioSource>();
        thislight.enabled = false;

    }

    void FixedUpdate()
    {

        if (ppower.power > 0)
        {

            // A held press starts a charge only once flashtime exceeds 0.4, so holding during a
            // flash does not cut it short. flashtime stays 0 while the hold lasts, because neither
            // increment below runs then.
            if (chargingFL == true && flashtime > 0.4f)
            {
                lighton = false;
                thislight.enabled = false;
                charge = true;
                flashtime = 0;
                poweraud.enabled = true;
            }

            // Whenever the button is not held, lighton is forced true each tick, so the flash
            // block below runs. When idle it turns the light on and off again within the same
            // tick.
            if (chargingFL == false)
            {
                if (flashtime < 0.4f)
                    flashtime += Time.deltaTime;

                lighton = true;
                poweraud.enabled = false;
            }

            // The light takes the highest threshold reached. For example, 1.3 s of charge passes
            // 0.4, 0.8 and 1.2 and ends at intensity 1.2 and 60°. The light stays disabled until
            // the flash.
            if (charge)
            {
                Presstime += Time.deltaTime;
                if (Presstime >= 0.4f)//0.4
                {
                    thislight.intensity = 0.4f;
                    thislight.spotAngle = 50f;
                }
                if (Presstime >= 0.8f)//0.8
                {
                    thislight.intensity = 0.8f;
                    thislight.spotAngle = 55f;
                }
                if (Presstime >= 1.2f)//1.2
                {
                    thislight.intensity = 1.2f;
                    thislight.spotAngle = 60f;
                }
                if (Presstime >= 1.6f)//1.6
                {
                    thislight.intensity = 1.6f;
                    thislight.spotAngle = 65f;
                }
                if (Presstime >= 2f)//2
                {
                    Presstime = 2;
                    thislight.intensity = 2f;
                    thislight.spotAngle = 70f;
                }
            }
            // The ladder of ifs leaves only the highest level object active, setting powercost for
            // levels 1–3 or powercostd for 4–5. A charge under 0.4 s fires with no level shown.
            // Zeroing Presstime afterwards means later flash ticks leave the level objects and
            // light settings as they are.
            if (lighton)
            {
                charge = false;
                thislight.enabled = true;

                if (Presstime >= 0.4f)//0.4
                {
                    powercost = true;
                    lvl1.SetActive(true);
                    lvl2.SetActive(false);
                    lvl3.SetActive(false);
                    lvl4.SetActive(false);
                    lvl5.SetActive(false);
                }
                if (Presstime >= 0.8f)//0.8
                {
                    powercost = true;
                    lvl2.SetActive(true);
                    lvl1.SetActive(false);
                    lvl3.SetActive(false);
                    lvl4.SetActive(false);
                    lvl5.SetActive(false);
                }
                if (Presstime >= 1.2f)//1.2
                {
                    powercost = true;
                    lvl3.SetActive(true);
                    lvl1.SetActive(false);
                    lvl2.SetActive(false);
                    lvl4.SetActive(false);
                    lvl5.SetActive(false);
                }
                if (Presstime >= 1.6f)//1.6
                {
                    powercostd = true;
                    lvl4.SetActive(true);
                    lvl1.SetActive(false);
                    lvl2.SetActive(false);
                    lvl3.SetActive(false);
                    lvl5.SetActive(false);
                }
                if (Presstime >= 2f)//2
                {
                    powercostd = true;
                    lvl5.SetActive(true);
                    lvl1.SetActive(false);
                    lvl2.SetActive(false);
                    lvl3.SetActive(false);
                    lvl4.SetActive(false);
                }
                Presstime = 0;

                // During a flash flashtime also grows at the chargingFL check, so it gains two
                // steps per tick. With a 0.02 s step it reaches 0.4 after about 10 ticks (0.2 s).
                flashtime += Time.deltaTime;
                if (flashtime >= 0.4f)
                {
                    thislight.spotAngle = 50f;
                    thislight.intensity = 0f;
                    lighton = false;
                    Presstime = 0f;
                    thislight.enabled = false;
                    lvl1.SetActive(false);
                    lvl2.SetActive(false);
                    lvl3.SetActive(false);
                    lvl4.SetActive(false);
                    lvl5.SetActive(false);

                }

            }

            
            

            // Once the flash has ended, this resets the light and hides the levels every tick.
            if(flashtime >= 0.4f && lighton == false)
            {
                thislight.spotAngle = 50f;
                thislight.intensity = 0f;
                Presstime = 0f;
                thislight.enabled = false;
                lvl1.SetActive(false);
                lvl2.SetActive(false);
                lvl3.SetActive(false);
                lvl4.SetActive(false);
                lvl5.SetActive(false);
            }

        }
        
        // With no power the light is forced off and all levels are hidden, whatever the charge
        // state.
        if(ppower.power <= 0)
        {
            thislight.spotAngle = 50f;
            thislight.intensity = 0f;
            Presstime = 0f;
            thislight.enabled = false;
            lvl1.SetActive(false);
            lvl2.SetActive(false);
            lvl3.SetActive(false);
            lvl4.SetActive(false);
            lvl5.SetActive(false);
        }
             
        // A one-shot request from outside: everything is reset once and the flag is cleared.
        if(isleave == true)
        {
            thislight.spotAngle = 50f;
            thislight.intensity = 0f;
            lighton = false;
            Presstime = 0f;
            thislight.enabled = false;
            lvl1.SetActive(false);
            lvl2.SetActive(false);
            lvl3.SetActive(false);
            lvl4.SetActive(false);
            lvl5.SetActive(false);
            isleave = false;
        }
    }

    /// <summary>
    /// FixedUpdate reads chargingFL each tick; this call and release are its only setters here.
    /// </summary>
    public void charging()
    {
        chargingFL = true;
    }

    public void release()
    {
        chargingFL = false;
    }
}
