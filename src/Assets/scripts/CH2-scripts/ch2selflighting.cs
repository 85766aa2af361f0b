/*
 * Drives a charge-and-release flashlight. While chargingFL is set by charging(), and until
 * release() clears it, the light stays off while its intensity and spot angle grow with hold time.
 * On release it shows for 0.2 s, lights one of five level markers and raises the power-cost flags.
 * Nothing runs while ppower.power is 0 or less.
 */
using UnityEngine;

public class ch2selflighting : MonoBehaviour {

	//Float
	private float Presstime=0,flashtime=0,sAngle;
	
	//light
	private Light thislight;
	
	//Bool
	private bool charge=false,lighton=false;
	private AudioSource raisingup;
	public bool powercost=false,powercostd=false;
	
	public phonetimenpower ppower;
	public GameObject lvl1,lvl2,lvl3,lvl4,lvl5;
	public bool chargingFL=false;
	private AudioSource poweraud;
	
	// Use this for initialization
	void Start () {
	thislight=GetComponent<Light>();
	poweraud=GetComponent<AudioSource>();
	thislight.enabled=false;
	}
	void Update () {
		if(ppower.power > 0){
		
			if(chargingFL){
			lighton=false;
			thislight.enabled=false;
			charge=true;
			flashtime=0f;
			poweraud.enabled=true;
			}
			if(!chargingFL){
			lighton=true;
			poweraud.enabled=false;
			}
			
			// The checks are ascending and each overwrites the last, so the highest step reached
			// wins: a 1.3 s hold gives intensity 1.2 and angle 60. Presstime is clamped at 2 s.
			if(charge==true){
			Presstime+=Time.deltaTime;		
				if(Presstime>=0.4f){
					thislight.intensity=0.4f;
					thislight.spotAngle=50;
				}
				if(Presstime>=0.8f){
					thislight.intensity=0.8f;
					thislight.spotAngle=55;
				}
				if(Presstime>=1.2f){
					thislight.intensity=1.2f;
					thislight.spotAngle=60;
				}
				if(Presstime>=1.6f){
					thislight.intensity=1.6f;
					thislight.spotAngle=65;
				}
				if(Presstime>=2f){
					Presstime=2f;
					thislight.intensity=2;
					thislight.spotAngle=70;
				}
			}
			
			// lighton is set again every frame while not charging, so this block keeps running.
			// After the first frame Presstime is 0, and once flashtime passes 0.2 s the light is
			// switched off in the same frame it is switched on.
			if(lighton==true){
				charge=false;
				thislight.enabled=true;
				// A hold under 0.4 s shows no marker and raises no cost flag. From 1.6 s up,
				// powercostd is set instead of powercost.
				if(Presstime>=0.4f){
					powercost=true;
					lvl1.SetActive(true);lvl2.SetActive(false);lvl3.SetActive(false);lvl4.SetActive(false);lvl5.SetActive(false);
				}
				if(Presstime>=0.8f){
					powercost=true;
					lvl2.SetActive(true);lvl1.SetActive(false);lvl3.SetActive(false);lvl4.SetActive(false);lvl5.SetActive(false);
				}
				if(Presstime>=1.2f){
					powercost=true;
					lvl3.SetActive(true);lvl1.SetActive(false);lvl2.SetActive(false);lvl4.SetActive(false);lvl5.SetActive(false);
				}
				if(Presstime>=1.6f){
					powercostd=true;
					lvl4.SetActive(true);lvl1.SetActive(false);lvl2.SetActive(false);lvl3.SetActive(false);lvl5.SetActive(false);
				}
				if(Presstime>=2f){
					powercostd=true;
					lvl5.SetActive(true);lvl1.SetActive(false);lvl2.SetActive(false);lvl3.SetActive(false);lvl4.SetActive(false);
				}
				
				Presstime=0;
				flashtime+=Time.deltaTime;
				if(flashtime>=0.2f){
					thislight.spotAngle=50;
					thislight.intensity=0.0f;
					lighton=false;
					Presstime=0;
					thislight.enabled=false;
					lvl1.SetActive(false);lvl2.SetActive(false);lvl3.SetActive(false);lvl4.SetActive(false);lvl5.SetActive(false);
				}
			}
			if(flashtime>=0.2f && lighton==false){
				thislight.spotAngle=50;
				thislight.intensity=0.0f;
				Presstime=0;
				thislight.enabled=false;
				lvl1.SetActive(false);lvl2.SetActive(false);lvl3.SetActive(false);lvl4.SetActive(false);lvl5.SetActive(false);
			}
			
		}
	}

	public void charging(){
	chargingFL=true;
	}
	public void release(){
	chargingFL=false;
	}
}
