/*
 * Runs the player jet for one battle mode. At the start of each round it loads ammo counts and
 * upgrade levels from PlayerPrefs, and turns the levels into hit points and scroll speed. Each
 * frame it moves the jet sideways with the scroll wheel, clamped to x 184–216. On space it fires
 * the type chosen by `cbullet.pos` and spends one ammo of that type. Enemy bullets lower
 * `playerhp` by `jetscr.shootpower`. A loss, or holding Backspace for two seconds, writes the ammo
 * back to PlayerPrefs and swaps `jetgame` for `backtomenu`.
 */
using UnityEngine;
using UnityEngine.UI;

public class ch2jetcontrol : MonoBehaviour
{
    /// <summary>
    /// Its `pos` (0–3) selects both the prefab in `bullet` and which ammo counter `checkbullet`
    /// spends.
    /// </summary>
    public choosebullet cbullet;
    private int hplvl;
    private int senlvl;
    /// <summary>
    /// Set from `hplvl` by `hp()`, lowered on each enemy-bullet collision; at zero or below
    /// `Update` runs the lose sequence every frame.
    /// </summary>
    public float playerhp;
    private float planesens;
    /// <summary>
    /// Indexed by the selected position: 0 and 1 fire one bullet, 2 fires three side by side, 3
    /// spawns higher up with the laser sound.
    /// </summary>
    public GameObject[] bullet = new GameObject[4];
    private int bullettype;

    //gameover

public GameObject gameover;
private Text gameovertxt;

//hp

public GameObject hpdisplay;
private Text hpdisplaytxt;

/// <summary>
/// Counts seconds spent at zero HP; the round ends once it passes 2.
/// </summary>
private float losetimer;

public GameObject jetgame;

public GameObject backtomenu;

public ch2vsai jetscr;

private bool isleftclick;

/// <summary>
/// Loaded from PlayerPrefs when a round starts and written back on quit or loss, so spent ammo
/// carries into later rounds.
/// </summary>
public int whitenum, yellownum, rednum, purplenum;

private int ballnum;

/// <summary>
/// While true, the next `Update` reloads ammo and levels and resets HP; it is set again after a
/// loss here.
/// </summary>
public bool playernewgame = true;

/// <summary>
/// Seconds Backspace has been held without release; any frame without the key resets it to 0.
/// </summary>
private float quittimer;

private int enemypower;

public GameObject singleS, laserS, noammo, lose;

private AudioSource audsingle, audlaser, audnoammo, audlose;

public jetmenucontrol jetmcon;

public ch2brother ch2bro;

/// <summary>
/// Lets the lose sound start once per loss rather than every frame; re-armed at round start.
/// </summary>
private bool loseplay = true;

