using UnityEngine;

public class AddResourceScript : MonoBehaviour {

	/// <summary>
	/// Receives resourceName as a message, such as ResourceScript's addWood.
	/// </summary>
	public GameObject resourceObj;
	public string resourceName;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnMouseUp()
	{
		renderer.material.color = Color.white;

		
	}

	void OnMouseDown()
	{
		// Darkened while held and restored to white on release.
		renderer.material.color = Color.black;
		resourceObj.SendMessage(resourceName, SendMessageOptions.DontRequireReceiver);
	}


}
