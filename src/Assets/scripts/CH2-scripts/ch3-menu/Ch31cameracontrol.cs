using UnityEngine;

/// <summary>
/// The public methods only set flags. Update reapplies those flags to the Animator and buttons
/// every frame.
/// </summary>
public class Ch31cameracontrol : MonoBehaviour {

	//camera animation.
	private Animator CamAnim;
	
	//toggle button.
	public bool gotoback,bathturnright,backturnright,atdoor;
	public GameObject closedoorbtn;
	public GameObject bathrightbtn,backrightbtn,opentapbtn,openfcurtain,openbcurtain;	
	public GameObject gotobathbtn,gotobackbtn;	
	
	private bool istriggered;
	
	
	public bool isbathing,isbackturnright;
	// Use this for initialization
	void Start () {
		CamAnim=this.gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		//go to back or  front. call the script function 'gofront' 'walkback'.
		if(gotoback){
			// The turn blocks below run later in the frame, so a set turn flag overrides the bools
			// cleared here.
			CamAnim.SetBool("bathpos",false);
			CamAnim.SetBool("bathright",false);
			bathrightbtn.SetActive(false);
			backrightbtn.SetActive(true); 
		}
		if(!gotoback){
			backrightbtn.SetActive(false);
			bathrightbtn.SetActive(true);
			CamAnim.SetBool("bathpos",true);
			CamAnim.SetBool("backright",false);
			atdoor=false;
		}
		//turn right to bathroom or back room.call the script function 'bathright' 'backright'
		if(bathturnright){
			// The curtain button shows only while the camera is turned right and touching the
			// "sitcol" collider.
			if(istriggered){
				openfcurtain.SetActive(true);
			}
			CamAnim.SetBool("bathright",true);
			gotobathbtn.SetActive(false);
			gotobackbtn.SetActive(false);
		}
		if(!bathturnright){
			// Move buttons come back only on the side the camera is on. Turning right hides both.
			if(!gotoback){
				gotobathbtn.SetActive(true);
				gotobackbtn.SetActive(true);
			}
			openfcurtain.SetActive(false);
			CamAnim.SetBool("bathright",false);
		}
		//turn left back to middle of bathroom or back room.call the script function 'nobathright' 'nobackright'
		if(!backturnright){
			openbcurtain.SetActive(false);
			CamAnim.SetBool("backright",false);
			isbackturnright=false;
			if(gotoback){
				gotobathbtn.SetActive(true);
				gotobackbtn.SetActive(true);
			}
		}
		if(backturnright){
			gotobathbtn.SetActive(false);
			gotobackbtn.SetActive(false);
			if(istriggered){
				openbcurtain.SetActive(true);
				isbackturnright=true;
			}
			CamAnim.SetBool("backright",true);
		}
	}

	public void bathright(){
		bathturnright=true;
	}
	public void nobathright(){
		bathturnright=false;
	}
	public void backright(){
		backturnright=true;
	}
	public void nobackright(){
		backturnright=false;
	}
	
	public void walkback(){
		gotoback=true;
	}
	public void gofront(){
		gotoback=false;
	}
	
	

	//camera collider.
	public void OnCollisionEnter(Collision col){
		// Each Enter has a matching Exit, so the tap button and isbathing hold only during
		// contact. These callbacks need a Rigidbody and non-trigger colliders.
		if(col.gameObject.tag=="sitcol"){
			istriggered=true;
		}
		
		if(col.gameObject.tag=="tap"){
			opentapbtn.SetActive(true);
		}
		
		if(col.gameObject.tag=="bath"){
			isbathing=true;
		}
		
	}
	
	public void OnCollisionExit(Collision col){
		if(col.gameObject.tag=="sitcol"){
			istriggered=false;
		}	
		if(col.gameObject.tag=="tap"){
			opentapbtn.SetActive(false);
		}	
		if(col.gameObject.tag=="bath"){
			isbathing=false;
		}	
	}
}
