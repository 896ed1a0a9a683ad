/*
 * Turns an arrow hit on a splittable target into a slow-motion break-apart with a score popup. A
 * trigger entry or a physical collision by an object named arr(Clone) starts the same sequence.
 * That sequence frees the split child pieces, switches to the camSlow camera and starts
 * ResetTimeScale, which later restores time and destroys the target. It also scores the hit by how
 * far it landed from the target's centre. The score goes into the shared ScoreClip text found in
 * Start, is added to GameController totals and floats upward with iTween, so Start must run before
 * any hit.
 */
using UnityEngine;
using System.Collections;

public class TargetAimScript : MonoBehaviour {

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
		// Time.timeScale is global and survives scene loads, so it is forced back to normal here;
		// camSlow stays off until a hit enables it.
		Time.timeScale =1;	
		camSlow.enabled=false;
		
		scoreobj = GameObject.Find ("ScoreClip");
		// The score text must be a child named Score under ScoreClip; without it the next line
		// throws and the target never gets its text reference.
		Transform childText = scoreobj.transform.FindChild ("Score");
		textDisplay = childText.gameObject.GetComponent<TextMesh> ();
		sc = GameObject.Find("soundclipps").GetComponent<soundcontroller>();
	}
	
	/// <summary>
	/// Runs the post-hit timeline. After 0.2 s the arrow gets a world-z push of 200 and an effect
	/// spawns at the target. After 0.8 s more, time scale returns to 1. After 1.8 s more, the slow
	/// camera drops to depth -2 and switches off. After 2 s more, target and arrow are destroyed,
	/// 4.8 s in all. WaitForSeconds follows Time.timeScale, so these delays stretch while time is
	/// slowed.
	/// </summary>
	private IEnumerator ResetTimeScale() {
		
		yield return new WaitForSeconds(0.2f);
		
		shootArrow.rigidbody.AddForce(0,0,200);
		
		Instantiate(Resources.Load ("AppleEffect"), transform.position, transform.rotation);
		
		yield return new WaitForSeconds(0.8f);
		Time.timeScale = 1;
		
		yield return new WaitForSeconds(1.8f);
		camSlow.depth=-2;
		camSlow.enabled=false;
		
		yield return new WaitForSeconds(2f);
		Destroy (gameObject);
		Destroy (shootArrow);
	}
	
	private void onKinChilds()
	{
		
	}
	
	
	 /// <summary>
	 /// Trigger path: the incoming arrow is swapped for a fresh non-kinematic arrMe copy at the
	 /// same position and rotation, so physics moves it after the hit.
	 /// </summary>
	 void OnTriggerEnter (Collider coll) {
	
		if (coll.gameObject.name == "arr(Clone)") {
		
			// Destroy takes effect at the end of the frame, so coll's transform can still be read
			// below for the replacement pose, the effect position and the score distance.
			Destroy(coll.gameObject);
		
			shootArrow = Instantiate(Resources.Load ("arrMe")) as GameObject;
			shootArrow.rigidbody.isKinematic = false;
			shootArrow.transform.position = coll.transform.position;
			shootArrow.transform.rotation = coll.transform.rotation;
			
			
			
			
			
			Debug.Log ("MEeeeeeeeeeeeeeeeeeeeeee");
			camSlow.enabled = true;
			camSlow.depth =1;
			StartCoroutine("ResetTimeScale");
			
			// Each child split1 to split24 is looked up by name, made non-kinematic and given an
			// explosion force of 200 from the target centre, with radius 10 and upward modifier 2,
			// so the pieces fly apart.
			for(int i=1; i<25; i++)
			{
			    
				transform.FindChild("split"+i).rigidbody.isKinematic = false;
			    transform.FindChild("split"+i).rigidbody.AddExplosionForce(200, transform.position, 10, 2.0F);
				
			}
			
			
			
			Instantiate(Resources.Load("AppleEffect"), coll.transform.position, coll.transform.rotation);
			Debug.Log ("Apple Effect Executed");
			blastready = true;
			
			GameController.Arrows.Remove (coll.gameObject);
			Debug.Log ("SpherCollider");
			// The centre point and the arrow are both placed at target z minus 1.5, so the
			// distance below measures only the offset across the target face in x and y.
			Vector3 pointCenter = new Vector3(transform.position.x, transform.position.y, (transform.position.z - 1.5f));	
			coll.gameObject.transform.position = new Vector3(coll.gameObject.transform.position.x, coll.gameObject.transform.position.y, (transform.position.z - 1.5f));
			Vector3 center_towards_intersection = pointCenter - coll.gameObject.transform.position ;
		
		 	dist_from_center = center_towards_intersection.magnitude;
			
			// calculateScore also adds the points to GameController.score, so this line both shows
			// and banks the score.
			textDisplay.text = calculateScore(dist_from_center);
		
		// On level 2 the popup starts 30 units above the target via showcoin; on other levels it
		// starts at the target and rises 200 units after a 1 s delay.
		if(GameController.currentLevel==2)
		{
			StartCoroutine("showcoin");
		}
		else
		{
			Vector3 dir = transform.position - Camera.main.transform.position;
		
			dir.Normalize();
		
			scoreobj.transform.position = transform.position;
			iTween.MoveTo(scoreobj,iTween.Hash("y",(scoreobj.transform.position.y+200),"delay",1.0f,"easeType","easeInQuint"));
		}
		iscoll = true;
		GameController.num_targets++;
		// The text is parsed back as an integer, which works because calculateScore returns a
		// rounded whole number.
		GameController.num_targets_score+= int.Parse(textDisplay.text);
			GameController.coinsearned++;
		}
		
	}
	
	/// <summary>
	/// Collision path for a non-trigger collider: the arrow itself is kept and parented to the
	/// target so it moves with it, and the pieces are only released to gravity, with no explosion
	/// force.
	/// </summary>
	void OnCollisionEnter(Collision coll)
	{
		if(coll.gameObject.name == "arr(Clone)")
		{
			shootArrow = coll.gameObject;
			camSlow.enabled = true;
			camSlow.depth = 1;
			StartCoroutine("ResetTimeScale");
			
			for(int i=1; i<25; i++)
			{			
				transform.FindChild("split"+i).rigidbody.isKinematic = false;
			}
			
			blastready = true;
			
			GameController.Arrows.Remove (coll.gameObject);
			coll.gameObject.transform.parent = transform;
			Debug.Log ("SpherCollider");
			Vector3 pointCenter = new Vector3(transform.position.x, transform.position.y, (transform.position.z - 1.5f));	
			coll.gameObject.transform.position = new Vector3(coll.gameObject.transform.position.x, coll.gameObject.transform.position.y, (transform.position.z - 1.5f));
			Vector3 center_towards_intersection = pointCenter - coll.gameObject.transform.position ;
		
		 	dist_from_center = center_towards_intersection.magnitude;
			
			textDisplay.text = calculateScore(dist_from_center);
		if(GameController.currentLevel==2)
		{
			StartCoroutine("showcoin");
		}
		else
		{
			Vector3 dir = transform.position - Camera.main.transform.position;
		
			dir.Normalize();
		
			scoreobj.transform.position = transform.position;
			iTween.MoveTo(scoreobj,iTween.Hash("y",(scoreobj.transform.position.y+200),"delay",1.0f,"easeType","easeInQuint"));
		}
		iscoll = true;
		GameController.num_targets++;
		GameController.num_targets_score+= int.Parse(textDisplay.text);
			GameController.coinsearned++;
		
		}
	}
	/// <summary>
	/// Waits 0.1 s, places the score object 30 units above the target (subtracting -30 adds to y),
	/// then tweens it up 200 more over 1 s.
	/// </summary>
	private IEnumerator showcoin()
	{
		yield return new WaitForSeconds (0.1f);
			scoreobj.transform.position = transform.position - new Vector3(0,-30f,0);
		iTween.MoveTo(scoreobj,iTween.Hash("y",(scoreobj.transform.position.y+200),"time" ,1,"easeType","easeInQuint"));

	}

	/// <summary>
	/// Maps distance d to 1000 - 200d, clamped at 0. The truncated value is added to
	/// GameController.score and the rounded value is returned as text. For example, d = 0.4 gives
	/// 920, and d = 6 gives -200, which is clamped to 0.
	/// </summary>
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
		// blastready stays true until timer passes 20, counted in Update calls rather than
		// seconds.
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
