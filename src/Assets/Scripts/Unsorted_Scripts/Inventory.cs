using UnityEngine;

/// <summary>
/// Draws a row of item slots at the bottom of the screen and counts items collected through
/// gotItem.
/// </summary>
public class Inventory : MonoBehaviour {
	//items to show and to count
	public Texture[] inventoryItems;
	public Texture frame;
	/// <summary>
	/// Six counters; OnGUI indexes this by inventoryItems, so that array can hold at most six
	/// entries.
	/// </summary>
	int[] itemsCount = new int[6];
	//basic
	float h;
	float w;
	Rect rect;
	Vector3 mousePos;

	void Awake () {
		h = Screen.height;
		w = Screen.width;
	}

	void Update ()
	{
		//mouse coords
		mousePos.Set (Input.mousePosition.x, h - Input.mousePosition.y, 0);
	}

	void OnGUI()
	{
		//does the loop of items...e
		for (int e = 0; e <= inventoryItems.Length - 1; e++) {
			//creates the scaling frame
			rect.Set (w / 2  + w / 15 * e,h - h / 10, h / 12, h / 12);
			GUI.DrawTexture (rect, frame);

			//if the mosue is hovering over it, expand item image
			if (rect.Contains (mousePos))
			{
				rect.Set (w / 2  + w / 15 * e,h - h / 10, h / 12, h / 12);
				//drinking potion
				if(Input.GetMouseButtonDown(1))
				{
					if(e == 0)
					{
					}
					else if(e == 1)
					{
					}
					else if(e == 2)
					{
					}
					else if(e == 3)
					{
					}
					else if(e == 4)
					{
					}
				}
			}
			else // default size if not hover over
			{
				rect.Set (w / 2  + w / 15 * e,h - h / 10, h / 15, h / 15);
			}
			//drawing the texture and count
			GUI.DrawTexture (rect, inventoryItems[e]);
			GUI.Label (rect, itemsCount[e].ToString());

			//if hovering over name
			if(rect.Contains (mousePos))
			{

			}
		}
	}

	//called by item script to add to count
	public void gotItem(int item)
	{
		// item must be 0 to 5.
		itemsCount [item]++;
	}
}
