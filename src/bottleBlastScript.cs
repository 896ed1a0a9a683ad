/*
 * Handles arrow hits on breakable props named jar or fan. The prop is replaced by a
 * bottleBlast_brown effect that removes itself after 3 s, and both arrow and prop are destroyed. A
 * fixed 500 points go to GameController and are shown on the shared ScoreClip text floating
 * upward. Behaviour depends on the GameObject's name, so on an object with any other name
 * collisions are ignored.
 */
using UnityEngine;
using System.Collections;

public class bottleBlastScript : MonoBehaviour {

	private GameObject blast;
	private ParticleSystem pemit;
	private Vector3 arrowCamDist = new Vector3(-0.1f, -0.25f, 10);
	private GameObject scoreobj;
	private TextMesh textDisplay;
	private bool iscoll;
	private float distance;
	private soundcontroller sc;
	// Use this for initialization
	void Start () {
		
		scoreobj = GameObject.Find ("ScoreClip");
		Transform childText = scoreobj.transform.FindChild ("Score");
		textDisplay = childText.gameObject.GetComponent<TextMesh> ();
		sc = GameObject.Find("soundclipps").GetComponent<soundcontroller>();
				
	}

	void OnCollisionEnter(Collision coll)
		{
		if(this.gameObject.transform.name == "jar")
		{
			// A jar plays the hit sound on any collision, not only arrows; a fan plays it only for
			// arrows.
			sc.playArrowHitSound();
			if (coll.gameObject.name == "arr(Clone)") {
				
				GameObject blast = Instantiate(Resources.Load("bottleBlast_brown")) as GameObject;
				Destroy (blast, 3f);
				blast.transform.position = this.gameObject.transform.position;
				
				Destroy (coll.gameObject);
				GameController.Arrows.Remove (coll.gameObject);
				// Destroy is deferred to frame end, so this object's transform can still position
				// the score popup below.
				Destroy (this.gameObject);
				
				scoreobj.transform.position = transform.position;
				textDisplay.text = "500";
				GameController.score += 500;
				GameController.coinsearned++;
				iTween.MoveTo(scoreobj,iTween.Hash("y",(scoreobj.transform.position.y+200),"delay",1.5f,"easeType","easeInQuint"));
				GameController.num_jars ++;
				iscoll = true;
			}
		}
		
			if((this.gameObject.transform.name == "fan")&&(coll.gameObject.name == "arr(Clone)"))
			{
				sc.playArrowHitSound();
				GameObject blast = Instantiate(Resources.Load("bottleBlast_brown")) as GameObject;
				Destroy (blast, 3f);
				blast.transform.position = this.gameObject.transform.position;
				
				Destroy (coll.gameObject);
				GameController.Arrows.Remove (coll.gameObject);
				Destroy (this.gameObject);
		
				scoreobj.transform.position = transform.position;
				// The popup rises 200 units after 0.5 s here, against 1.5 s for a jar.
				iTween.MoveTo(scoreobj,iTween.Hash("y",(scoreobj.transform.position.y + 200),"delay",0.5f,"easeType","easeInQuint"));
			    textDisplay.text = "500";
				GameController.score += 500;
				GameController.coinsearned++;
				GameController.num_jars ++;
				iscoll = true;
				
				
			}
	}
	
	private IEnumerator DisplayCoin()
	{
		yield return new WaitForSeconds(2.0f);
		scoreobj.gameObject.SetActive(true);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
