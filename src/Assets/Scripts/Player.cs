using UnityEngine;

/// <summary>
/// Drives a sprite-sheet player: WASD movement, a mouse-aimed melee or bow attack chosen by
/// switchWeapon, cooldowns, and the elemental pickup effect.
/// </summary>
public class Player : MonoBehaviour {

	private CharacterController CC;

	//variables for switching and selecting skills
	public bool isFire;
	public bool isWater;
	public bool isEarth;


		//Variables controlling animation of character through sprite sheet
	private float animTimer;
	public Texture[] walkDownAnim;						//All the animations that the renderer
	public Texture[] walkUpAnim;						//will switch between.
	public Texture[] walkLeftAnim;						//There are 8 total - 4 for movement
	public Texture[] walkRightAnim;						//and 4 for basattack.
	public Texture[] meleeFront;
	public Texture[] meleeBack;
	public Texture[] meleeLeft;
	public Texture[] meleeRight;

	private Texture[] currentAnim;				//current animation

	private int animFrame;					//frame we are on in animation

	//Variables control movement and direction of sprite line
	private Vector3 skilldirection;						//direction we shoot skill in
	private Vector3 movedirection = Vector3.zero;						//Direction we move in
	private Vector3 meleeDirection;						//Direction we melee hit in

	private float h;
	private float w;

	private float melleeAtkTimer;			//Timer for the melee animation
	private float throwTimer;				//timer for leaving space between throws
	private float attackTimer;				//timer for leaving space between attacks
	public GameObject bullet;				//bullet player shoots
	public GameObject bloodEffect;			//effect when taking damage

	public float speed = 3.0f;				//speed

	public float attackDamage = 1.0f;		//how much damage melee does
	public float HP = 10.0f;				//player health

	private bool attacking;					//bool to say if we're swipingor bowing
	public bool canMove = true;				//bool to say if we can move or not
	public bool canThrow = true;			//bool to say if we can throw
	public bool canAttack = true;			//bool to say if we can melee
	private float melleeAtkDuration = 0.5f;	//duration of melee animation
	private bool isPaused;

	private Ray ray;							//ray cast from a point
	private RaycastHit hit;						//what the ray hits

	public GameObject fire;					//prefab for fire pickup effect
	public GameObject water;				//prefab for water pickup effect
	public GameObject earth;				//prefab for earth pickup effect

	private int element;					//which element player has

	public Texture[] rangeBack;				//animations for range attack
	public Texture[] rangeFront;
	public Texture[] rangeLeft;
	public Texture[] RangeRight;

	public bool switchWeapon = true;

	public AudioClip swordSlash;			//sword slashing sound
	public AudioClip arrowShot;				//sound for shooting arrow

	void Awake () {
		CC = GetComponent<CharacterController>();
		w = Screen.width;
		h = Screen.height;
		switchWeapon = true;
	}

