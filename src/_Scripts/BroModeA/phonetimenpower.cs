using UnityEngine;
using UnityEngine.UI; 
using UnityEngine.SceneManagement;

/// <summary>
/// Same battery drain as phonepower, plus an in-game clock whose start depends on the saved chapter
/// in "gamelvl".
/// </summary>
public class phonetimenpower : MonoBehaviour {

	public mobilecontrol mobilecon;
	public flashlight1 flight;
	public flashlight1 flight1;
	private float screenontimer;
	private int gametime=0;
	private int gtimemin = 0;
	private float Gtimer = 60;
	private Text showpower;
	public int power=100;
	public GameObject bicon;
	private Image bimg;
	public Sprite[] iconimg= new Sprite[5];
	private int halfpower=0;
	private int getgamelvl;
	private int getphonepower;
	public bool chpower = false;

	// Use this for initialization
	void Start () {
		showpower = GetComponent<Text>();
		bimg = bicon.GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {

		getgamelvl = PlayerPrefs.GetInt("gamelvl");
		// chpower is a one-shot request to reload power from "phonepower", using 100 when the key
		// is unset.
		if (chpower)
		{
			getphonepower = PlayerPrefs.GetInt("phonepower", 100);

			power = getphonepower;

			chpower = false;
		}

		// A missing key reads as 0 and also gets the chapter 1 clock.
		if (getgamelvl <= 1)
		{
			ch1mobiletime();
		}

		if (getgamelvl == 2)
		{
			ch2mobiletime();
		}
		if (getgamelvl == 3)
		{
			ch3mobiletime();
		}
		if (getgamelvl == 4)
		{
			ch4mobiletime();
		}
		if (getgamelvl == 5)
		{
			ch5mobiletime();
		}



		// Runs after the clock, so at zero power the emptied text replaces the time written above.
		showbatteryicon();
		
		if (mobilecon.screenon == true)
		{
			screenontimer +=Time.deltaTime;
		}
		
		if (screenontimer>15){
			power--;
			screenontimer=0;
		}
		
		if (flight.powercost == true)
		{
			halfpower+=1;
			flight.powercost=false;
		}
		
		if (flight1.powercost==true)
		{
			halfpower+=1;
			flight1.powercost=false;
		}
		
		if (halfpower >=2)
		{
			power--;
			halfpower =0;
		}
		
		if (flight.powercostd)
		{
			power--;
			flight.powercostd = false;
		}
		if (flight1.powercostd)
		{
			power--;
			flight1.powercostd = false;
		}
	}

	void ch1mobiletime()
	{
		if (gametime <=360)
		{
			// 60 counted down at 10× speed makes one in-game minute per 6 real seconds, so 60
			// minutes take 360 s. The gametime guard stops the clock after minute 61.
			Gtimer -= Time.deltaTime*10;
			if (Gtimer <= 0)
			{
				gametime +=6;
				gtimemin ++;
				Gtimer = 60;
				
			}
			if (gtimemin < 10){
				showpower.text = "18:0"+gtimemin;
			}
			// From minute 60 on, the check below overrides this with 19:00.
			if (gtimemin >=10){
				showpower.text = "18:"+gtimemin;
			}
			if (gtimemin >= 60)
			{
				showpower.text = "19:00";
			}
		}
	}

	void ch2mobiletime()
	{
		if (gametime <=360)
		{
			Gtimer -= Time.deltaTime*10;
			if (Gtimer <= 0)
			{
				gametime +=6;
				gtimemin ++;
				Gtimer = 60;
				
			}

			// Chapter 2 starts at 19:30. Minutes 0–29 show 19:30–19:59, 30–39 show 20:00–20:09,
			// 40–59 show 20:10–20:29, and later minutes show 20:30.
			if (gtimemin <30)
			{
				showpower.text = "19:"+(gtimemin+30);
			}
			if (gtimemin >= 30 && gtimemin <40){
				showpower.text = "20:0"+(gtimemin-30);
			}
			if (gtimemin >=40 && gtimemin <60){
				showpower.text = "20:"+(gtimemin-30);
			}
			if (gtimemin >= 60)
			{
				showpower.text = "20:30";
			}
		}
	}

	/// <summary>
	/// Chapters 3–5 use the same 18:00–19:00 clock as chapter 1.
	/// </summary>
	void ch3mobiletime()
	{
		if (gametime <=360)
		{
			Gtimer -= Time.deltaTime*10;
			if (Gtimer <= 0)
			{
				gametime +=6;
				gtimemin ++;
				Gtimer = 60;
				
			}
			if (gtimemin < 10){
				showpower.text = "18:0"+gtimemin;
			}
			if (gtimemin >=10){
				showpower.text = "18:"+gtimemin;
			}
			if (gtimemin >= 60)
			{
				showpower.text = "19:00";
			}
		}
	}
	void ch4mobiletime()
	{
		if (gametime <=360)
		{
			Gtimer -= Time.deltaTime*10;
			if (Gtimer <= 0)
			{
				gametime +=6;
				gtimemin ++;
				Gtimer = 60;
				
			}
			if (gtimemin < 10){
				showpower.text = "18:0"+gtimemin;
			}
			if (gtimemin >=10){
				showpower.text = "18:"+gtimemin;
			}
			if (gtimemin >= 60)
			{
				showpower.text = "19:00";
			}
		}
	}
	void ch5mobiletime()
	{
		if (gametime <=360)
		{
			Gtimer -= Time.deltaTime*10;
			if (Gtimer <= 0)
			{
				gametime +=6;
				gtimemin ++;
				Gtimer = 60;
				
			}
			if (gtimemin < 10){
				showpower.text = "18:0"+gtimemin;
			}
			if (gtimemin >=10){
				showpower.text = "18:"+gtimemin;
			}
			if (gtimemin >= 60)
			{
				showpower.text = "19:00";
			}
		}
	}

	void showbatteryicon()
	{
		if (power >= 75)
		{
			bimg.sprite = iconimg[0];
			
		}
		
		if (power < 75 && power >=50)
		{
			bimg.sprite = iconimg[1];
			
		}
		
		if (power < 50 && power >=25)
		{
			bimg.sprite = iconimg[2];
			
		}
		
		// Unlike phonepower, 0 falls in the last band, which clears the text and shows icon 4.
		if (power < 25 && power >0)
		{

			bimg.sprite = iconimg[3];
			
		}
		
		if (power <= 0)
		{
			showpower.text = string.Empty;
			bimg.sprite = iconimg[4];
		}
	}
}
