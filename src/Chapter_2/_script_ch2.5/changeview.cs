using UnityEngine;

public class changeview : MonoBehaviour {
	
	private Animator anim;
	
	public changeviewtri cht;
	
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// changev is never cleared, so once set the view animation and A/D sideways movement stay
		// active.
		if(cht.changev == true)
		{
			anim.SetBool("changeview",true);
			
			if(Input.GetKey(KeyCode.D))
			{transform.position += new Vector3(0.05f,0,0);}
			
			if(Input.GetKey(KeyCode.A))
			{transform.position -= new Vector3(0.05f,0,0);}
		}
	}
}
