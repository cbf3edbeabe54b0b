using UnityEngine;

public class CharBehavior : MonoBehaviour 
{
	public GameObject targetPlane;
	
	/// <summary>
	/// Static, so shared by every instance and read directly by myGUI.
	/// </summary>
	public static float hp;
	public static float stamina;
	public bool isCooldown = false;
	float timer;

	float HPt;
	
	// Use this for initialization
	void Start () 
	{
		hp = 100;
		stamina = 100;
		timer = 0;
		HPt = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{

		timer += Time.deltaTime;
		HPt = timer + Time.deltaTime;

		if (timer >= 1)
		{
			timer = 0;
			// Stamina falls 2 each second, so from 100 it reaches 0 after 50 seconds.
			stamina -= 2;
		}

		if (stamina <= 0 && HPt >=1)
		{
			hp -= 5;
		}
		
		if (hp <= 0)
		{
			// Dead at zero hp; reloads scene 0.
			Application.LoadLevel(0);
		}
	}

	void OnMouseDown()
	{
		Application.LoadLevel(0);//Load Menu scene.
	}
}
