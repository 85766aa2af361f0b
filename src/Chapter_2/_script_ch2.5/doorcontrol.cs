/*
 * Opens and closes this object's door animation with Space while the player stands in the linked
 * doortrig. After an opening press, a 1.2-second timer must run out before Space can close the
 * door, so one press cannot toggle it twice.
 */
using UnityEngine;

public class doorcontrol : MonoBehaviour {
	
	public doortrig doortrigscpt;
	
	public bool isopen;
	
	private Animator anim;
	
	private float timer = 1.2f;
	
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(doortrigscpt.istrig == true)
		{
			if(isopen == false)
			{
				if (Input.GetKeyDown (KeyCode.Space))
				{
					anim.SetBool("open", true);
					isopen = true;
				}
			}
			
			if(isopen == true)
			{
				timer -=Time.deltaTime;
				if(timer < 0)
				{
					if(Input.GetKeyDown (KeyCode.Space))
					{
					anim.SetBool("open", false);
					isopen = false;
					timer = 1.2f;
					}
				}
			}
		}
	}
}