    // Start is called before the first frame update
    void Start()
    {
        // At `Start` `hplvl` is still 0, so no branch in `hp()` matches and `playerhp` keeps its
        // Inspector value until the first round load.
        hp();
        gameovertxt = gameover.GetComponent<Text>();
        hpdisplaytxt = hpdisplay.GetComponent<Text>();
        audsingle = singleS.GetComponent<AudioSource>();
        audlaser = laserS.GetComponent<AudioSource>();
        audnoammo = noammo.GetComponent<AudioSource>();
        audlose = lose.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

       // Round setup: it must read `hplvl` before calling `hp()`, or HP would come from the
       // previous level.
       if(playernewgame == true)
       {
           whitenum = PlayerPrefs.GetInt("Gwhiteballnum");
           yellownum = PlayerPrefs.GetInt("Gyellowballnum");
           rednum = PlayerPrefs.GetInt("Gredballnum");
           purplenum = PlayerPrefs.GetInt("Gpurpleballnum");
           hplvl = PlayerPrefs.GetInt("Ghitpointlvl");
           senlvl = PlayerPrefs.GetInt("Gsensitivitylvl");
           hp();
           loseplay = true;
           playernewgame = false;
       }

       // Quit shortcut: after 2 continuous seconds the ammo is saved and both mode flags are
       // cleared. `losetimer` is zeroed so the next round does not inherit a partial lose
       // countdown.
       if (Input.GetKey (KeyCode.Backspace))
       {
           quittimer += Time.deltaTime;
             if(quittimer >=2)
              {
                   PlayerPrefs.SetInt("Gwhiteballnum",whitenum);
                   PlayerPrefs.SetInt("Gyellowballnum",yellownum);
                   PlayerPrefs.SetInt("Gredballnum",rednum);
                   PlayerPrefs.SetInt("Gpurpleballnum",purplenum);
                   ch2bro.noplayvs = true;
                   jetmcon.isplayvs = false;
                   losetimer = 0;
                   backtomenu.SetActive(true);
                   quittimer = 0;
                   jetgame.SetActive(false);
             }
       }
       else
       {
           quittimer = 0;
       }

        // Copied each frame before `checkbullet`, so the prefab index matches the position tested
        // there.
        bullettype = cbullet.pos;
        hpdisplaytxt.text = "HP : " + playerhp;
        // Recomputed every frame; with `senlvl` 0 no level matches, `planesens` stays 0 and
        // scrolling does not move the jet.
        sensitivity();
       if(Input.GetMouseButton(0))
       {
           isleftclick = true;
       }
       else
       {
           isleftclick = false;
       }
       // Scroll input is ignored while the left mouse button is held. Each frame a downward scroll
       // moves the jet right by `planesens` and an upward scroll moves it left; at level 3 that is
       // 2.3 units.
       if(isleftclick == false)
       {
          if (Input.GetAxis("Mouse ScrollWheel")<0)
          {
             transform.position += new Vector3(planesens,0,0);
          }
          if(Input.GetAxis("Mouse ScrollWheel")>0)
          {
             transform.position -= new Vector3(planesens,0,0);
          }
       }
       // Hard clamp after moving: x 218.3 becomes 216 and x 182 becomes 184, with y and z kept.
       if(transform.position.x > 216)
       {
           transform.position = new Vector3(216, transform.position.y, transform.position.z);
       }
       if(transform.position.x < 184)
       {
           transform.position = new Vector3(184, transform.position.y, transform.position.z);
       }
       checkbullet();
       // Clears both mode flags at once and shows the lose text, then waits for `losetimer` to
       // pass 2 seconds before leaving.
       if(playerhp <= 0)
       {
           ch2bro.noplayvs = true;
           jetmcon.isplayvs = false;
           losetimer += Time.deltaTime;
          if(loseplay == true)
          {
              audlose.Play();
              loseplay = false;
          }
          gameovertxt.text = "YOU LOSE";

         // Saves the remaining ammo and sets `jetscr.newgame` and `playernewgame`, so both sides
         // reset on the next round, then switches to the menu.
         if(losetimer > 2)
         {
            gameovertxt.text = string.Empty;
            PlayerPrefs.SetInt("Gwhiteballnum",whitenum);
            PlayerPrefs.SetInt("Gyellowballnum",yellownum);
            PlayerPrefs.SetInt("Gredballnum",rednum);
            PlayerPrefs.SetInt("Gpurpleballnum",purplenum);
            jetscr.newgame = true;
            playernewgame = true;
            backtomenu.SetActive(true);
            losetimer = 0;
            jetgame.SetActive(false);
         }
       }
       else
       {
           gameovertxt.text = string.Empty;
       }

    }

    /// <summary>
    /// Each contact with an object tagged "enemybullet" costs the enemy's current `shootpower`,
    /// with no lower bound on HP.
    /// </summary>
    public void OnCollisionEnter (Collision col)
  {
  if(col.gameObject.tag == "enemybullet")
  {
      playerhp -= jetscr.shootpower;
  }
  }

