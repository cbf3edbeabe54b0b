/*
 * Keeps the camera above and behind the followed object, easing toward an offset of (0, Distance,
 * -2) with a small dead zone, or snapping to it when locked. It is also the global pause switch:
 * Awake broadcasts Pause to every GameObject, holding Z repeats that and holding X broadcasts
 * Resume. setTarget, camLock and returnToPlayer change what is followed and how.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour
{
    GameObject player;
    bool isLocked;
    public float Distance = 5.5f;

    public float Speed = 2.1f;
    Vector3 Offset;
	Vector3 Dir;

	float h;
	float w;

	// Use this for initialization
	void Awake ()
	{

		player = GameObject.FindGameObjectWithTag ("Player");

		// Starting one unit above the follow height lets PlayerCamera bring the camera down at
		// Speed per second.
		Offset = new Vector3 (0, Distance+1, -2) + player.transform.position;
		transform.position = Offset;

        // Every object gets Pause, so the scene starts frozen until X is held.
        GameObject[] gameObjects = FindObjectsOfType<GameObject>();

        for (var i = 0; i < gameObjects.Length; i += 1)
        {
            gameObjects[i].SendMessage("Pause", SendMessageOptions.DontRequireReceiver);
        }
	}


	void PlayerCamera()
	{
		//POSITON
		Offset = new Vector3 (0,Distance,-2) + player.transform.position;

		//Z COORDS
		if (transform.position.z < Offset.z - .5f)
		{
			// Outside a 0.5 dead zone the camera moves at Speed per second; past 0.75 the extra
			// step raises this to 1.4 × Speed, e.g. 2.1 becomes 2.94 units per second.
			transform.position += Vector3.forward * Speed * Time.deltaTime;
			if(transform.position.z < Offset.z - .75f)
			{
				transform.position += Vector3.forward * Speed * Time.deltaTime *.4f;
			}
		}
		
		if (transform.position.z > Offset.z + .5f)
		{
			transform.position += Vector3.back * Speed * Time.deltaTime;
			if(transform.position.z > Offset.z + .75f)
			{
				transform.position +=  Vector3.back * Speed * Time.deltaTime *.4f;
			}
		}

		//X COORDS
		if (transform.position.x < Offset.x - .5f)
		{
			transform.position += Vector3.right * Speed * Time.deltaTime;
			if(transform.position.x < Offset.x - .75f)
			{
				transform.position += Vector3.right * Speed * Time.deltaTime*.4f;
			}
		}
		
		if (transform.position.x > Offset.x + .5f)
		{
			transform.position +=  Vector3.left * Speed * Time.deltaTime;
			if(transform.position.x > Offset.x + .75f)
			{
				transform.position +=  Vector3.left * Speed * Time.deltaTime *.4f;
			}
		}
		//Y COORDS
		if (transform.position.y > Offset.y)
		{
			// Height has no dead zone, so the camera steps toward Offset.y whenever it differs.
			transform.position += Vector3.down * Speed * Time.deltaTime;
		}
		
		if (transform.position.y < Offset.y)
		{
            transform.position += Vector3.up * Speed * Time.deltaTime;
		}

	}
	
	//sets it to late update
	void LateUpdate()
	{
		
       // The broadcast repeats every frame while the key is held.
       if(Input.GetKey(KeyCode.Z))
        {
            GameObject[] gameObjects = FindObjectsOfType<GameObject>();

            for (var i = 0; i < gameObjects.Length; i += 1)
            {
                gameObjects[i].SendMessage("Pause", SendMessageOptions.DontRequireReceiver);
            }

        }  
       if(Input.GetKey (KeyCode.X))
        {

            GameObject[] gameObjects = FindObjectsOfType<GameObject>();

            for (var i = 0; i < gameObjects.Length; i += 1)
            {
                gameObjects[i].SendMessage("Resume", SendMessageOptions.DontRequireReceiver);
            }
        }
        
      // The player is looked up again when the reference has become null.
      if (player == null)
        {
			player = GameObject.FindGameObjectWithTag ("Player");
		}
		//called because player may be destroyed
		if(isLocked == false)
		{
			PlayerCamera();
		}
		else
		{
			// Locked mode snaps straight to the offset with no easing.
			transform.position = player.transform.position + new Vector3(0, Distance, -2);
		}
				
			
	}

    public void setTarget(GameObject tmp)
    {
        player = tmp;
    }
    

    public void camLock(bool choice)
    {
        isLocked = choice;
    }
    public void returnToPlayer()
    {
        isLocked = false;
        // Following the tagged Player again replaces any object given to setTarget.
        player = GameObject.FindGameObjectWithTag("Player");
    }


}
