/*
 * Breaks a target apart on an arrow hit and reports the hit for level progress, with no score
 * popup. A trigger entry by arr(Clone) replaces the arrow with an arrMe physics copy and plays a
 * hit sound. It then scatters whichever split children exist, spawns two effects and raises hit
 * counters in GameController and PlayerPrefs. Finally it asks the GameManager object to check
 * level completion. The target removes itself two seconds after the hit; camSlow is only switched
 * off in Start.
 */
using UnityEngine;
using System.Collections;

public class TargetAimScriptMe : MonoBehaviour {

	public GameObject split1;
	public GameObject split2;
	public GameObject split3;
	public GameObject split4;
	public GameObject split5;
	public GameObject split6;
	public GameObject split7;
	public GameObject split8;
	public GameObject split9;
	public GameObject split10;
	public GameObject split11;
	
	public Camera camSlow;
	

	private GameObject shootArrow;
	private GameObject gameM;
	private Vector3 arrowCamDist = new Vector3(0.1f, 0.25f, 6);
	private float distance;
	private GameObject innerobj;
	public float radius = 50.0F;
	public float power = 60.0F;
	private GameObject scoreobj;
	private TextMesh textDisplay;
	private bool iscoll;
	private float dist_from_center;
	private GameObject effect;
	private bool blastready;
	private int timer;
	private GameObject campointt;
	private SphereCollider spherCol;
	private soundcontroller sc;
	
	// Use this for initialization
	void Start ()
	{
		Time.timeScale =1;	
		camSlow.enabled=false;
		
		scoreobj = GameObject.Find ("ScoreClip");
		sc = GameObject.Find("soundclipps").GetComponent<soundcontroller>();
		// GameManager must exist when Start runs, because every hit sends it CheckLevelComplete.
		gameM = GameObject.Find ("GameManager");
	}
	
	
	private void onKinChilds()
	{
		
	}
	
	
	 void OnTriggerEnter (Collider coll) {
	
		if (coll.gameObject.name == "arr(Clone)") {
			// Queues this target's destruction 2 s ahead in scaled time, so the scattered pieces
			// stay visible briefly; the arrow itself goes at frame end.
			Destroy (gameObject, 2);
			Destroy(coll.gameObject);
		
			
			
			shootArrow = Instantiate(Resources.Load ("arrMe")) as GameObject;
			shootArrow.rigidbody.isKinematic = false;
			shootArrow.transform.position = coll.transform.position;
			shootArrow.transform.rotation = coll.transform.rotation;
			// PlayClipAtPoint spawns a temporary source at the MainCamera-tagged camera's
			// position, so the hit sounds the same wherever the target is.
			AudioSource.PlayClipAtPoint(Resources.Load ("HitApple") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
			
			
			
			Debug.Log ("MEeeeeeeeeeeeeeeeeeeeeee");
			
			for(int i=1; i<25; i++)
			{
			        // Missing split children are skipped, so a target may have any subset of
			        // pieces numbered 1 to 24.
			        if(transform.FindChild("split"+i)!=null)
					{
						transform.FindChild("split"+i).rigidbody.isKinematic = false;
		       			transform.FindChild("split"+i).rigidbody.AddExplosionForce(200, transform.position, 10, 2.0F);
					}
				
			}
			
			
			
			Instantiate(Resources.Load("AppleEffect"), coll.transform.position, coll.transform.rotation);
			Instantiate(Resources.Load("AppleEffectPr"), coll.transform.position, coll.transform.rotation);
			Debug.Log ("Apple Effect Executed");
			blastready = true;
			
			GameController.Arrows.Remove (coll.gameObject);
			Debug.Log ("SpherCollider");
			// PlayerPrefs.GetInt returns 0 for a key never set, so the first hit stores 1; the
			// count is kept between sessions.
			PlayerPrefs.SetInt("AppleHit",PlayerPrefs.GetInt("AppleHit")+1);
			Vector3 pointCenter = new Vector3(transform.position.x, transform.position.y, (transform.position.z - 1.5f));	
			coll.gameObject.transform.position = new Vector3(coll.gameObject.transform.position.x, coll.gameObject.transform.position.y, (transform.position.z - 1.5f));
			Vector3 center_towards_intersection = pointCenter - coll.gameObject.transform.position ;
		
		 	dist_from_center = center_towards_intersection.magnitude;
		
		if(GameController.currentLevel==2)
		{
		}
		else
		{
			Vector3 dir = transform.position - Camera.main.transform.position;
		
			dir.Normalize();
		}
		iscoll = true;
		GameController.num_targets++;
			GameController.coinsearned++;
			PlayerPrefs.SetInt("AppleShooted",PlayerPrefs.GetInt("AppleShooted")+1);
			// SendMessage runs CheckLevelComplete on GameManager's components after num_targets
			// has been raised, so the check counts this hit.
			gameM.SendMessage("CheckLevelComplete");
		
			
			
			
		}
		
	}
	private IEnumerator showcoin()
	{
		yield return new WaitForSeconds (0.1f);
			scoreobj.transform.position = transform.position - new Vector3(0,-30f,0);
		iTween.MoveTo(scoreobj,iTween.Hash("y",(scoreobj.transform.position.y+200),"time" ,1,"easeType","easeInQuint"));

	}

	string calculateScore(float gotscore)
	{
		gotscore = 1000 - gotscore*200;
		if(gotscore<0)
			gotscore=0;
		GameController.score += (int)gotscore;
		return (Mathf.Round(gotscore)).ToString();
	}
	
	// Update is called once per frame
	void Update () {
		// blastready clears once timer passes 20, counted per Update call.
		if(blastready)
		{
			
			timer++;
			
			if(timer >20)
			{
				blastready = false;
			}
		}
		
		if(GameController.shootArrow!=null && !iscoll && this.gameObject.name!="Goal_steady")
		{
			Vector3 dir = transform.position - GameController.shootArrow.transform.position;
			distance = dir.magnitude;
		 
			if(distance<15)
			{
					 
			}
		}
		 
		
		
		
	}
}
