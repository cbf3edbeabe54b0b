using UnityEngine;

public class MinimapCamera : MonoBehaviour 
{
	
	public GameObject targetObject;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Follows the target on x and z at a fixed height of 30.
		transform.position = new Vector3(targetObject.transform.position.x, 30f, targetObject.transform.position.z);
	}
}
