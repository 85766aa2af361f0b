/*
 * Switches this renderer's main texture from the PlayerPrefs "gameover" flag. While the flag is 1,
 * mobilescreen[1] shows; after 5 s this code writes 0 back and mobilescreen[0] returns. The
 * texture applied in a frame uses the index from the previous frame.
 */
using UnityEngine;

public class openingmonitor : MonoBehaviour
{

    Renderer ren;
    bool isgameover;
    int num;
    public Texture[] mobilescreen = new Texture[2];
    float timer;
    int screenmobe;

    // Use this for initialization
    void Start()
    {
        ren = GetComponent<Renderer>();
        isgameover = false;

    }

    // Update is called once per frame
    void Update()
    {
        Material mat = ren.material;

        mat.SetTexture("_MainTex", mobilescreen[screenmobe]);

        num = PlayerPrefs.GetInt("gameover");
        if (num == 0)
        {
            isgameover = false;
        }
        if (num == 1)
        {
            isgameover = true;
        }

        if (isgameover == true)
        {
            screenmobe = 1;
            timer += Time.deltaTime;
        }
        if (isgameover == false)
        {
            screenmobe = 0;
        }
        if (timer >= 5f)
        {
            num = 0;
            PlayerPrefs.SetInt("gameover", num);
            isgameover = false;
            timer = 0f;
        }

    }



}
