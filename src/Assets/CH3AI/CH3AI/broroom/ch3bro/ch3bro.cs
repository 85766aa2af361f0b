/*
 * Plays the bro visit that CH3AI starts by raising brocor. The door opens and the bro appears
 * after 10 seconds; the player must either send him away with callmon or shut the door early.
 * Timers in FixedUpdate decide the outcome, and a jumpscare at the door or curtain starts a
 * 2-second count that loads the main menu. Leaving or being shut out clears AI.brocor and sets
 * AI.bropos to 0 so CH3AI can schedule the next visit.
 */
using UnityEngine;

public class ch3bro : MonoBehaviour {

    public CH3AI AI;
    SkinnedMeshRenderer Seye1;
    SkinnedMeshRenderer Seye2;
    SkinnedMeshRenderer Shair;
    SkinnedMeshRenderer Sbody;
    SkinnedMeshRenderer Sclothes;
    SkinnedMeshRenderer Suppertooth;
    SkinnedMeshRenderer Sdowntooth;
    SkinnedMeshRenderer Sshoes1;
    SkinnedMeshRenderer Sshoes2;
    SkinnedMeshRenderer Sunderwearer;
    SkinnedMeshRenderer Seyebrow;
    float Fadetime;
    bool animstart;
    Animator anim;
    bool closedoor;
    float JStimer = 0f;
    int ranpos;

    public ch3cameraControl ch3camcon;
    public GameObject eye1, eye2, hair, body, clothes, uppertooth, downtooth, shoes1, shoes2, underwearer, eyebrow;
    public GameObject cam;
    Animator camanim;
    public GameObject door;
    Animator dooranim;
    public GameObject brodoor;
    public GameObject brocurtain;
    /// <summary>
    /// Seconds since the visit began; 10 shows the bro, and from 11.5 a player at the door or a
    /// closed door is caught.
    /// </summary>
    float dooropen = 0f;
    float jstomenu = 0f;
    public bool curtainside = false;
    /// <summary>
    /// Times the 4-second leave sequence started by callmon.
    /// </summary>
    float broleavet = 0f;
    bool countbackmenu;
    /// <summary>
    /// 0 gives the door jumpscare and 1 moves the threat to the curtain.
    /// </summary>
    int jsranpos = 1;

    void Start () {
        Seye1 = eye1.GetComponent<SkinnedMeshRenderer>();
        Seye2 = eye2.GetComponent<SkinnedMeshRenderer>();
        Shair = hair.GetComponent<SkinnedMeshRenderer>();
        Sbody = body.GetComponent<SkinnedMeshRenderer>();
        Sclothes = clothes.GetComponent<SkinnedMeshRenderer>();
        Suppertooth = uppertooth.GetComponent<SkinnedMeshRenderer>();
        Sdowntooth = downtooth.GetComponent<SkinnedMeshRenderer>();
        Sshoes1 = shoes1.GetComponent<SkinnedMeshRenderer>();
        Sshoes2 = shoes2.GetComponent<SkinnedMeshRenderer>();
        Sunderwearer = underwearer.GetComponent<SkinnedMeshRenderer>();
        Seyebrow = eyebrow.GetComponent<SkinnedMeshRenderer>();
        anim = GetComponent<Animator>();
        camanim = cam.GetComponent<Animator>();
        dooranim = door.GetComponent<Animator>();
        meshoff();
        jstomenu = 0f;
        curtainside = false;
    }

