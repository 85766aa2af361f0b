/*
 * Schedules scares in the bath stage on the physics step, paced by showerscr.bathprogress. There
 * is a bro event and a light-off event, plus ghost events that only count once the light is off.
 * Each event sets a public position field and, once, the matching flag, and its timer only
 * advances while that field is 0. When bathprogress reaches 100, scheduling stops and gamelvl 5 is
 * saved.
 */
using UnityEngine;

public class CH31AI : MonoBehaviour {
	
	private float GameT;
	public bool ch31ghostwalk,ch31ghostside,ch31ghostleftwalk,ch31ghostrightwalk;
	public bool brocor,lightoff;
	public int ghostpos,bropos;
	private bool timeup;
	private float JStimer=0f,JStimer1=0f,JStimer2=0f,brojstimer=0f,nolighttimer=0f;
	private int rantime1=25,rantime2=20,rantime3=25,BroRan,GhostRan,brorant=4,lightrant=60;
	private bool isenabled,isbroenabled;
	private bool entergame;
	private float pooptimer;
	public Shower showerscr;
	// Use this for initialization
	void Start () {
		entergame=true;
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
		BroRan=Random.Range(1,1);
		// Integer Random.Range excludes the upper bound, so GhostRan is 2 or 3, and it is used
		// only in the late ghost band.
		GhostRan=Random.Range(2,4);
		
		if(entergame){
		GameT=PlayerPrefs.GetInt("ch3gametime");
		entergame=false;
		}
		GameT-=Time.deltaTime;
		
		if(showerscr.bathprogress>=100){
		timeup=true;
		}
		
		if(GameT<=0){
		}
		
		if(!timeup){
			//corpse.
			brojs();
			nolight();
			if(lightoff){
				ghostjs();
			}
			
			if(bropos==1 && isbroenabled){
				brocor=true;
				isbroenabled=false;
			}
			if(bropos>=2 && isbroenabled){
				isbroenabled=false;
			}
			
			
			// isenabled makes each scheduled ghost position set its flag only once: 1 means side,
			// 2 left walk, and 3 right walk.
			if(ghostpos==1 && isenabled){
				ch31ghostside=true;
				isenabled=false;
			}
			if(ghostpos==2 && isenabled){
				ch31ghostleftwalk=true;
				isenabled=false;
			}
			if(ghostpos==3 && isenabled){
				ch31ghostrightwalk=true;
				isenabled=false;
			}
			
		}
		
		if(timeup){
		PlayerPrefs.SetInt("gamelvl",5);
		}
	}
	
	void brojs(){
		if(showerscr.bathprogress<30 && bropos==0){
		brojstimer+=Time.deltaTime;
			if(brojstimer>=brorant){
				brorant=Random.Range(35,45);
				isbroenabled=true;
				bropos=BroRan;
				brojstimer=0f;
			}
		}
		if(showerscr.bathprogress>30 && showerscr.bathprogress<70 && bropos==0){
		brojstimer+=Time.deltaTime;
			if(brojstimer>=brorant){
				brorant=Random.Range(25,35);
				isbroenabled=true;
				bropos=BroRan;
				brojstimer=0f;
			}
		}
		if(showerscr.bathprogress>70 && bropos==0){
		brojstimer+=Time.deltaTime;
			if(brojstimer>=brorant){
				brorant=Random.Range(15,25);
				isbroenabled=true;
				bropos=BroRan;
				brojstimer=0f;
			}
		}
	}
	/// <summary>
	/// Counts toward lightoff only while it is false. The first wait is 60 s; later waits are 40–59
	/// s below half progress and 20–29 s from half up.
	/// </summary>
	void nolight(){
		if(showerscr.bathprogress<50 && lightoff==false){
		nolighttimer+=Time.deltaTime;
		if(nolighttimer>=lightrant){
			lightrant=Random.Range(40,60);
			nolighttimer=0f;
			lightoff=true;
			}
		}
		if(showerscr.bathprogress>=50 && lightoff==false){
		nolighttimer+=Time.deltaTime;
		if(nolighttimer>=lightrant){
			lightrant=Random.Range(20,30);
			nolighttimer=0f;
			lightoff=true;
			}
		}
		
	}
	
	void ghostjs(){
		
				// Each band keeps its own timer and delay, so progress in one band is kept if
				// bathprogress moves to another. The early and middle bands always use position 1.
				if(showerscr.bathprogress<30 && ghostpos==0){
						JStimer+=Time.deltaTime;
				if(JStimer>=rantime1){
					rantime1=Random.Range(25,40);
					isenabled=true;
					ghostpos=1;
					JStimer=0f;
				}
			}
			if(showerscr.bathprogress>30 && showerscr.bathprogress<70 && ghostpos==0){
					JStimer1+=Time.deltaTime;
				if(JStimer1>=rantime2){
					rantime2=Random.Range(15,30);
					isenabled=true;
					ghostpos=1;
					JStimer1=0f;
				}
			}
			if(showerscr.bathprogress>70 && ghostpos==0){
					JStimer2+=Time.deltaTime;
				if(JStimer2>=rantime3){
					rantime3=Random.Range(15,25);
					isenabled=true;
					ghostpos=GhostRan;
					JStimer2=0f;
				}
			}
	}
	
}