  /// <summary>
  /// Levels 1–9 give 90 + 10 × level (level 4 gives 130), and level 10 gives 200; any other value
  /// leaves `playerhp` unchanged.
  /// </summary>
  void hp()
  {
      if(hplvl == 1)
      {
          playerhp = 100;
      }
      if(hplvl == 2)
      {
          playerhp = 110;
      }
      if(hplvl == 3)
      {
          playerhp = 120;
      }
      if(hplvl == 4)
      {
          playerhp = 130;
      }
      if(hplvl == 5)
      {
          playerhp = 140;
      }
      if(hplvl == 6)
      {
          playerhp = 150;
      }
      if(hplvl == 7)
      {
          playerhp = 160;
      }
      if(hplvl == 8)
      {
          playerhp = 170;
      }
      if(hplvl == 9)
      {
          playerhp = 180;
      }
      if(hplvl == 10)
      {
          playerhp = 200;
      }
  }

  /// <summary>
  /// Maps levels 1–5 to 1.5, 1.9, 2.3, 2.6 and 3.0 units per scroll frame; any other value leaves
  /// `planesens` unchanged.
  /// </summary>
  void sensitivity()
  {
      if(senlvl == 1)
      {
          planesens = 1.5f;
      }
      if(senlvl == 2)
      {
          planesens = 1.9f;
      }
      if(senlvl == 3)
      {
          planesens = 2.3f;
      }
      if(senlvl == 4)
      {
          planesens = 2.6f;
      }
      if(senlvl == 5)
      {
          planesens = 3f;
      }
  }

  /// <summary>
  /// Fires on the frame space is pressed: if the selected type's counter is above 0 it spawns and
  /// spends one, otherwise it plays the no-ammo sound. If `pos` is outside 0–3, nothing fires.
  /// </summary>
  void checkbullet()
  {
      if(cbullet.pos == 0)
      {
          if(Input.GetKeyDown("space"))
          {
              if(whitenum > 0)
              {
            // Spawns at the jet's x, at fixed height 8.5 and depth -0.1, using the prefab's own
            // rotation.
            Instantiate(bullet[bullettype], new Vector3(transform.position.x, 8.5f, -0.1f), bullet[bullettype].transform.rotation);
            audsingle.Play();
            whitenum --;
          }
          else
          {
              audnoammo.Play();
          }
          }
      }
      if(cbullet.pos == 1)
      {
          if(Input.GetKeyDown("space"))
          {
              if(yellownum > 0)
              {
            Instantiate(bullet[bullettype], new Vector3(transform.position.x, 8.5f, -0.1f), bullet[bullettype].transform.rotation);
            audsingle.Play();
            yellownum --;
          }
          else
          {
              audnoammo.Play();
          }
          }
      }
      if(cbullet.pos == 2)
      {
          if(Input.GetKeyDown("space"))
          {
              if(rednum > 0)
              {
            // One red ammo spawns three bullets at x - 1, x and x + 1 but lowers `rednum` only
            // once.
            Instantiate(bullet[bullettype], new Vector3(transform.position.x - 1, 8.5f, -0.1f), bullet[bullettype].transform.rotation);
            Instantiate(bullet[bullettype], new Vector3(transform.position.x, 8.5f, -0.1f), bullet[bullettype].transform.rotation);
            Instantiate(bullet[bullettype], new Vector3(transform.position.x + 1, 8.5f, -0.1f), bullet[bullettype].transform.rotation);
            audsingle.Play();
            rednum --;
          }
          else
          {
              audnoammo.Play();
          }
          }
      }
      if(cbullet.pos == 3)
      {
          if(Input.GetKeyDown("space"))
          {
              if(purplenum > 0)
              {
            // Purple spawns at height 55 rather than 8.5 and uses the laser sound.
            Instantiate(bullet[bullettype], new Vector3(transform.position.x, 55f, -0.1f), bullet[bullettype].transform.rotation);
            audlaser.Play();
            purplenum --;
          }
          else
          {
              audnoammo.Play();
          }
          }
      }
  }
}
