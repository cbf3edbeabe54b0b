/*
 * Has the same forward movement, pause handling and five-second lifetime as Bullet, but reacts
 * only to Player-tagged triggers, sending a plain Damage message before destroying itself.
 */
using UnityEngine;

public class BulletEnemy : MonoBehaviour 
{
	public float speed = 5f;
	public int damage;
	
	private bool isPaused;
	
	
	void Awake()
	{
		Destroy (gameObject, 5f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!isPaused)
		{
			transform.position += transform.forward * speed * Time.deltaTime;
		}

	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == ("Player"))
		{
			col.SendMessage("Damage", damage, SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
	
	public void Pause()
	{
		isPaused = true;
	}
	
	public void Resume()
	{
		isPaused = false;
	}
}
