/*
 * Moves a player projectile forward at speed units per second unless paused. When it enters an
 * Enemy-tagged trigger, it sends a damage message chosen by its element flags and then destroys
 * itself.
 */
using UnityEngine;

public class Bullet : MonoBehaviour 
{
	public float speed = 5f;
	public int damage;

	public bool isFire;
	public bool isEarth;
	public bool isWater;

	private bool isPaused;


	void Awake()
	{
		// The bullet is destroyed five seconds after waking, whether it hits anything or not.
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
		if(col.gameObject.tag == ("Enemy"))
		{
			// If no flag is set, plain Damage is sent, and a single flag picks that element's
			// message. If two or more flags are set, nothing is sent, but the bullet is still
			// destroyed below.
			if(!isEarth && !isFire && !isWater)
			{
				col.SendMessage("Damage", damage, SendMessageOptions.DontRequireReceiver);
			}
			else if(!isEarth && isFire && !isWater)
			{
				col.SendMessage("FireDamage", damage, SendMessageOptions.DontRequireReceiver);
			}
			else if(!isEarth && !isFire && isWater)
			{
				col.SendMessage("WaterDamage", damage, SendMessageOptions.DontRequireReceiver);
			}
			else if(isEarth && !isFire && !isWater)
			{
				col.SendMessage("EarthDamage", damage, SendMessageOptions.DontRequireReceiver);
			}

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
