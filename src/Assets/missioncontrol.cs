/*
 * Shows a splash image for the level while that level's chapter scene loads in the background. On
 * the first Update it starts the async load with activation held back. It then fades the image in
 * for 4 s and out for 4 s, and at 8 s lets the loaded scene activate. The "gamelvl" value picks
 * both the chapter (ch1 to ch5) and the memories sprite, and any value of 1 or less uses the
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

public class missioncontrol : MonoBehaviour
{

    AsyncOperation loadingOp;
    //States for the loading operation
    private bool loadgame = true;

    int getlvl;
    public Sprite[] memories = new Sprite[5];
    Image img;
    bool splash;
    public float fadeTimer;


    // Use this for initialization
    void Start()
    {
        img = GetComponent<Image>();
        splash = true;
        loadgame = true;
    }

    // Update is called once per frame
    void Update()
    {
        // gamelvl is read every frame, but the scene is chosen only on the first.
        getlvl = PlayerPrefs.GetInt("gamelvl");
        if (loadgame == true)
        {
            preloadch();
            // The scene loads but does not switch until activation is allowed at 8 s.
            loadingOp.allowSceneActivation = false;
            loadgame = false;
        }

        if (splash == true)
        {
            title();
            fadeTimer += Time.deltaTime;
        }

        if (fadeTimer > 0 && fadeTimer < 4)
        {
            // The alpha changes at 1 per 1.5 s in both directions. Rise and fall last equally
            // long, so it ends near its starting value and is then set to 0 at 8 s.
            img.color = new Color(img.color.r, img.color.g, img.color.b, img.color.a + Time.deltaTime / 1.5f);
        }
        if (fadeTimer > 4 && fadeTimer < 8)
        {
            img.color = new Color(img.color.r, img.color.g, img.color.b, img.color.a - Time.deltaTime / 1.5f);
        }

        // Runs once, because clearing splash stops the timer from advancing.
        if (fadeTimer >= 8)
        {
            loadingOp.allowSceneActivation = true;
            img.color = new Color(img.color.r, img.color.g, img.color.b, 0);
            splash = false;
            fadeTimer = 0f;
        }
    }

    void title()
    {
        if (getlvl <= 1)
        {
            img.sprite = memories[0];
        }
        if (getlvl == 2)
        {
            img.sprite = memories[1];
        }
        if (getlvl == 3)
        {
            img.sprite = memories[2];
        }
        if (getlvl == 4)
        {
            img.sprite = memories[3];
        }
        if (getlvl == 5)
        {
            img.sprite = memories[4];
        }
    }

    void preloadch()
    {
        if (getlvl <= 1)
        {
            loadingOp = Application.LoadLevelAsync("ch1");
        }
        if (getlvl == 2)
        {
            loadingOp = Application.LoadLevelAsync("ch2");
        }
        if (getlvl == 3)
        {
            loadingOp = Application.LoadLevelAsync("ch3");
        }
        if (getlvl == 4)
        {
            loadingOp = Application.LoadLevelAsync("ch4");
        }
        if (getlvl == 5)
        {
            loadingOp = Application.LoadLevelAsync("ch5");
        }
    }
}
