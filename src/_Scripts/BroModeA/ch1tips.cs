/*
 * Shows or hides a group of tip objects every frame from three flags. Each turnontips call bumps
 * num; Update treats 1 as show all and 2 as hide all, then resets num to 0, so calls alternate
 * between the two. controltips, clighttip and klighttip each clear one flag.
 */
using UnityEngine;

public class ch1tips : MonoBehaviour {

	public GameObject lookleft;
	public GameObject lookright;
	public GameObject lookbehind;
	public GameObject mobile;
	public GameObject clight;
	public GameObject klightr;
	public GameObject klightl;
	private bool tipson = true;
	private bool clighttipon = true;
	private bool klighttipon = true;
	 
	private float timer;
	
	private int num;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (num == 1)
		{
			// Runs every frame while num stays 1, so a flag cleared by the other methods is raised
			// again on the next frame.
			tipson = true; clighttipon = true; klighttipon = true;
		}

		if (num == 2)
		{
			tipson = false; clighttipon = false; klighttipon = false;
			num = 0;
		}
	

		if (tipson == true)
		{
			lookleft.SetActive(true);
			lookright.SetActive(true);
			lookbehind.SetActive(true);
			mobile.SetActive(true);
			clight.SetActive(true);
			klightr.SetActive(true);
			klightl.SetActive(true);
		}

		if (tipson == false)
		{
			lookleft.SetActive(false);
			lookright.SetActive(false);
			lookbehind.SetActive(false);
			mobile.SetActive(false);
		}

		// These checks come after the show-all block, so a cleared flag wins and the object ends
		// the frame inactive.
		if (clighttipon == false)
		{
			clight.SetActive(false);
		}

		if (klighttipon == false)
		{
			klightr.SetActive(false);
			klightl.SetActive(false);
		}
	}

	public void turnontips()
	{
		num++;
	}

	public void controltips()
	{
		tipson = false;
	}

	public void clighttip()
	{
		clighttipon = false;
	}

	public void klighttip()
	{
		klighttipon = false;
	}
}