	void Update () {
	
		// While paused, the cooldown, melee and animation timers all stop advancing, because they
		// only advance inside this block.
		if (!isPaused) {		//if we're not paused
			if (canMove) {		//if we can move
				Movements();	//then resume movement
			}
			Attacks();			//check for attacks
			if (attacking && switchWeapon) {		//if we are attacking and have switched to melee

				meleeDirection.Normalize();			//normalize direction

				// Each component of a normalized direction lies between -1 and 1. A diagonal such
				// as (0.707, 0, 0.707) has x inside ±0.75 and z > 0, so it plays the up animation;
				// left or right wins only when z is inside ±0.75.
				if (meleeDirection.z > 0 && meleeDirection.x > -0.75f && meleeDirection.x < 0.75f) {
					melleeAttack(meleeBack);		//if we are angled up, play animation facing up
				} else if (meleeDirection.z  < 0 && meleeDirection.x > -0.75f && meleeDirection.x < 0.75f) {
					melleeAttack(meleeFront);		//if we are angled down, play animation facing down
				} else if (meleeDirection.x < 0 && meleeDirection.z > -0.75f && meleeDirection.z < 0.75f) {
					melleeAttack(meleeLeft);		//if we are angled left; play animation facing left
				} else if (meleeDirection.x > 0 && meleeDirection.z > -0.75f  && meleeDirection.z < 0.75f) {
					melleeAttack(meleeRight);		//if we are angled right; play animation facing right
				}
			} else if (attacking && !switchWeapon) {//if we are attacking and have the bow out
				meleeDirection.Normalize();			//normalize direction

				if (meleeDirection.z > 0 && meleeDirection.x > -0.75f && meleeDirection.x < 0.75f) {
					melleeAttack(rangeBack);		//if we are angled up, play animation facing up
				} else if (meleeDirection.z  < 0 && meleeDirection.x > -0.75f && meleeDirection.x < 0.75f) {
					melleeAttack(rangeFront);		//if we are angled down, play animation facing down
				} else if (meleeDirection.x < 0 && meleeDirection.z > -0.75f && meleeDirection.z < 0.75f) {
					melleeAttack(rangeLeft);		//if we are angled left; play animation facing left
				} else if (meleeDirection.x > 0 && meleeDirection.z > -0.75f  && meleeDirection.z < 0.75f) {
					melleeAttack(RangeRight);		//if we are angled right; play animation facing right
				}
			}

			if (!canThrow) {						//If we cant throw
				throwTimer += Time.deltaTime;		//increment throw timer
				// The 0.5 s throw cooldown starts when the shot is queued, not when the arrow
				// spawns at the end of the attack animation.
				if (throwTimer >= 0.5f) {			//if we have waited long enough
					canThrow = true;				//we can throw again
					throwTimer = 0;					//reset throw timer
				}
			}

			if (!canAttack) {						//If we cant attack

				attackTimer += Time.deltaTime;		//increment attack timer
				if (attackTimer >= 0.5f) {			//if we have waited long enough
					canAttack = true;				//we can attack again
					attackTimer = 0;				//reset attack timer
				}
			}

			if (HP <= 0) {							//if we're out of HP
				Destroy (gameObject);				//destroy character
			}
		}
	}

	void Movements() {								//function for movement controls

		if (Input.GetKey(KeyCode.A)) {				//if the a button is pressed
			movedirection += Vector3.left * speed * Time.deltaTime;		//go left
		}
		if (Input.GetKey(KeyCode.D)) {				//if the d button is pressed
			movedirection += Vector3.right * speed * Time.deltaTime;	//go right
		}
		if (Input.GetKey(KeyCode.W)) {				//if the w button is pressed
			movedirection += Vector3.forward * speed * Time.deltaTime;	//go up
		}
		if (Input.GetKey(KeyCode.S)) {				//if the s button is pressed
			movedirection += Vector3.back * speed * Time.deltaTime;		//go down
		}

		if (movedirection != Vector3.zero) {							//if we're moving in any direction
			movedirection.Normalize();									//Normalize direction

			// Any diagonal takes the up or down walk animation. The left and right animations play
			// only when z is exactly zero.
			if (movedirection.x == 0 && movedirection.z > 0) {
				Animate (0.15f, walkUpAnim);							//play up anim
			} else if(movedirection.x == 0 && movedirection.z < 0) {
				Animate (0.15f, walkDownAnim);							//play down anim
			} else if(movedirection.x != 0 && movedirection.z < 0) {
				Animate (0.15f, walkDownAnim);							//play down anim
			} else if(movedirection.x != 0 && movedirection.z > 0) {
				Animate(0.15f,walkUpAnim);								//play up anim
			} else if(movedirection.x < 0 && movedirection.z == 0) {
				Animate (0.15f, walkLeftAnim);							//play left anim
			} else if(movedirection.x > 0 && movedirection.z == 0) {
				Animate (0.15f, walkRightAnim);							//play right anim
			}
			
			CC.Move(movedirection.normalized * speed * Time.deltaTime);	//move based on movedirection
			movedirection = Vector3.zero;								//reset movedirection incase we're not moving
		}

		// Pulls the controller down at a fixed 5 units/s whenever it is not grounded.
		if (!CC.isGrounded) {											//need this so that we don't accidentily teleport out of the terrain
			CC.Move(Vector3.down * Time.deltaTime * 5);
		}

	}

