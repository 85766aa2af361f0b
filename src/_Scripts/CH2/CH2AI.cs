/*
 * Runs chapter 2's clock and power cuts in FixedUpdate. GameT counts down from 360 s; at 0 it
 * writes gamelvl 3 to PlayerPrefs and the rest stops. From 350 s left, the lights cut after
 * rantime seconds (first 5, then 15–39). During a cut the main light goes off, the sky and screen
 * lights come on, and after ghostshowrantime seconds a ghost position 1–3 is rolled. Power returns
 * after ranpowerofftime seconds (first 15, then 20–29).
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CH2AI: MonoBehaviour {
	
	private float GameT = 360;
	
	public int ghostpos;
	
	public GameObject words;
	private Text wordstxt;
	private bool timeup;
	
	private float timer;
	private int rantime=5;
	private float powerofftimer;
	private int ranpowerofftime = 15;
	private float ghostshowtimer;
	private int ghostshowrantime = 5;
	private bool isenabled;
	
	private bool showghost;
	private bool poweroff;
	public bool broghost;
	public bool playerghost;
	
	public GameObject Dlight;
	public GameObject skylight;
	public GameObject screenlight;
	
	void Start ()
	{
		wordstxt = words.GetComponent<Text>();
	}
	
	void FixedUpdate () {
		// Rolled every tick but used only when a ghost appears; Random.Range(1, 4) gives 1, 2 or
		// 3.
		int showpos = Random.Range (1,4);
		
		GameT -= Time.deltaTime;
		
		if (GameT <= 0)
		{
			timeup = true;
		}
		
		if (timeup)
		{
			PlayerPrefs.SetInt("gamelvl",3);
		}
		
		if (!timeup)
		{
			if (GameT <= 350)
			{
				if (!poweroff)
				{
					timer +=Time.deltaTime;
					if (timer>=rantime)
					{
						rantime = Random.Range (15,40);
						poweroff = true;
						timer = 0;
					}
				}
			}
			
			if (poweroff){
				Dlight.SetActive(false);
				skylight.SetActive(true);
				screenlight.SetActive(true);
				powerofftimer +=Time.deltaTime;
				ghostshowtimer +=Time.deltaTime;
				if (ghostshowtimer>=ghostshowrantime && ghostpos == 0)
				{
					ghostpos = showpos;
					ghostshowrantime = Random.Range (10,20);
					isenabled = true;
					ghostshowtimer = 0;
				}
				if (powerofftimer >= ranpowerofftime)
				{
					ranpowerofftime = Random.Range (20,30);
					timer = 0;
					powerofftimer = 0;
					poweroff = false;
				}
			}
			
			if (!poweroff)
			{
				Dlight.SetActive(true);
				skylight.SetActive(false);
				screenlight.SetActive(false);
				ghostpos=0;
			}
			
			if (ghostpos == 1 && isenabled)
			{
				broghost = true;
				isenabled = false;
			}
			
			if (ghostpos == 2 && isenabled)
			{
				playerghost = true;
				isenabled = false;
			}
			
			// Position 3 raises no flag; it only uses up isenabled.
			if (ghostpos > 2 && isenabled)
			{
				isenabled = false;
			}
		}
	}
}
