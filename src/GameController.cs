using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour {

	public static bool gamePaused;
	public static int totalArrows;
	public static List<GameObject> Arrows = new List<GameObject>();
	public static GameObject shootArrow;
	public static int currentLevel;
	public static int num_targets;
	public static int num_targets_score;
	public static int coinsearned;
	public static int score;
	public static int num_jars;
	public static GameController obj;
	Vector3 camOffset;

	void Awake(){
		obj = this;
	}

	// The camera's offset from the player when the scene starts, which resetCamera restores.
	void Start () {
		camOffset = Camera.main.transform.position - GameObject.Find("Player").transform.position;
	}

	/// <summary>
	/// Puts the main camera back behind the player after GameManager.CheckDistance steps the player back.
	/// </summary>
	public void resetCamera(){
		Camera.main.transform.position = GameObject.Find("Player").transform.position + camOffset;
	}
}