	void OnGUI(){}

	/// <summary>
	/// Aims at the enemy's centre when the cursor is over an enemy, otherwise at the hit point. The
	/// y is flattened to the player's height so the aim stays horizontal. If the ray hits nothing,
	/// the previous direction is kept.
	/// </summary>
	void Attacks() {													//called last to keep dir
		
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);		//create a ray from the point of the mouse
		if (Physics.Raycast(ray, out hit)) {							//if we hit something
			if (hit.collider.tag == "Enemy") {							//if what we hit was an enemy
				skilldirection = new Vector3(hit.collider.transform.position.x, transform.position.y, hit.collider.transform.position.z) - transform.position;
				//direction we shoot in = the enemy's position - our position
			} else {													//otherwise we hit the ground
				skilldirection = new Vector3(hit.point.x, transform.position.y, hit.point.z) - transform.position;
				//direction we shoot in = the point we hit - our position
			}
		}

		if (Input.GetMouseButton(0)) {										//if we press left button
			// switchWeapon true means melee and false means bow. Only one attack starts per click,
			// and only once its cooldown has cleared.
			if (!switchWeapon && canThrow) {								//if we 're not switched to melee, and we can throw
				canThrow = false;											//change bool to say we cant throw again
				meleeDirection = skilldirection;							//sent melee direction to shooting direction
				attacking = true;											//change bool to say we're attacking
			} else if (switchWeapon && canAttack) {							//if we have switched to melee, and we can attack
				canAttack = false;											//change to say we cant attack again
				attacking = true;											//change to say we are attacking
				meleeDirection = skilldirection;							//direction we melee is shooting direction
				audio.PlayOneShot(swordSlash);								//play melee sfx
			}
		}

