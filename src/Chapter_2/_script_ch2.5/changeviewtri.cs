using UnityEngine;

public class changeviewtri : MonoBehaviour {
		
	public bool changev;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	private void OnTriggerEnter (Collider col)
	{
		// Latches on; there is no exit handler to reset changev.
		if(col.gameObject.tag == "ch5changev")
		{
			changev = true;
		}
	}
}
