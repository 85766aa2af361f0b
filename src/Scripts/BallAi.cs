/*
 * While platescript.islose is false, spawns balls at a random x from 183 to 216 and a height of
 * 37.5. The spawn interval and the choice of ball type step up with elapsed time.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallAi : MonoBehaviour
{

    public float balltime = 10f;

    public Text whiteball, yellowball, redball, purpleball;

    public float gametimer;
    float timer, balltext;
    public GameObject[] ball = new GameObject[4];
    int ballran;
    float ranposx;
    Renderer ren;

    public plate platescript;

    // Use this for initialization
    void Start()
    {
    }

    void FixedUpdate()
    {
        timer += Time.deltaTime;
        ranposx = Random.Range(183, 217);
        // Integer Random.Range excludes its maximum, so only ball[0] spawns at first. The pool
        // grows to two types after 30 s, three after 60 s and all four after 100 s, while the
        // interval drops from 10 to 2.5, 1.8, 1.0 and 0.6 s. Later ifs overwrite earlier ones, so
        // at 70 s the pool is ball[0..2] with a 1.0 s interval.
        ballran = Random.Range(0, 1);
        gametimer += Time.deltaTime;
        if (gametimer > 5f)
        {
            ballran = Random.Range(0, 1);
            balltime = 2.5f;
        }
        if (gametimer > 30f)
        {
            ballran = Random.Range(0, 2);
            balltime = 1.8f;
        }
        if (gametimer > 60f)
        {
            ballran = Random.Range(0, 3);
            balltime = 1.0f;
        }
        if (gametimer > 100f)
        {
            ballran = Random.Range(0, 4);
            balltime = 0.6f;
        }

        balltext += Time.deltaTime;

        if (platescript.islose == false)
        {
            if (timer > balltime)
            {
                // Each ball spawns with its prefab's rotation. After a loss the timers keep
                // running, but nothing spawns.
                Instantiate(ball[ballran], new Vector3(ranposx, 37.5f, 0f), ball[ballran].transform.rotation);
                timer = 0f;
            }
        }
    }

}
