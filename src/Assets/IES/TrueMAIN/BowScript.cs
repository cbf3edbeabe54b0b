using UnityEngine;

public class BowScript : MonoBehaviour
{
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

		
	}
	
	/// <summary>
	/// Sends resourceName to resourceObj, such as ResourceScript's subWoodBow.
	/// </summary>
	void OnMouseDown()
	{
		resourceObj.SendMessage(resourceName, SendMessageOptions.DontRequireReceiver);
	}
}
