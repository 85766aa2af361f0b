using UnityEngine;

public class ch3mobilecontrol : MonoBehaviour {
	
	private int screenmobe;
	
	private bool click;
	
	public bool screenon;
	
	private int num;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Right click toggles num: 0 goes to 1 (screen on), the next click back to 0 (off).
		if(Input.GetMouseButtonDown(1)){
			if(click == false)
				{num ++;}
			else {num = 0;}
			}
		
		if (num == 1){
			screenon = true;
			screenmobe = 1;
			click = true;
			
			
		}
		
		if (num == 0){
			screenon = false;
			screenmobe = 0;
			click = false;
			
		}
	}
}
