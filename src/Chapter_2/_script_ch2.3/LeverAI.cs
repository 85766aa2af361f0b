/*
 * Runs a lever puzzle room. Each frame it spins an object, plays two timed text captions and polls
 * the pullontop flags of the lever scripts to open doors and enable lever colliders. A monologue
 * appears after two seconds of play: each line fades in over a second, stays about five seconds,
 * then fades out before the next line. Start must cache the box colliders and door4's animator
 * before the first Update, because g1 writes to them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LeverAI : MonoBehaviour {
	
	//Lever porper==============================
	
	public lever1 L1;
	public lever2 L2;
	public lever3 L3;
	public lever4 L4;
	public lever5 L5;
	public lever6 L6;
	public lever7 L7;
	
	//===========================================
	
	//Doors Parpor===============================
	
	public GameObject door1;
	public GameObject door2;
	public GameObject door3;
	public GameObject door4;
	public GameObject door5;
	public GameObject door6;
	public GameObject door7;
	
	private Animator d1anim;
	private Animator d2anim;
	private Animator d3anim;
	private Animator d4anim;
	private Animator d5anim;
	private Animator d6anim;
	private Animator d7anim;
	
	//================================
	
	//Lever colider============
	
	public GameObject L1col;
	public GameObject L2col;
	public GameObject L3col;
	public GameObject L4col;
	public GameObject L5col;
	public GameObject L6col;
	public GameObject L7col;
	public GameObject L8col;
	
	//Lever Box Colider==============
	
	private BoxCollider L1Bcol;
	private BoxCollider L2Bcol;
	private BoxCollider L3Bcol;
	private BoxCollider L4Bcol;
	private BoxCollider L5Bcol;
	private BoxCollider L6Bcol;
	private BoxCollider L7Bcol;
	private BoxCollider L8Bcol;
	
	
	public GameObject spin;
	
	//Game Object Text=============
	
	public Text selftxt;
	public Text Gametxt;
	
	public float fadeTimer;
	private float gamefadeTimer;
	
	//Bool=============
	
	private bool highspeed = true;
	
	private bool showtxt;
	private bool showselftxt = true;
	
	private float gametime;
	
	/// <summary>
	/// Picks the monologue line that selftxtrow shows. Values 1 and 2 select a sentence, and 3
	/// blanks the text and ends the monologue.
	/// </summary>
	private int selftxtcount = 1;
	
	//Game mode num tection======
	
	private int gmode = 1;
	
	// Use this for initialization
	void Start () {
		//===================
		L1Bcol = L1col.GetComponent<BoxCollider>();
		L2Bcol = L2col.GetComponent<BoxCollider>();
		L3Bcol = L3col.GetComponent<BoxCollider>();
		L4Bcol = L4col.GetComponent<BoxCollider>();
		L5Bcol = L5col.GetComponent<BoxCollider>();
		L6Bcol = L6col.GetComponent<BoxCollider>();
		L7Bcol = L7col.GetComponent<BoxCollider>();
		L8Bcol = L8col.GetComponent<BoxCollider>();
		//==============
		
		//==============
		d4anim = door4.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
	{	
		
		gametime += Time.deltaTime;
	
		// The spin rate is per frame, so it depends on frame rate: 10 degrees about z until lever
		// 4 is pulled, then 2.
		if (highspeed == true)
		{
			spin.transform.Rotate(0,0,10);
		}
		
		else {spin.transform.Rotate(0,0,2);}
		
		if(showselftxt == true)
		{
			if (gametime > 2)
			{
				selftxtrow();
				fadeTimer += Time.deltaTime;
			}
			
			// This is true only on the first frame after fadeTimer leaves zero. Starting from 0,
			// the timer becomes exactly one deltaTime, so each line starts its fade-in once.
			if(fadeTimer > 0 && fadeTimer <= Time.deltaTime)
			{StartCoroutine(FadeTextToFullAlpha(1.0f, selftxt));}
			
			// After five seconds the line fades out and the counter advances. Resetting fadeTimer
			// to 0 makes the next frame show the next line and fade it in.
			if(fadeTimer > 5)
			{
				StartCoroutine(FadeTextToZeroAlpha(1.0f, selftxt));
				selftxtcount ++;
				fadeTimer = 0;
			}
		
		}
		
		if (showtxt == true)
		{
			gamefadeTimer += Time.deltaTime;	
		}
		
		if(gamefadeTimer > 0 && gamefadeTimer <= Time.deltaTime)
		{StartCoroutine(FadeTextToFullAlpha(1.0f, Gametxt));}
		
		// Clearing showtxt holds this timer at 0 until a lever reaction sets showtxt again.
		if(gamefadeTimer > 5)
		{
			StartCoroutine(FadeTextToZeroAlpha(1.0f, Gametxt));
			gamefadeTimer = 0;
			showtxt = false;
		}
		
		if(gmode == 1)
		{g1();}
		
		if(gmode == 2)
		{g2();}
		
		if(gmode == 3)
		{g3();}
	}
	
	private IEnumerator FadeTextToZeroAlpha(float t, Text i)
	{
		
		i.color = new Color(i.color.r, i.color.g, i.color.b, 1);
		// Alpha drops by deltaTime / t each frame, so with t = 1 it reaches zero after about one
		// second; the last step can leave alpha slightly below zero.
		while (i.color.a > 0.0f) 
		 {
		   i.color = new Color(i.color.r, i.color.g, i.color.b, i.color.a - (Time.deltaTime / t));//fade speed
		   
		   yield return null;
		 }
	}
	
	private IEnumerator FadeTextToFullAlpha(float t, Text i)
	{
		
		i.color = new Color(i.color.r, i.color.g, i.color.b, 0);
		while (i.color.a < 1.0f) 
		 {
		   i.color = new Color(i.color.r, i.color.g, i.color.b, i.color.a + (Time.deltaTime / t));
		 
		   yield return null;
		 }
	}
	
	private void selftxtrow()
	{
		if (selftxtcount == 1)
		{
			selftxt.text = "Am i dreaming??";
		}
		
		if (selftxtcount == 2)
		{
			selftxt.text = "So Weird... Where am i?";
		}
		
		if (selftxtcount == 3)
		{
			selftxt.text = "";
			showselftxt = false;
		}
	}
		
	private void g1()
	{
		
		// g1 clears L7.pullontop here, but lever7 sets it again on every frame its lever sits at
		// the top with the player in range, so this block can run repeatedly.
		if(L7.pullontop == true)
		{
			d4anim.SetBool("open", true);
			showtxt = true;
			Gametxt.text = "";
			L4Bcol.enabled = true;
			L7.pullontop = false;
		}
		
		
		
		if(L4.pullontop == true)
		{
		d4anim.SetBool("open", true);
		showtxt = true;
		Gametxt.text = "";
		highspeed = false;
		}
		
		
		if(L1.pullontop == true)
		{
			// While the flag stays true, the door rises 0.1 per frame until y reaches 10; from y =
			// 9.95 one step lands at 10.05.
			if(door1.transform.position.y <10)
			{door1.transform.position += new Vector3(0, 0.1f, 0);}
			showtxt = true;
			Gametxt.text = "";
		}
		
		// Lever 6 enables the box collider on L8col and shows the unlock caption.
		if(L6.pullontop == true)
		{
		L8Bcol.enabled = true;
		showtxt=true;
		Gametxt.text ="Lever Unlocked!";		
		}
		
		if(L3.pullontop == true)
		{
			if(door3.transform.position.y <10)
			{door3.transform.position += new Vector3(0, 0.1f, 0);}
			showtxt = true;
			Gametxt.text = "";
		}
		
		if(L2.pullontop == true)
		{
			if(door6.transform.position.y <10)
			{door6.transform.position += new Vector3(0, 0.1f, 0);}
			showtxt = true;
			Gametxt.text = "";
		}
	}
	
	private void g2()
	{
		
	}
	
	private void g3()
	{
		
	}

	
}
