using UnityEngine;

/// <summary>
/// Each click swaps between the main camera and the object named "Camera".
/// </summary>
public class testing : MonoBehaviour {
	private Camera cam2;
	private Camera cam1;
	private bool tst;
	// Use this for initialization
	void Start () {
		cam2 = GameObject.Find("Camera").camera;
		// Kept in a field because Camera.main returns null once the main camera is disabled.
		cam1 = Camera.main;
		cam2.enabled = tst;
		Camera.main.enabled = !tst;
	}
	
	// Update is called once per frame
	void Update () {

	if(Input.GetMouseButtonDown(0))
	{
		cam2.enabled = !tst;
		cam1.enabled = tst;
			tst = !tst;
			}

	}
}