    void FixedUpdate () {
        
        if (AI.brocor == false)
        {
            meshoff();
            animstart = false;
        }
        if(AI.brocor == true)
        {
            animstart = true;
        }
        if (animstart == true)
        {
            dooropen += Time.deltaTime;
            Debug.Log(dooropen);
            anim.SetBool("headturn", false);
            dooranim.SetBool("dooropen", true);

            // Example: brocor raised at t = 0 shows the bro at t = 10 (meshon only runs from 10 to
            // 11 s), and JStimer, counting from here, reaches 15 at about t = 25.
            if (dooropen >= 10f)
            {
                if(dooropen <= 11f)
                {
                    meshon();
                }
                anim.SetBool("peek", true);
                dooranim.SetBool("dooropenbro", true);
                JStimer += Time.deltaTime;
                // Rerolled each step until 15 s, so the outcome is the roll from the last step
                // before the deadline.
                if (JStimer < 15f) jsranpos = Random.Range(0, 2);
            }
            // Being at the door once the bro is fully in view triggers the front jumpscare.
            if(dooropen >= 11.5f && ch3camcon.atdoor == true)
            {
                meshoff();
                AI.lightoff = true;
                brodoor.SetActive(true);
                camanim.SetBool("frontjs", true);
                countbackmenu = true;
            }
            // The deadline passed without the bro being sent away; jsranpos picks a door or
            // curtain jumpscare.
            if (JStimer >= 15f)
            {
                meshoff();

                if(jsranpos == 0)
                {
                    AI.lightoff = true;
                    brodoor.SetActive(true);
                    camanim.SetBool("frontjs", true);
                    countbackmenu = true;
                }
                if(jsranpos == 1)
                {
                    curtainside = true;
                }
            }
        }

        // Closing the door at 11.5 s or later also triggers the front jumpscare; closing between
        // 10 and 11.5 s does nothing.
        if(closedoor == true && dooropen >= 11.5f)
        {
            meshoff();
            AI.lightoff = true;
            brodoor.SetActive(true);
            camanim.SetBool("frontjs", true);
            countbackmenu = true;
        }
        // callmon only works while JStimer is under 10, which is within about 20 s of the visit
        // starting. Each step zeroes the visit timers, and the peek ends, the door closes and the
        // visit resets after 1, 3 and 4 s.
        if (ch3camcon.callmon == true && JStimer < 10f)
        {
            broleavet += Time.deltaTime;
            dooropen = 0f;
            jstomenu= 0f;
            JStimer = 0f;
            anim.SetBool("headturn", true);
            if (broleavet > 1f)
            {
                anim.SetBool("peek", false);
            }
            if (broleavet > 3f)
            {
                dooranim.SetBool("dooropen", false);
                dooranim.SetBool("dooropenbro", true);
            }
            // Clearing callmon here keeps it from satisfying the check above during the next
            // visit.
            if (broleavet > 4f)
            {
                meshoff();
                dooropen = 0f;
                jstomenu = 0f;
                jsranpos = Random.Range(0, 1);
                JStimer = 0f;
                animstart = false;
                AI.brocor = false;
                AI.bropos = 0;
                broleavet = 0f;
                countbackmenu = false;
                ch3camcon.callmon = false;
            }
        }
        // Closing before 10 s turns the bro away without a jumpscare and resets the visit.
        if(closedoor == true && dooropen < 10f)
        {
            dooranim.SetBool("dooropen", false);
            dooranim.SetBool("dooropenbro", false);
            meshoff();
            dooropen = 0f;
            jstomenu = 0f;
            jsranpos = Random.Range(0, 1);
            JStimer = 0f;
            countbackmenu = false;
            animstart = false;
            AI.brocor = false;
            AI.bropos = 0;
        }

        // With the bro on the curtain side, looking right triggers the side jumpscare.
        if (curtainside == true && ch3camcon.watchright == true)
        {
            AI.lightoff = true;
            camanim.SetBool("sidejs", true);
            brocurtain.SetActive(true);
            countbackmenu = true;
        }

        // Every jumpscare path sets countbackmenu, and the main menu loads 2 s later.
        if (countbackmenu == true)
        {
            jstomenu += Time.deltaTime;
        }
        if (jstomenu > 2f)
        {
            Application.LoadLevel("mainpage");
        }

    }
    /// <summary>
    /// Switches every body-part renderer together so the bro is fully hidden or fully shown.
    /// </summary>
    void meshoff()
    {
        Seye1.enabled = false;
        Seye2.enabled = false;
        Shair.enabled = false;
        Sbody.enabled = false;
        Sclothes.enabled = false;
        Suppertooth.enabled = false;
        Sdowntooth.enabled = false;
        Sshoes1.enabled = false;
        Sshoes2.enabled = false;
        Sunderwearer.enabled = false;
        Seyebrow.enabled = false;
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
        Sshoes1.enabled = true;
        Sshoes2.enabled = true;
        Sunderwearer.enabled = true;
        Seyebrow.enabled = true;
    }
    /// <summary>
    /// closingdoor and noclosingdoor set a held state read by FixedUpdate, and it stays until the
    /// other one is called.
    /// </summary>
    public void closingdoor()
    {
        closedoor = true;
    }
    public void noclosingdoor()
    {
        closedoor = false;
    }
}
