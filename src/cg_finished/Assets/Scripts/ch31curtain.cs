/*
 * Keeps the curtain and its ring animated together: the four public methods set two flags, and
 * Update copies each flag into the openleft and openright bools of both animators every frame, so
 * a state holds until the opposite method is called. Both sides can be open at once.
 */
using UnityEngine;

public class ch31curtain : MonoBehaviour {

public GameObject curtain;
public GameObject ring;

private Animator curtainanim;
private Animator ringanim;

private bool isfcurtain = false;
private bool isbcurtain = false;

	// Use this for initialization
	void Start () {

	curtainanim = curtain.GetComponent<Animator>();
	ringanim = ring.GetComponent<Animator>();

	}
	
	// Update is called once per frame
	void Update () {

	if(isfcurtain){

	curtainanim.SetBool("openleft", true);

	ringanim.SetBool("openleft", true);

	}else{

	curtainanim.SetBool("openleft", false);

	ringanim.SetBool("openleft", false);

	}


	if(isbcurtain){

	curtainanim.SetBool("openright", true);

	ringanim.SetBool("openright", true);

	}else{

	curtainanim.SetBool("openright", false);

	ringanim.SetBool("openright", false);

	}



	}


	public void openfcurtain(){
	isfcurtain = true;
	}

 	public void closefcurtain(){ 
	isfcurtain = false;
	}

	public void openbcurtain(){
	isbcurtain = true;
	}

	public void closebcurtain(){
	isbcurtain = false;
	}



}
