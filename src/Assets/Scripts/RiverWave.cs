/*
 * Eases the object's height back and forth between about 38.96 and 36.5, switching the target once
 * it passes 38.9 or falls to 37.
 */
using UnityEngine;

public class RiverWave : MonoBehaviour {

	private float yPos;
	private float RiverY = 38.96383f;
	private float RiverToY = 38.96383f;
	private float RiverSpeed = 5f;
	private float RiverTime = 5.15f;


	// Use this for initialization
	void Start () {
	
		yPos = transform.position.y;

	}
	
	// Update is called once per frame
	void Update () {
	
			// RiverSpeed is SmoothDamp's current velocity and is rewritten on every call, so its 5
			// is only the starting speed.
			RiverY = Mathf.SmoothDamp (RiverY, RiverToY, ref RiverSpeed, RiverTime);

		if (RiverY >= 38.9) 
		{
			RiverToY = 36.5f;
		}
		else if (RiverY <= 37f)
		{
			RiverToY = 38.96383f;
		}

		yPos = RiverY;
		transform.position = new Vector3 (transform.position.x, yPos, transform.position.z);

		Debug.Log (RiverToY);
	}
}
