using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandleEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The particle effect starts disabled and is switched on after 0.2 seconds, so it does not
		// fire on the first frame.
		GetComponent<NcParticleSystem> ().enabled = false;
		StartCoroutine("EnableEffect");
	}
	
	IEnumerator  EnableEffect() {

		yield return new WaitForSeconds(0.2f);
		GetComponent<NcParticleSystem> ().enabled = true;
	}

	// Update is called once per frame
	void Update () {
		
	}
}
