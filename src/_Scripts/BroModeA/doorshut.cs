/*
 * Holds the Animator's open bool while isopendoor is set; once it has stayed set for over 3
 * seconds the door closes, the door sound plays and the flag clears, and the door stays shut until
 * isopendoor is set again.
 */
using UnityEngine;

public class doorshut : MonoBehaviour {

	public GameObject dooraud;
	private AudioSource aud;
	public bool isopendoor;

	private Animator dooranim;
	private float closedoortimer;

	// Use this for initialization
	void Start () {
		dooranim = GetComponent<Animator>();
		aud = dooraud.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {

		if(isopendoor == true)
		{
			dooranim.SetBool("open",true);
			closedoortimer+=Time.deltaTime;
		}

		if(closedoortimer >3)
		{
			dooranim.SetBool("open",false);
			aud.Play();
			closedoortimer = 0;
			isopendoor = false;
		}

		if(isopendoor==false)
		{
			closedoortimer = 0;
		}
	}
}
