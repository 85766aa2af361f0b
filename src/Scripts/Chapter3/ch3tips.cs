/*
 * Shows or hides tutorial tip objects from flags set by public methods. turnontips counts calls in
 * num: at 1 all flags turn on, and at 2 they all turn off and num returns to 0. tipson switches
 * four tips as a group, while clight, flight and closedoor follow their own flags.
 */
using UnityEngine;

public class ch3tips : MonoBehaviour {
	
	public GameObject lookfront;
	public GameObject lookright;
	public GameObject runforward;
	public GameObject mobile;
	public GameObject clight;
	public GameObject flight;
	public GameObject closedoor;
	
	private int num;
	
	private bool tipson = true;
	private bool clighttipon = true;
	private bool flighttipon = true;
	private bool cdoortipon = true;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// While num is 1, the flags are forced true on every frame, so controltips and the
		// single-tip methods only hold while num is 0.
		if (num == 1)
		{
			tipson = true;
			cdoortipon = true;
			clighttipon = true;
			flighttipon = true;
		}
		
		if (num == 2)
		{
			tipson = false;
			cdoortipon = false;
			clighttipon = false;
			flighttipon = false;
			num = 0;
		}
		
		if (tipson == true)
		{
			lookfront.SetActive(true);
			lookright.SetActive(true);
			runforward.SetActive(true);
			mobile.SetActive(true);
			clight.SetActive(true);
			flight.SetActive(true);
			closedoor.SetActive(true);
		}
		
		if (tipson == false)
		{
			lookfront.SetActive(false);
			lookright.SetActive(false);
			runforward.SetActive(false);
			mobile.SetActive(false);
		}
		
		if (clighttipon == false)
		{
			clight.SetActive(false);
		}
		
		if (flighttipon == false)
		{
			flight.SetActive(false);
		}
		
		if (cdoortipon == false)
		{
			closedoor.SetActive(false);
		}
	}
	
	public void turnontips()
	{
		num ++;
	}
	
	public void controltips ()
	{
		tipson = false;
	}
	
	public void clighttip()
	{
		clighttipon = false;
	}
	
	public void flighttip()
	{
		flighttipon = false;
	}
	
	public void cdoortip()
	{
		cdoortipon = false;
	}
}