		// GetKeyDown fires once per press, so holding Tab toggles the weapon only once.
		if(Input.GetKeyDown(KeyCode.Tab)){									//if we press the tab key
			switchWeapon = !switchWeapon;									//switch misc bool to change what we're using
		}

	}

	void melleeAttack(Texture[] toAnim) {									//function to do melee attack, taking in a possible animaiton set

		canMove = false;													//say we cant move

		// Spreads the frames over the attack duration. With 5 frames the delay is 0.5 / (5 - 1) =
		// 0.125 s per frame. The array needs at least two frames.
		Animate(melleeAtkDuration/(toAnim.Length-1), toAnim);				//animate the character

		melleeAtkTimer += Time.deltaTime;									//increment melee timer
		// The hit check, the bullet spawn and the stamina cost all happen once, when the 0.5 s
		// animation ends, not at the click.
		if (melleeAtkTimer > melleeAtkDuration) {							//if were done attacking
			attacking = false;												//say we arent attacking anymore
			canMove = true;													//say we can move again
			melleeAtkTimer = 0;												//reset melee attack timer
			if (switchWeapon) {												//if we are melee attacking
			// Melee reach is 1.7 units along the aim, measured from the player's pivot. Only the
			// first collider on that line is checked for the Enemy tag.
			if (Physics.Raycast(transform.position, meleeDirection.normalized, out hit, 1.7f)) {
																			//raycast from the position we're facing all the way to where the enemy is
				if (hit.collider.tag == "Enemy") {							//if what we hit was an enemy
					hit.collider.SendMessage("Damage",attackDamage,SendMessageOptions.DontRequireReceiver);
																			//Then tell that enemy that they got hit, and how much damage they took (which is the attack damage)
				}
			}
			}

			if (!switchWeapon) {											//if we are shooting

				// The bullet faces skilldirection. An element flag is set on it only when exactly
				// one of the three element bools is true.
				GameObject BasicBullet = Instantiate(bullet, transform.position, Quaternion.LookRotation(skilldirection)) as GameObject;
				if (!isEarth && isFire && !isWater) {						//if we're using fire
					BasicBullet.GetComponent<Bullet>().isFire = true;
				} else if (!isEarth && !isFire && isWater) {				//if we're using water
					BasicBullet.GetComponent<Bullet>().isWater = true;
				} else if (isEarth && !isFire && !isWater) {				//if we're using earth
					BasicBullet.GetComponent<Bullet>().isEarth = true;
				}

				audio.PlayOneShot(arrowShot);								//play shooting sfx
			}

			// Both melee and bow attacks cost the same 5 stamina.
			CharBehavior.stamina -= 5.0f;									//each attack costs 5 stamina

			// With a delay of 0, the frame advances during this same call.
			Animate(0, walkDownAnim);										//set character graphic back to default facing forward and standing still
		}

	}

	void Animate(float Delay, Texture[] ToAnim) {							//Function to control animations
		// Starting a new animation presets the timer to Delay, so a frame is drawn on this first
		// call. The index is advanced before drawing, so a fresh animation first shows index 1, or
		// index 0 for a single-frame array.
		if (currentAnim != ToAnim) {										//if we're not on the animation we want to play
			animTimer = Delay;												//set delay from scratch
			animFrame = 0;													//restart at 0 frame
		}

		currentAnim = ToAnim;												//new animation

		animTimer += Time.deltaTime;										//increment timer

		if (animTimer >= Delay) {											//if access time we want
			animTimer = 0;													//reset animation timer

			// After the last index, playback wraps back to frame 0.
			if (animFrame < ToAnim.Length - 1) {							//if we havent played all the frames in the anim
				animFrame++;												//move to next frame
			}
			else {
				animFrame = 0;												//otherwise if we've played all frames, set back to beginning
			}
			renderer.material.mainTexture = ToAnim [animFrame];				//set graphic
		}
	}

	public void Damage(float dmg) {											//function that runs when player is hit
		
		Debug.Log("Player Got Hit");										//just to see when player gots hit
		// The effect faces straight up and is removed 0.4 s later.
		GameObject BloodHit = Instantiate(bloodEffect, transform.position, Quaternion.LookRotation(Vector3.up)) as GameObject;
		//Instantiate a bloodhit effect on the player when taking damage

		CharBehavior.hp -= 5.0f;											//lose 5 hp when taking damage
		Destroy (BloodHit, 0.4f);											//remove the blood hit effect after 0.4 seconds
	}

	public void Pause() {													//function to pause the player
		isPaused = true;
	}

	public void Resume() {													//function to resume the player
		isPaused = false;
	}
		
	public void setIsFire() {												//function to give player fire element
		isFire = true;														//change double check bool for only having that element
		isWater = isEarth = false;
		// The player needs at least four children. Destroy is deferred to the end of the frame, so
		// the new effect is first appended after the old one. It moves into index 3 once the old
		// one is gone, as long as no other child follows it.
		Destroy(gameObject.transform.GetChild(3).gameObject);
		GameObject fireEffect = Instantiate(fire, transform.position, Quaternion.identity) as GameObject;
		fireEffect.transform.parent = gameObject.transform;
	}

	public void setIsWater() {												//function to give player water element
		isWater = true;														//change double check bool for only having that element
		isFire = isEarth = false;
		Destroy(gameObject.transform.GetChild(3).gameObject);
		GameObject waterEffect = Instantiate(water, transform.position, Quaternion.identity) as GameObject;
		waterEffect.transform.parent = gameObject.transform;
	}

	public void setIsEarth() {												//function to give player earth element
		isEarth = true;														//change double check bool for only having that element
		isFire = isWater = false;
		Destroy(gameObject.transform.GetChild(3).gameObject);
		GameObject earthEffect = Instantiate(earth, transform.position, Quaternion.identity) as GameObject;
		earthEffect.transform.parent = gameObject.transform;
	}

}
