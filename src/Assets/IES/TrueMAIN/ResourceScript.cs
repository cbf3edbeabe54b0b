using UnityEngine;

public class ResourceScript : MonoBehaviour {

	public GameObject bowHere;
	public GameObject spawnOrigin;

	/// <summary>
	/// Counts may increase while at or below this, so with 9 each stops at 10.
	/// </summary>
	int res_Limit = 9;

	public GUIText disp_Amt;
	int amtWood = 0, amtStone = 0, amtFrog = 0, amtSnake = 0, amtCrab = 0;
	public bool addAble = false;

	/// <summary>
	/// Pending-add flags set by the message methods and consumed in Update, so repeated adds in one
	/// frame count once.
	/// </summary>
	bool  A_Wood = false, A_Stone = false, A_Frog = false, A_Snake = false, A_Crab = false;// initializes to false




	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (A_Wood == true && amtWood <= res_Limit) 
		{// checks if adding wood is true
			amtWood += 1;// adds one to amount of wood
			A_Wood = false;// changes adding wood back to false
			// disp_Amt always shows whichever count changed last, not a per-resource total.
			disp_Amt.text = amtWood + " ";//shows the amount of wood

		
		}

		if (A_Stone == true && amtStone <= res_Limit) 
		{// checks if adding stone is true
			amtStone += 1;// adds one to amount of stone
			A_Stone = false;// changes adding stone back to false
			disp_Amt.text = amtStone + " ";//shows the amount of stone
			
			}

		if (A_Frog == true && amtFrog <= res_Limit) 
		{// checks if adding frog is true
			amtFrog += 1;// adds one to amount of frog
			A_Frog = false;// changes adding frog back to false
			disp_Amt.text = amtFrog + " ";//shows the amount of frog
			
			}

		if (A_Snake == true && amtSnake <= res_Limit) 
		{// checks if adding snake is true
			amtSnake += 1;// adds one to amount of snake
			A_Snake = false;// changes adding snake back to false
			disp_Amt.text = amtSnake + " ";//shows the amount of snake
			
			}

		if (A_Crab == true && amtCrab <= res_Limit) 
		{// checks if adding crab is true
			amtCrab += 1;// adds one to amount of crab
			A_Crab = false;// changes adding crab back to false
			disp_Amt.text = amtCrab + " ";//shows the amount of crab
			
			}

		if (amtWood <= 0) 
			{
				amtWood = 0;// keeps the amount of wood from staying below zero
			}
	}




//FROM HERE ON OUT IT IS A SENDMESSAGE
//IT IS JUST SAYING THAT IF SENDMESSAGE IS ACTIVATED THEN DO THESE THINGS. 
	void addWood()
		{
		A_Wood = true;//changes is adding wood into true
		}
	void addStone()
		{
			A_Stone = true;//changes is adding stone into true
		}
	void addFrog()
		{
			A_Frog = true;//changes is adding frog into true
		}
	void addSnake()
		{
			A_Snake = true;//changes is adding snake into true
		}
	void addCrab()
		{
			A_Crab = true;//changes is adding crab into true
		}

	void subWoodBow()
		{
			// checks if int amount wood is >= 10
		if (amtWood >= 10) 
			{

				amtWood -= 11;//TAKES AWAY 11 FROM WOOD
			
				//GENERATES HERE. 
				//ITS PLACEMENT IS BASED ON THE LOCATION OF AN EMPTY CALLED SPAWN ORIGIN
				Instantiate(bowHere, spawnOrigin.transform.position, transform.rotation);
			}
		}

}
