/*
 * The same charge-and-flash light as flashlight1, but driven directly by the F key in Update and
 * powered by a phonepower component. Holding F charges the light, releasing it fires, and the
 * flash ends when flashtime reaches 0.2 s. Every level sets the single powercost flag.
 */
using UnityEngine;

public class flashlight2 : MonoBehaviour
{

    /// <summary>
    /// Seconds F has been held, clamped to 2 and zeroed when the flash fires.
    /// </summary>
    float Presstime;

    /// <summary>
    /// Seconds since the flash started; at 0.2 the flash ends.
    /// </summary>
    float flashtime;
    float sAngle;

    Light thislight;

    bool charge;
    bool lighton;
    AudioSource raisingup;
    public bool powercost;
    
    public phonepower ppower;

    public GameObject lvl1, lvl2, lvl3, lvl4, lvl5;

    AudioSource poweraud;


    // Use this for initialization
    void Start()
    {
        thislight = GetComponent<Light>();
        poweraud = GetComponent<AudioSource>();
        thislight.enabled = false;

    }

    // Update is called once per frame
    void Update()
    {

        if (ppower.power > 0)
        {

            // Each frame that F is held keeps the light off and zeroes flashtime, so pressing
            // again mid-flash cancels it and starts a new charge.
            if (Input.GetKey(KeyCode.F) == true)
            {
                lighton = false;
                thislight.enabled = false;
                charge = true;
                flashtime = 0;
                poweraud.enabled = true;
            }

            // GetKeyUp is true only on the release frame; lighton then stays true until the flash
            // times out.
            if (Input.GetKeyUp(KeyCode.F))
            {
                lighton = true;
                poweraud.enabled = false;
            }
            // The light takes the highest threshold reached. For example, holding 0.9 s gives
            // intensity 0.8 and 55°, and holding longer than 2 s stays at 2 and 70°.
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
            // On the first flash frame the highest level reached is shown alone and powercost is
            // set. Presstime is then zeroed, so later frames change nothing until the timeout. A
            // charge under 0.4 s shows no level object.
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
                    powercost = true;
                    lvl4.SetActive(true);
                    lvl1.SetActive(false);
                    lvl2.SetActive(false);
                    lvl3.SetActive(false);
                    lvl5.SetActive(false);
                }
                if (Presstime >= 2f)//2
                {
                    powercost = true;
                    lvl5.SetActive(true);
                    lvl1.SetActive(false);
                    lvl2.SetActive(false);
                    lvl3.SetActive(false);
                    lvl4.SetActive(false);
                }
                Presstime = 0;

                flashtime += Time.deltaTime;
                // flashtime grows once per frame here, so at 60 fps the flash lasts about 12
                // frames.
                if (flashtime >= 0.2f)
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

            
            

            // Idle cleanup that runs every frame once the flash has ended.
            if(flashtime >= 0.2f && lighton == false)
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

        // With no power the light is forced off and all levels are hidden.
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
    }
}
