/*
 * Runs the enemy jet for the mode paired with `jetcontrol`. It patrols back and forth near x -16
 * to 16 at 0.2 units per frame. While both sides live and the player is within 3 units of it
 * horizontally, it fires a two-shot burst every half second. Each player-bullet hit costs
 * `hpcost`, which is derived from the stored power level. At zero HP it shows the win text for 2
 * seconds, then flags both sides for a new round and switches to the menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class jetAI : MonoBehaviour
{
    /// <summary>
    /// Reset to 100 whenever `newgame` is true; the lowest value is not clamped.
    /// </summary>
    public float enemyhp = 100;

  public GameObject playerjet;

  public jetcontrol jetc;

  private int bullettype;
  public GameObject[] enemybullet = new GameObject[3];

  private float minpos;

  private float maxpos;

  private float shootingT;

  private bool move;

  private int powerlvl;

  private int hpcost;

  /// <summary>
  /// True makes the next `Update` restore HP; it is set again after a win.
  /// </summary>
  public bool newgame = true;

  public GameObject wingame;

    //gameover

  private Text wintxt;

  private float losetimer;

  public GameObject jetgame;

  public GameObject backtomenu;

  // Start is called before the first frame update
  void Start()
  {
      wintxt = wingame.GetComponent<Text>();
  }

  // Update is called once per frame
  void Update()
  {
    // The firing window is recomputed every frame around the current x, so it moves with the jet.
    minpos = transform.position.x - 3;
    maxpos = transform.position.x + 3;
    // Read every frame, so a power upgrade changes damage immediately.
    powerlvl = PlayerPrefs.GetInt("Gpowerlvl");

    power();

    if(newgame == true)
    {
        enemyhp = 100;
        newgame = false;
    }

    //check air posiiton
    if(transform.position.x > 16)
    {
        move = false;
    }
    if(transform.position.x < -16)
    {
        move = true;
    }

    // Direction flips only after x passes ±16, so the jet overshoots a bound by up to one 0.2 step
    // before turning.
    if(move == false)
    {
        transform.position -= new Vector3(0.2f,0,0);
    }
    if(move == true)
    {
        transform.position += new Vector3(0.2f,0,0);
    }

    //bullet
  if(jetc.playerhp > 0 && enemyhp > 0)
  {
      if(playerjet.transform.position.x > minpos)
     {
       if(playerjet.transform.position.x < maxpos)
       {
        shootingT += Time.deltaTime;
        // Counts time only while the player is inside the window and bursts after 0.5 seconds;
        // when the player leaves, the count pauses rather than resetting.
        if (shootingT > 0.5f)
         {
           StartCoroutine(bulletshoot());
           shootingT = 0;
         }
        }
      }
  }
  else
  {
      transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
  }

  // Win sequence: after 2 seconds it sets the player's `playernewgame` and its own `newgame`, so
  // both reset on the next round.
  if(enemyhp <= 0)
  {
    losetimer += Time.deltaTime;
      wintxt.text = "YEAH~!";
    if(losetimer > 2)
    {
       wintxt.text = string.Empty;
       jetc.playernewgame = true;
       newgame = true;
       losetimer = 0;
       jetgame.SetActive(false);
       backtomenu.SetActive(true);
    }
  }
  else
  {
      wintxt.text = string.Empty;
  }
  }

/// <summary>
/// Two bullets from the jet's current x at height 76.5, 0.2 seconds apart; the jet may move between
/// them.
/// </summary>
IEnumerator bulletshoot()
{
    Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 76.5f, -0.1f), enemybullet[bullettype].transform.rotation);
    yield return new WaitForSeconds(0.2f);
    Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 76.5f, -0.1f), enemybullet[bullettype].transform.rotation);
}

  public void OnCollisionEnter (Collision col)
  {
  if(col.gameObject.tag == "playerbullet")
  {
      enemyhp -= hpcost;
  }
  }

  /// <summary>
  /// Levels 1–4 cost 5 × level HP per hit, level 5 costs 30; any other value leaves `hpcost`
  /// unchanged, which starts at 0.
  /// </summary>
  void power()
  {
      if(powerlvl == 1)
      {
          hpcost = 5;
      }
      if(powerlvl == 2)
      {
          hpcost = 10;
      }
      if(powerlvl == 3)
      {
          hpcost = 15;
      }
      if(powerlvl == 4)
      {
          hpcost = 20;
      }
      if(powerlvl == 5)
      {
          hpcost = 30;
      }
  }
}
