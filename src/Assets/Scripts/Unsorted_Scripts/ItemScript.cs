using UnityEngine;

public class ItemScript : MonoBehaviour
{

	// Use this for initialization
	public int itemType;
    
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


	/// <summary>
	/// Adds to the Inventory on the MainCamera-tagged object, then removes this item.
	/// </summary>
	void OnMouseDown()
    {
		//finds the inventory to add to and destroys itself	
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Inventory>().gotItem(itemType);
        Destroy(gameObject);
		
    }

}
