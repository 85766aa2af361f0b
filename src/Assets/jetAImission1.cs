/*
 * Controls a mission enemy in physics steps. It descends 0.2 units per step until y ≤ 38.7, then
 * patrols x 184–216 while alive. While both sides live it fires one bullet per second from height
 * 36. Each player-bullet hit costs `hpcost`, taken from the stored power level. A slider shows
 * `enemyhp` as a fraction of 100.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class jetAImission1 : MonoBehaviour
{
    /// <summary>
    /// Reset to 100 on the first physics step of each `newgame`; the slider reads it before that
    /// reset.
    /// </summary>
    public float enemyhp;

  public GameObject playerjet;

  public jetcontrolmis jetc;

  private int bullettype;
  public GameObject[] enemybullet = new GameObject[3];

  private float minpos;

  private float maxpos;

  private float shootingT;

  private bool move;

  private int powerlvl;

  private int hpcost;

  public Slider hpbar;

  public bool newgame = true;

  public GameObject singleS;

  private AudioSource audsingle;

  /// <summary>
  /// False until the descent ends; patrol runs only once it is true.
  /// </summary>
  public bool inpos;

  // Start is called before the first frame update
  void Start()
  {
      audsingle = singleS.GetComponent<AudioSource>();
  }

  // Update is called once per frame
  void FixedUpdate()
  {
    // Example: 60 HP gives 0.6. On the first step the Inspector value is shown, because the reset
    // comes later in the method.
    hpbar.value = enemyhp /100;
    minpos = transform.position.x - 3;
    maxpos = transform.position.x + 3;
    powerlvl = PlayerPrefs.GetInt("Gpowerlvl");

    power();

    if(newgame == true)
    {
        enemyhp = 100;
        newgame = false;
    }

    // Entry phase: moves down 0.2 per step and sets `inpos` on the first step where y is at or
    // below 38.7.
    if(inpos == false)
    {
        if(transform.position.y > 38.7f)
        {
            transform.position -= new Vector3(0,0.2f,0);
        }
        else
        {
        inpos = true;
        }
    }

    if(inpos == true)
    {

    //check air posiiton
    if(transform.position.x > 216)
    {
        move = false;
    }
    if(transform.position.x < 184)
    {
        move = true;
    }

    // Patrol stops at zero HP, so the jet stays where it was defeated.
    if(enemyhp > 0)
    {
            if(move == false)
    {
        transform.position -= new Vector3(0.2f,0,0);
    }
    if(move == true)
    {
        transform.position += new Vector3(0.2f,0,0);
    }
    }

    }

    //bullet
  if(jetc.playerhp > 0 && enemyhp > 0)
  {
        shootingT += Time.deltaTime;
        // `Time.deltaTime` inside `FixedUpdate` gives the fixed step, so this counts real seconds:
        // one shot per second.
        if (shootingT > 1f)
         {
           StartCoroutine(bulletshoot());
           shootingT = 0;
         }
  }
  else
  {
      transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
  }
  }

IEnumerator bulletshoot()
{
    Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 36f, -0.1f), enemybullet[bullettype].transform.rotation);
    audsingle.Play();
    yield return new WaitForSeconds(0.2f);
}

  public void OnCollisionEnter (Collision col)
  {
  if(col.gameObject.tag == "playerbullet")
  {
      // Damage per hit depends on the power level read this step; at level 0 hits do nothing.
      enemyhp -= hpcost;
  }
  }

  /// <summary>
  /// Same table as the other enemy: levels 1–4 give 5 × level and level 5 gives 30; other levels
  /// keep the previous value.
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
