/*
 * Shows or hides five tip objects, driven by turnontips calls: the first call shows them, and the
 * second hides them and resets the count.
 */
using UnityEngine;

public class ch2tips : MonoBehaviour {

	public GameObject lookfront,peekmobile,flashmyself,mobile,frontlight;
	private int num=0;
	
	
	private bool tipson=true;
	private bool flighttipon=true;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	// While num is 1 this forces both flags true every frame, so controltips and flighttip only
	// take effect when num is 0.
	if(num==1){
		tipson=true;
		flighttipon=true;
	}

	if(num==2){
		tipson=false;
		flighttipon=false;
		num=0;
	}
	
	if(tipson){
	lookfront.SetActive(true);
	peekmobile.SetActive(true);
	flashmyself.SetActive(true);
	mobile.SetActive(true);
	frontlight.SetActive(true);

	
	}
	if(!tipson){
	lookfront.SetActive(false);
	peekmobile.SetActive(false);
	flashmyself.SetActive(false);
	mobile.SetActive(false);

	}
	if(!flighttipon){
	frontlight.SetActive(false);
	}
	
	
	
	}
	
	
	
	public void turnontips(){
		num+=1;
		
	}
	public void controltips(){
		tipson=false;
	}
	public void flighttip(){
		flighttipon=false;
	}
	
}
