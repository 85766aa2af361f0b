/*
 * Runs the chapter's round clock and spawn scheduling. Each physics step it counts down GameT and
 * raises poopprogress while the player sits. Until progress reaches 100, it times visits by a bro
 * at a door and by a ghost that only comes while the lights are out. It raises public flags that
 * scene components read; ch3bro, ch3curtain and bathroomlighting clear brocor, ch3ghostcurtain and
 * lightoff, and the first two set bropos or ghostpos back to 0 so the next countdown can start.
 * Once progress is full, spawning stops and the level number and remaining time are written to
 * PlayerPrefs.
 */
using UnityEngine;

public class CH3AI : MonoBehaviour {


    public bool ch3ghostdoor;
    public bool ch3ghostcurtain;
    public bool brocor;
    public bool lightoff;
    /// <summary>
    /// 0 means no ghost is out, and only then does ghostjs count; a roll of 1 raises ch3ghostdoor
    /// and 2 raises ch3ghostcurtain.
    /// </summary>
    public int ghostpos;
    /// <summary>
    /// 0 lets brojs count toward the next visit; ch3bro sets it back to 0 when the bro leaves or is
    /// shut out.
    /// </summary>
    public int bropos;
    public int poopprogress = 0;

    /// <summary>
    /// Remaining round time in seconds, lowered every step and never reset here; it picks which
    /// interval window the spawn methods use and is saved when the round ends.
    /// </summary>
    float GameT = 600f;
    /// <summary>
    /// First waits in seconds for the ghost in each GameT window; each is replaced by a fresh
    /// random interval once it fires.
    /// </summary>
    int rantime1 = 25;
    int rantime2 = 20;
    int rantime3 = 15;
    int brorant = 40;
    int lightrant = 60;
    bool timeup;

    float JStimer = 0f;
    float JStimer1 = 0f;
    float JStimer2 = 0f;
    float brojstimer = 0f;
    float nolighttimer = 0f;
    /// <summary>
    /// Marks a spawn rolled this step that FixedUpdate has not yet turned into a door or curtain
    /// flag, so each roll raises its flag only once.
    /// </summary>
    bool isenabled = false;
    bool isbroenabled = false;

    bool entergame = false;
    float pooptimer = 0f;

    int BroRan;
    int GhostRan;
    public ch3mobilecontrol mobilecon;
    public ch3cameraControl cameracon;

	void Start () {
        entergame = true;
	}

