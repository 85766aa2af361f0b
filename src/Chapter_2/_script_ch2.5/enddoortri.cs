/*
 * On player entry it opens the end door and ramps the light intensity up by 4 per second to a cap
 * of 55, which takes about 13.75 seconds. The light is not written until power passes 1.
 */
using UnityEngine;

public class enddoortri : MonoBehaviour {
	
	public GameObject enddoor;
	
	public GameObject tlight;
	
	private bool istri;
	
	private Animator anim;
	
	private Light finallight;
	
	private float power;
	
	// Use this for initialization
	void Start () 
	{
		anim = enddoor.GetComponent<Animator>();
		finallight = tlight.GetComponent<Light>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(istri == true)
		{
			power += Time.deltaTime * 4;
		}
		
		if(power > 55)
		{
			power = 55;
			istri = false;	
		}
		
		if(power > 1)
		{
			finallight.intensity = power;
		}
		
	}
	
	private void OnTriggerEnter (Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			anim.SetBool("open", true);
			istri = true;
		}
	}
}
