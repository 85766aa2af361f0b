/*
 * An enemy jet that moves down 0.6 units every physics step and fires an enemy bullet below itself
 * about every 0.9 seconds. It is destroyed once it passes y -5, once the player's hp reaches zero,
 * or once its own hp runs out. Start finds the player's jetcontrolmis and the shared shooting
 * sound by tag, so both tagged objects must exist at that point.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections;

public class obsjet : MonoBehaviour {

	/// <summary>
	/// Starts at 1, so one playerbullet collision is enough to destroy the jet on the next
	/// FixedUpdate.
	/// </summary>
	private int hp=1;
	private float shootingT;
	public GameObject enemybullet;
	private int bullettype;
	public bool isshooting;
	private GameObject singleS;
	private AudioSource audsingle;
	private jetcontrolmis jetcon;
	void Start () {
		singleS = GameObject.FindWithTag ("singleshoot");
		jetcon = GameObject.FindWithTag ("playerjet").GetComponent<jetcontrolmis> ();
		audsingle = singleS.GetComponent<AudioSource> ();
	}
	void FixedUpdate () {
		transform.position -= new Vector3 (0f, 0.6f, 0f);
		if (transform.position.y < -5f) {
			Destroy(gameObject);
		}
		if (jetcon.playerhp <= 0f) {
			Destroy(gameObject);
		}
		// Inside FixedUpdate, Time.deltaTime gives the fixed step, so this adds up physics time.
		shootingT += Time.deltaTime;
		if (shootingT > 0.9f) {
			StartCoroutine (bulletshoot());
			shootingT = 0f;
		}
		if (hp <= 0) {
			Destroy (this.gameObject);
		}
	}

	IEnumerator bulletshoot(){
		// Spawns the bullet one unit below the jet at z -0.1, using the prefab's own rotation.
		Instantiate (enemybullet, new Vector3(transform.position.x, transform.position.y-1, -0.1f), enemybullet.transform.rotation);
		audsingle.Play();
		isshooting=true;
		yield return new WaitForSeconds(0.1f);
	}
	public void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "playerbullet") {
			hp--;
		}
	}

}
