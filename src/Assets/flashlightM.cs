/*
 * Each frame, the isright flag is mirrored into the Animator's mtl and mtr bools, so exactly one
 * of them is true. movetoR and movetoL set the flag, which starts false, so the first frame
 * selects mtl.
 */
using UnityEngine;

public class flashlightM : MonoBehaviour
{

    Animator anim;
    bool isright;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isright == false)
        {
            anim.SetBool("mtl", true);
            anim.SetBool("mtr", false);
        }
        if (isright == true)
        {
            anim.SetBool("mtr", true);
            anim.SetBool("mtl", false);
        }
    }

    public void movetoR()
    {
        isright = true;
    }

    public void movetoL()
    {
        isright = false;
    }

}