    void FixedUpdate()
    {
        // Rolled every step so the spawn methods read a fresh value; int Random.Range excludes the
        // max, so BroRan is 1 and GhostRan is 1 or 2.
        BroRan = Random.Range(1, 1);
        GhostRan = Random.Range(1, 3);

        Debug.Log(poopprogress);

        // Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
        GameT -= Time.deltaTime;

        // Progress ticks every 1.5 s while seated with the screen off and every 3 s with it on, so
        // 100 ticks take 150 s at best and 300 s with the screen always on; pooptimer is not reset
        // on standing, so a partial interval carries over.
        if(mobilecon.screenon == false && cameracon.issit == true)
        {
            pooptimer += Time.deltaTime;
            if (pooptimer >= 1.5f)
            {
                poopprogress++;
                pooptimer = 0f;
            }
        }
        if (mobilecon.screenon == true && cameracon.issit == true)
        {
            pooptimer += Time.deltaTime;
            if (pooptimer >= 3f)
            {
                poopprogress++;
                pooptimer = 0f;
            }
        }
        // timeup is never cleared here, so once progress is full, spawning stops for good.
        if(poopprogress >= 100)
        {
            timeup = true;
        }

        if(timeup == false)
        {
            // The spawn methods run before the position checks, so a roll made this step is acted
            // on in the same step.
            brojs();
            nolight();
            if (lightoff == true)
            {
                ghostjs();
            }

            // Turns a fresh bro roll into a visit; clearing isbroenabled keeps one roll from
            // raising brocor twice.
            if (bropos == 1 && isbroenabled == true)
            {
                brocor = true;
                isbroenabled = false;
            }
            if (bropos >= 2 && isbroenabled == true)
            {
                isbroenabled = false;
            }

            if (ghostpos == 1 && isenabled == true)
            {
                ch3ghostdoor = true;
                isenabled = false;
            }

            if (ghostpos == 2 && isenabled == true)
            {
                ch3ghostcurtain = true;
                isenabled = false;
            }
        }
        // Runs every step after the round ends, so the stored time is the latest GameT.
        if(timeup == true)
        {
            PlayerPrefs.SetInt("gamelvl", 4);
            PlayerPrefs.SetFloat("ch3gametime", GameT);
        }
    }
    /// <summary>
    /// Counts brojstimer while no bro is out and, once it passes brorant seconds (40 at first),
    /// places the bro and draws the next wait; lower GameT windows draw shorter waits, e.g. 10 to
    /// 24 s at or below 640.
    /// </summary>
    void brojs()
    {
        if (GameT >= 800f && bropos == 0)
        {
            brojstimer += Time.deltaTime;

            if (brojstimer >= brorant)
            {
                brorant = Random.Range(35, 45);
                isbroenabled = true;
                bropos = BroRan;
                brojstimer = 0f;
            }
        }
        if (GameT >= 640f && GameT <= 800f && bropos == 0)
        {
            brojstimer += Time.deltaTime;

            if (brojstimer >= brorant)
            {
                brorant = Random.Range(20, 35);
                isbroenabled = true;
                bropos = BroRan;
                brojstimer = 0f;
            }
        }
        if (GameT <= 640f && bropos == 0)
        {
            brojstimer += Time.deltaTime;

            if (brojstimer >= brorant)
            {
                brorant = Random.Range(10, 25);
                isbroenabled = true;
                bropos = BroRan;
                brojstimer = 0f;
            }
        }
    }
    /// <summary>
    /// Turns the lights off after lightrant seconds (60 at first) and draws the next wait; counting
    /// pauses while lightoff is true, and bathroomlighting turns the lights back on.
    /// </summary>
    void nolight()
    {
        if (GameT >= 800f && lightoff == false)
        {
            nolighttimer += Time.deltaTime;

            if (nolighttimer >= lightrant)
            {
                lightrant = Random.Range(40, 60);
                nolighttimer = 0f;
                lightoff = true;
            }
        }
        if (GameT >= 640f && GameT <= 800f && lightoff == false)
        {
            nolighttimer += Time.deltaTime;

            if (nolighttimer >= lightrant)
            {
                lightrant = Random.Range(30, 40);
                nolighttimer = 0f;
                lightoff = true;
            }
        }
        if (GameT <= 640f && lightoff == false)
        {
            nolighttimer += Time.deltaTime;

            if (nolighttimer >= lightrant)
            {
                lightrant = Random.Range(20, 30);
                nolighttimer = 0f;
                lightoff = true;
            }
        }
    }
    /// <summary>
    /// Same scheme for the ghost, but each GameT window keeps its own timer and interval, and
    /// FixedUpdate only calls it while lightoff is true.
    /// </summary>
    void ghostjs()
    {
        if (GameT >= 800f && ghostpos == 0)
        {
            JStimer += Time.deltaTime;

            if (JStimer >= rantime1)
            {
                rantime1 = Random.Range(25,40);
                isenabled = true;
                ghostpos = GhostRan;
                JStimer = 0f;
            }
        }
        if (GameT >= 640f && GameT <= 800f && ghostpos == 0)
        {
            JStimer1 += Time.deltaTime;

            if (JStimer1 >= rantime2)
            {
                rantime2 = Random.Range(15, 35);
                isenabled = true;
                ghostpos = GhostRan;
                JStimer1 = 0f;
            }
        }
        if (GameT <= 640f && ghostpos == 0)
        {
            JStimer2 += Time.deltaTime;

            if (JStimer2 >= rantime3)
            {
                rantime3 = Random.Range(10, 20);
                isenabled = true;
                ghostpos = GhostRan;
                JStimer2 = 0f;
            }
        }
    }

    void poopsound()
    {
        if(poopprogress == 15)
        {

        }
        if(poopprogress == 35)
        {

        }
        if(poopprogress == 65)
        {
            
        }
        if (poopprogress == 100)
        {
            
        }

    }
}
