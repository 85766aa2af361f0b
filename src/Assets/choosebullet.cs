/*
 * Drives the ammo-selection HUD for a mode whose player is a `jetcontrol`. `pos` cycles through
 * 0–3, showing one bullet icon and one counter object for the chosen type, and every frame it
 * writes all four counts as "X" plus the number. The counts are this component's own copies, read
 * from PlayerPrefs once when `ingame` is false. `firebtn` sets a flag that the next `Update` turns
 * into one decrement of the selected count. `firebtn` and `nextbullet` both do nothing once
 * `jetcon.playerhp` is 0 or below.
 */
using UnityEngine;
using UnityEngine.UI;

public class choosebullet : MonoBehaviour
{
    //bullet
    public GameObject bwhite, byellow, bred, bpurple;

    //bulletnumber g
    public GameObject white, yellow, red, purple;

    //bulletnumber t
    public GameObject whitet, yellowt, redt, purplet;

    /// <summary>
    /// Cached in `Start` from the four `*t` objects; `Update` rewrites them every frame.
    /// </summary>
    private Text whitetxt, yellowtxt, redtxt, purpletxt;

    /// <summary>
    /// Local display counts: loaded once per `ingame` reset, lowered by fire presses and clamped so
    /// they never show below 0.
    /// </summary>
    private int whitenum, yellownum, rednum, purplenum;

    private bool isfire;

    /// <summary>
    /// False makes the next `Update` reload the counts from PlayerPrefs; it is public, so other
    /// code can request a reload.
    /// </summary>
    public bool ingame;

    private bool rollright, rollleft;

    private bool leftclick;

    /// <summary>
    /// 0 white, 1 yellow, 2 red, 3 purple; `nextbullet` may push it to 4, which `Update` wraps back
    /// to 0.
    /// </summary>
    public int pos;

    public jetcontrol jetcon;

    public GameObject btnaud;

    private AudioSource btnaudsource;

    // Start is called before the first frame update
    void Start()
    {
        whitetxt = whitet.GetComponent<Text>();
        yellowtxt = yellowt.GetComponent<Text>();
        redtxt = redt.GetComponent<Text>();
        purpletxt = purplet.GetComponent<Text>();
        btnaudsource = btnaud.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(ingame == false)
         {
           whitenum = PlayerPrefs.GetInt("Gwhiteballnum");
           yellownum = PlayerPrefs.GetInt("Gyellowballnum");
           rednum = PlayerPrefs.GetInt("Gredballnum");
           purplenum = PlayerPrefs.GetInt("Gpurpleballnum");
           ingame = true;
         }
        if(Input.GetMouseButton(0))
        {
           leftclick = true;
        }
        else
        {
           leftclick = false;
        }
       // Runs before the wrap, so on the frame `pos` becomes 4 no branch matches and the icons
       // stay as they were. The wrap then sets 0, and white shows on the next frame.
       bullettype();
       bulletcost();
       if(pos > 3)
       {
           pos = 0;
       }
       // A count at 0 that is fired again drops to -1 in `bullettype` and is lifted back to 0
       // here, before display.
       if(whitenum <= 0)
       {
          whitenum = 0;
       }
       if(yellownum <= 0)
       {
           yellownum = 0;
       }
       if(rednum <= 0)
       {
           rednum = 0;
       }
       if(purplenum <= 0)
       {
           purplenum = 0;
       }
       whitetxt.text =  "X" + whitenum;
       yellowtxt.text =  "X" + yellownum;
       redtxt.text =  "X" + rednum;
       purpletxt.text =  "X" + purplenum;
    }

    /// <summary>
    /// Shows only the selected type's icon and counter object and hides the other three. A pending
    /// `isfire` spends one of that type and is cleared, so each press costs exactly one.
    /// </summary>
    void bullettype()
    {
       if(pos == 0)
       {
           bwhite.SetActive(true);
           byellow.SetActive(false);
           bred.SetActive(false);
           bpurple.SetActive(false);

           white.SetActive(true);
           yellow.SetActive(false);
           red.SetActive(false);
           purple.SetActive(false);
           if(isfire == true)
           {
              whitenum --;
              isfire = false;
           }
       }
       if(pos == 1)
       {
           bwhite.SetActive(false);
           byellow.SetActive(true);
           bred.SetActive(false);
           bpurple.SetActive(false);

           white.SetActive(false);
           yellow.SetActive(true);
           red.SetActive(false);
           purple.SetActive(false);
           if(isfire == true)
           {
               yellownum --;
              isfire = false;
          }
       }
       if(pos == 2)
       {
           bwhite.SetActive(false);
           byellow.SetActive(false);
           bred.SetActive(true);
           bpurple.SetActive(false);

           white.SetActive(false);
           yellow.SetActive(false);
           red.SetActive(true);
           purple.SetActive(false);
           if(isfire == true)
           {
               rednum --;
              isfire = false;
           }
       }
       if(pos == 3)
       {
           bwhite.SetActive(false);
           byellow.SetActive(false);
           bred.SetActive(false);
           bpurple.SetActive(true);

           white.SetActive(false);
           yellow.SetActive(false);
           red.SetActive(false);
           purple.SetActive(true);
           if(isfire == true)
           {
               purplenum --;
              isfire = false;
           }
       }
    }

    void bulletcost()
    {
        if(pos == 1)
        {

        }
    }

    /// <summary>
    /// Sets the fire flag only while the player is alive; the decrement happens in `bullettype` on
    /// the next frame.
    /// </summary>
    public void firebtn()
    {
      if(jetcon.playerhp >0)
      {
          isfire = true;
      }
    }

    /// <summary>
    /// Advances the selection and plays the button sound only while the player is alive; wrapping
    /// past 3 happens in `Update`.
    /// </summary>
    public void nextbullet()
    {
      if(jetcon.playerhp >0)
      {
         pos ++;
         btnaudsource.Play();
      }
    }
}
