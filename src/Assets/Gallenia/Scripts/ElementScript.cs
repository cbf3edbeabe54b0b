/*
 * Clickable element pickup. A mouse press calls the Player-tagged object's setter for each flag
 * set here, in the order fire, water, earth, and then destroys the pickup.
 */
using UnityEngine;

public class ElementScript : MonoBehaviour {

	public bool isFire = false;
	public bool isEarth = false;
	public bool isWater = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown()
	{
		if(isFire == true){
			GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().setIsFire();
		}
		if(isWater == true){
			GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().setIsWater();
		}
		if(isEarth == true){
			GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().setIsEarth();
		}
		Destroy(this.gameObject);
	}
}
