/*
 * A falling obstacle that moves down 0.2 units every physics step. When it touches the player jet,
 * it swaps its material's main texture to imgs[1] and plays a shared sound found through the
 * obselec tag. It stops that sound and destroys itself once it is below y -5 or once the player's
 * hp is zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class obslaser : MonoBehaviour {

	private bool iscol;
	private jetcontrolmis jetcon;
	private AudioSource aud;
	public Texture[] imgs=new Texture[2];
	void Start () {
		jetcon = GameObject.FindWithTag ("playerjet").GetComponent<jetcontrolmis> ();
		aud = GameObject.FindWithTag ("obselec").GetComponent<AudioSource> ();
	}
	void FixedUpdate () {
		Renderer rend = GetComponent<Renderer> ();
		Material mat = rend.material;
		// OnCollisionEnter sets iscol, and this step uses it once and clears it, so the texture
		// swap and the sound happen once per contact rather than every step.
		if (iscol == true) {
			mat.SetTexture("_MainTex", imgs[1]);
			aud.Play();
			iscol = false;
		}
		if (jetcon.playerhp <= 0f) {
			aud.Stop ();
			Destroy (gameObject);
		}
		transform.position -= new Vector3 (0f, 0.2f, 0f);
		if (transform.position.y < -5f) {
			aud.Stop();
			Destroy(gameObject);
		}
	}

	public void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "playerjet") {
			iscol = true;
		}
	}
}
