/*
 * Mirrors two public flags into the camera Animator every frame: ispeeking drives peek, and
 * lookatbro chooses tobro or tomobile and shows the flashlight and its button only while facing
 * the brother. lookbro, nolookbro, peekbro and nopeekbro set and clear these flags, which
 * ch2brother also reads.
 */
using UnityEngine;

public class ch2cameraControl : MonoBehaviour {
	
	private Animator CamAnim;
	
	public GameObject Flight;
	public GameObject Flightbtn;
	public bool lookatbro;
	public bool ispeeking;
	
	// Use this for initialization
	void Start () {
		CamAnim = gameObject.GetComponent<Animator>();
		Flight.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
		if (ispeeking)
		{
			CamAnim.SetBool("peek",true);
		}
		if (!ispeeking)
		{
			CamAnim.SetBool("peek",false);
		}
		if (lookatbro)
		{
			CamAnim.SetBool("tomobile",false);
			CamAnim.SetBool("tobro",true);
			Flight.SetActive(true);
			Flightbtn.SetActive(true);
		}
		
		if (!lookatbro)
		{
			CamAnim.SetBool("tobro",false);
			CamAnim.SetBool("tomobile",true);
			Flight.SetActive(false);
			Flightbtn.SetActive(false);
		}
	}
	
	public void lookbro()
	{
		lookatbro = true;
	}
	public void nolookbro()
	{
		lookatbro = false;
		
	}
	
	public void peekbro()
	{
		ispeeking = true;
	}
	public void nopeekbro()
	{
		ispeeking = false;
		
	}
}
