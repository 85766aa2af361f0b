/*
 * Tracks the phone battery and shows it as a percentage and an icon. power falls by 1 for every 15
 * seconds of screen time, by 1 for every two powercost flags from the two flashlights combined,
 * and by 1 for each powercostd flag; each flag is cleared once counted.
 */
using UnityEngine;
using UnityEngine.UI; 

public class phonepower : MonoBehaviour {

	public mobilecontrol mobilecon;
	public flashlight1 flight;
	public flashlight1 flight1;
	private float screenontimer;
	private Text showpower;
	public int power=100;
	public GameObject bicon;
	private Image bimg;
	public Sprite[] iconimg= new Sprite[5];
	private int halfpower=0;


	// Use this for initialization
	void Start () {
		showpower = GetComponent<Text>();
		bimg = bicon.GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
		// Runs before this frame's drains, so the icon reflects last frame's power.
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

		showpower.text = power+"%";
	}

	/// <summary>
	/// Bands: 75 and up uses sprite 0, 50–74 sprite 1, 25–49 sprite 2, 0–24 sprite 3; power is not
	/// clamped, so a value below 0 picks sprite 4. Example: 60 gives sprite 1.
	/// </summary>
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

		if (power < 25 && power >=0)
		{
			bimg.sprite = iconimg[3];
		}

		if (power <0)
		{
			bimg.sprite = iconimg[4];
		}
	}
}
