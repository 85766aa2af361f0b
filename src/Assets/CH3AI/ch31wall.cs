/*
 * An empty component; its Start and Update do nothing.
 */
using UnityEngine;

public class ch31wall : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}
}
