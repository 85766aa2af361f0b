/*
 * Moves progress between PlayerPrefs keys around a play session. On the first FixedUpdate it
 * snapshots the saved values and writes the G-prefixed session keys, adding the ad-award balls to
 * each ball count, then zeroes the award keys. Setting islose writes the snapshot back over the
 * saved keys, while setting iswin only clears the ad counters. Each flag is handled once and
 * cleared here, and every branch stores 0 in "adsnum" so that RewardedAdsButton starts unlocked on
 * its next Start.
 */
using UnityEngine;

public class gamesaver : MonoBehaviour
{
    public bool islose, iswin;

    int studyprogress, phonepower, missionlvl, enemylvl,
        whiteballnum, yellowballnum, redballnum, purpleballnum,
        hitpointlvl, sensitivitylvl, powerlvl, coin,
        awawhiteball, awayellowball, awaredball, awapurpleball;

    /// <summary>
    /// Stays true until the first tick has copied the saved values.
    /// </summary>
    private bool startgame = true;

    // Use this for initialization
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        if (startgame == true)
        {
            PlayerPrefs.SetInt("adsnum", 0);
            studyprogress = PlayerPrefs.GetInt("studyprogress");
            // When the keys are absent, phonepower defaults to 100 and missionlvl to 1; the other
            // keys default to 0.
            phonepower = PlayerPrefs.GetInt("phonepower", 100);
            missionlvl = PlayerPrefs.GetInt("missionlvl", 1);
            enemylvl = PlayerPrefs.GetInt("enemylvl");

            whiteballnum = PlayerPrefs.GetInt("whiteballnum");
            yellowballnum = PlayerPrefs.GetInt("yellowballnum");
            redballnum = PlayerPrefs.GetInt("redballnum");
            purpleballnum = PlayerPrefs.GetInt("purpleballnum");
            hitpointlvl = PlayerPrefs.GetInt("hitpointlvl");
            sensitivitylvl = PlayerPrefs.GetInt("sensitivitylvl");
            powerlvl = PlayerPrefs.GetInt("powerlvl");
            coin = PlayerPrefs.GetInt("coin");
            
            awawhiteball = PlayerPrefs.GetInt("awawhiteballnum");
            awayellowball = PlayerPrefs.GetInt("awayellowballnum");
            awaredball = PlayerPrefs.GetInt("awaredballnum");
            awapurpleball = PlayerPrefs.GetInt("awapurpleballnum");
            

            PlayerPrefs.SetInt("Gmissionlvl", missionlvl);
            PlayerPrefs.SetInt("Genemylvl", enemylvl);
            // For example, whiteballnum 3 and awawhiteball 10 give Gwhiteballnum 13. The award
            // keys are zeroed just below, so the same awards are not added again on a later start.
            PlayerPrefs.SetInt("Gwhiteballnum", whiteballnum + awawhiteball);
            PlayerPrefs.SetInt("Gyellowballnum", yellowballnum + awayellowball);
            PlayerPrefs.SetInt("Gredballnum", redballnum + awaredball);
            PlayerPrefs.SetInt("Gpurpleballnum", purpleballnum + awapurpleball);
            PlayerPrefs.SetInt("Ghitpointlvl", hitpointlvl);
            PlayerPrefs.SetInt("Gsensitivitylvl", sensitivitylvl);
            PlayerPrefs.SetInt("Gpowerlvl", powerlvl);
            PlayerPrefs.SetInt("Gcoin", coin);

            PlayerPrefs.SetInt("awawhiteballnum", 0);
            PlayerPrefs.SetInt("awayellowballnum", 0);
            PlayerPrefs.SetInt("awaredballnum", 0);
            PlayerPrefs.SetInt("awapurpleballnum", 0);

            awawhiteball = 0;
            awayellowball = 0;
            awaredball = 0;
            awapurpleball = 0;
            startgame = false;
        }

        // Overwrites the saved keys with the values read on the first tick and drops any pending
        // award balls.
        if (islose == true)
        {
            PlayerPrefs.SetInt("adsnum", 0);

            PlayerPrefs.SetInt("studyprogress", studyprogress);
            PlayerPrefs.SetInt("phonepower", phonepower);
            PlayerPrefs.SetInt("missionlvl", missionlvl);
            PlayerPrefs.SetInt("enemylvl", enemylvl);

            PlayerPrefs.SetInt("whiteballnum", whiteballnum);
            PlayerPrefs.SetInt("yellowballnum", yellowballnum);
            PlayerPrefs.SetInt("redballnum", redballnum);
            PlayerPrefs.SetInt("purpleballnum", purpleballnum);
            
            PlayerPrefs.SetInt("awawhiteballnum", 0);
            PlayerPrefs.SetInt("awayellowballnum", 0);
            PlayerPrefs.SetInt("awaredballnum", 0);
            PlayerPrefs.SetInt("awapurpleballnum", 0);

            PlayerPrefs.SetInt("hitpointlvl", hitpointlvl);
            PlayerPrefs.SetInt("sensitivitylvl", sensitivitylvl);
            PlayerPrefs.SetInt("powerlvl", powerlvl);
            PlayerPrefs.SetInt("coin", coin);
            islose = false;
        }

        // Clears only the ad counter and pending awards; all other keys are left as they are.
        if (iswin == true)
        {
            PlayerPrefs.SetInt("adsnum", 0);
            PlayerPrefs.SetInt("awawhiteballnum", 0);
            PlayerPrefs.SetInt("awayellowballnum", 0);
            PlayerPrefs.SetInt("awaredballnum", 0);
            PlayerPrefs.SetInt("awapurpleballnum", 0);
            iswin = false;
        }

    }
}
