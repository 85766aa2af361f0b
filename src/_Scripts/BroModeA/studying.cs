using UnityEngine;
using UnityEngine.UI; 

public class studying : MonoBehaviour {

	public mobilecontrol mobilecon;
	public int studyprogress= 0;
	private Text showprogress;
	private float studytimer;
	// Use this for initialization
	void Start () {
		showprogress = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Progress rises 1% per 10 s while the screen is off. It is not clamped here.
		if (mobilecon.screenon == false){
			studytimer +=Time.deltaTime;
		}
		
		if (studytimer>10){
			studyprogress+=1;
			studytimer=0;
		}
		showprogress.text = studyprogress+"%";
	}
}
