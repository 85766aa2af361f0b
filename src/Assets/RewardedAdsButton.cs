/*
 * Runs a rewarded-video button with a cap on watched ads. Start wires the click to ShowAd and
 * initializes Monetization. FixedUpdate rolls a reward type each tick, fades the award icon, and
 * keeps the button clickable only while the placement is ready. HandleShowResult turns a finished
 * ad into five balls of one colour and stores them under the awa*ballnum keys, which gamesaver
 * adds to the G* totals at the next game start. The "adsnum" key counts finished ads, and reaching
 * five locks the button until gamesaver writes 0 back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Monetization;

[RequireComponent(typeof(Button))]
public class RewardedAdsButton : MonoBehaviour
{
    Button adButton;
    /// <summary>
    /// Indexed in the same order as the four reward branches: 0 goes with awawhiteballnum, 1 with
    /// yellow, 2 with red and 3 with purple.
    /// </summary>
    public Sprite[] awardimgs = new Sprite[4];
    /// <summary>
    /// Re-rolled every tick, and the value it holds when the ad finishes picks the reward.
    /// </summary>
    int rantype;
    int wnum, ynum, rnum, pnum;
    public GameObject awardsign;
    Image awardimg;
    public GameObject btntext;
    Text btntxt;
    public GameObject btntext1;
    Text btntxt1;
    float showawardtimer;
    bool isshowaward;
    /// <summary>
    /// Finished ads counted in this scene; 5 or more locks the button.
    /// </summary>
    int adsnum;
    int isnew;
    public GameObject bgaud;
    AudioSource aud;

    [SerializeField]
    public string placementId = "rewardedVideo";

    string gameId = "YOUR_GAME_ID";

    void Start()
    {

        awardimg = awardsign.GetComponent<Image>();
        aud = bgaud.GetComponent<AudioSource>();

        // gamesaver writes 0 here at start, lose and win, so 0 means a fresh run. Any nonzero
        // stored count, including the 1 to 4 written by HandleShowResult, takes the else branch
        // and locks the button at 5.
        isnew = PlayerPrefs.GetInt("adsnum");
        if (isnew == 0)
        {
            // On a fresh run the pending award counts are zeroed, so the local counters read back
            // as 0 and rewards build from there.
            PlayerPrefs.SetInt("awawhiteballnum", 0);
            PlayerPrefs.SetInt("awayellowballnum", 0);
            PlayerPrefs.SetInt("awaredballnum", 0);
            PlayerPrefs.SetInt("awapurpleballnum", 0);

            wnum = PlayerPrefs.GetInt("awawhiteballnum");
            ynum = PlayerPrefs.GetInt("awayellowballnum");
            rnum = PlayerPrefs.GetInt("awaredballnum");
            pnum = PlayerPrefs.GetInt("awapurpleballnum");
            adsnum = 0;

        }
        else
        {
            adsnum = 5;
        }

        adButton = GetComponent<Button>();

        btntxt = btntext.GetComponent<Text>();

        btntxt1 = btntext1.GetComponent<Text>();

        // These defaults are swapped for skip or fail messages by HandleShowResult and restored
        // after a finished ad.
        btntxt.text = "Not Enough Balls?";
        btntxt1.text = "Watch Ad!";

        if (adButton)
        {
            adButton.onClick.AddListener(ShowAd);
        }


        // Initialize Monetization
        if (Monetization.isSupported)
        {
            // The second argument turns on test mode.
            Monetization.Initialize(gameId, true);
        }
    }

    
    void FixedUpdate()
    {
      int newads = PlayerPrefs.GetInt("adsnum");  
      
        // While an award shows, the icon alpha rises by the step time each tick for the first 2 s,
        // holds from 2 to 3 s, falls from 3 to 5 s, and then the timer resets. In FixedUpdate,
        // Time.deltaTime is the fixed step, so with 0.02 s the alpha changes by 0.02 per tick.
        if (isshowaward)
        {
            showawardtimer += Time.deltaTime;
            if (showawardtimer >= 0f && showawardtimer <= 2f)
            {
                awardimg.color = new Color(awardimg.color.r, awardimg.color.g,
                                         awardimg.color.b, awardimg.color.a + Time.deltaTime);
            }
            if (showawardtimer >= 3f && showawardtimer <= 5f)
            {
                awardimg.color = new Color(awardimg.color.r, awardimg.color.g,
                                          awardimg.color.b, awardimg.color.a - Time.deltaTime);
            }
            if (showawardtimer > 5f)
            {
                showawardtimer = 0;
                isshowaward = false;
            }
        }


        // Runs every tick once the cap is hit, storing 1 so that later Starts see a nonzero count
        // and lock at once.
        if (adsnum >= 5)
        {
            adButton.enabled = false;
            isnew = 1;
            PlayerPrefs.SetInt("adsnum", isnew);
            btntxt.text = "That's enough!";
            btntxt1.text = string.Empty;
        }
            

        if (adButton)
        {
            // Integer Random.Range excludes the upper bound, so rantype is 1 to 99.
            rantype = Random.Range(1, 100);
            // The button is clickable only while the placement has content ready.
            adButton.interactable = Monetization.IsReady(placementId);
        }
    }

    /// <summary>
    /// Fetches the placement content and shows it, with HandleShowResult as the finish callback.
    /// </summary>
    void ShowAd()
    {
        ShowAdCallbacks options = new ShowAdCallbacks();
        options.finishCallback = HandleShowResult;
        ShowAdPlacementContent ad = Monetization.GetPlacementContent(placementId) as ShowAdPlacementContent;

        ad.Show(options);
    }

    void HandleShowResult(ShowResult result)
    {
        // The branches split the 99 values of rantype 44/30/15/10. For example, 80 falls in 75–89,
        // shows awardimgs[2] and adds 5 to rnum. Each branch restarts the fade at alpha 0, counts
        // one ad and restores the background volume to 0.8.
        if (result == ShowResult.Finished)
        {       
            btntxt.text = "Not Enough Balls?";
            btntxt1.text = "Watch Ad!";

            if (rantype >= 1 && rantype <= 44)
            {
                awardimg.sprite = awardimgs[0];
                showawardtimer = 0;
                awardimg.color = new Color(awardimg.color.r, awardimg.color.g,
                                         awardimg.color.b, 0f);
                isshowaward = true;

                wnum +=5;
                adsnum++;
                PlayerPrefs.SetInt("awawhiteballnum", wnum);
                aud.volume = 0.8f;
            }
            if (rantype >= 45 && rantype <= 74)
            {
                awardimg.sprite = awardimgs[1];
                showawardtimer = 0;
                awardimg.color = new Color(awardimg.color.r, awardimg.color.g,
                                         awardimg.color.b, 0f);
                isshowaward = true;

                ynum +=5;
                adsnum++;
                PlayerPrefs.SetInt("awayellowballnum", ynum);
                aud.volume = 0.8f;
            }
            if (rantype >= 75 && rantype <= 89)
            {
                awardimg.sprite = awardimgs[2];
                showawardtimer = 0;
                awardimg.color = new Color(awardimg.color.r, awardimg.color.g,
                                         awardimg.color.b, 0f);
                isshowaward = true;

                rnum +=5;
                adsnum++;
                PlayerPrefs.SetInt("awaredballnum", rnum);
                aud.volume = 0.8f;
            }
            if (rantype >= 90 && rantype <= 100)
            {
                awardimg.sprite = awardimgs[3];
                showawardtimer = 0;
                awardimg.color = new Color(awardimg.color.r, awardimg.color.g,
                                         awardimg.color.b, 0f);
                isshowaward = true;

                pnum +=5;
                adsnum++;
                PlayerPrefs.SetInt("awapurpleballnum", pnum);
                aud.volume = 0.8f;
            }

            
            // Only finished ads are counted and stored; skipped or failed views give no reward.
            PlayerPrefs.SetInt("adsnum", adsnum);
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("The player skipped the video - DO NOT REWARD!");
            btntxt.text = "Video Skipped!";
            btntxt1.text = "Try Again";
        }
        else if (result == ShowResult.Failed)
        {
            btntxt.text = "Video failed!";
            btntxt1.text = "Try Again";
            Debug.LogError("Video failed to show");
        }
    }

    /// <summary>
    /// Lowers the background audio to 0.1; only a finished ad puts it back to 0.8.
    /// </summary>
    public void isclicked()
    {
        aud.volume = 0.1f;
    }
}
