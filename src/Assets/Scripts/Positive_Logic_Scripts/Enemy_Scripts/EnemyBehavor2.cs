/*
 * Drives a ranged enemy that turns its sprite toward the player and fires a bullet prefab whenever
 * the player is within attackRange and the cooldown allows. Each unpaused frame Animations faces
 * the sprite toward the player, Mechanics ticks the cooldown and removes the enemy at zero HP, and
 * Update plays the directional attack frames before spawning the bullet at the end of
 * attackDuration. Damage and the element handlers lower HP with the same multipliers as the melee
 * enemy, and a health bar is drawn on every GUI pass.
 */
using UnityEngine;

public class EnemyBehavor2 : MonoBehaviour
{
    //basic navmesh booleans and objects
    NavMeshAgent NM;
    GameObject target;
    GameObject Char;
    public GameObject bloodEffect;

    public GameObject bullet;

    //set by enemy
    public float maxHP = 3;
    public float attackDamage = 1;
    public float randomRadius = 20;
    public float moveDelay = 1;
    public float attackRange = 2f;
    //BOOLS
    bool canAttack = true;
    //timers
    float animTimer;
    float idleTimer;
    float stunTimer;
    float attackTimer;
    float attackCooldownTimer;

    public float attackedStunDuration = .2f;
    public float attackSpeed = 2.5f;
    public float attackDuration = .75f;
    bool chase;
    bool stunned;
    bool reachDest;
    bool isPaused;
    bool attacking;
    bool inRange;


    //mob
    //mob type
    public bool isFire;
    public bool isWater;
    public bool isEarth;
    public bool isIdle;

    //ENEMY ANIMATIONS ARRAYS
    public Texture[] frontWalkAnim;
    public Texture[] leftWalk;
    public Texture[] rightWalk;
    public Texture[] backWalk;

    public Texture[] attackFront;
    public Texture[] attackBack;
    public Texture[] attackLeft;
    public Texture[] attackRight;

    public Texture[] HUD;

    //animation variables
    public float HP = 3;
    public float walkAnimationSpeed = .25f;
    Vector3 targetPos;
    Vector3 movedirection;
    Vector3 attackDirection;
    int animFrame;


    Vector2 belowEnemy;
    float h;
    float w;

    RaycastHit hit;

    void Awake()
    {
        //VARIABLE shortcuts
        target = GameObject.FindGameObjectWithTag("Player");
        // Child 0 holds the sprite whose rotation Update pins and whose texture Animate swaps.
        Char = gameObject.transform.GetChild(0).gameObject;
        NM = gameObject.GetComponent<NavMeshAgent>();


        h = Screen.height;
        w = Screen.width;

        HP = maxHP;
    }


    void Update()
    {
        //makes it not rotate
        Char.transform.rotation = Quaternion.LookRotation(Vector3.down);

        if (!isPaused)
        {

            // Animations and the attack block use attackDirection from the end of the previous
            // frame; on the first frame it is zero and matches no direction.
            Animations();
            Mechanics();
            //mele
            if (attacking && canAttack)
            {
                // The attack plays only while both flags hold; Attack clears canAttack, which
                // stops the animation until the cooldown ends.
                attackDirection.Normalize();
                if (attackDirection.z > 0 && attackDirection.x > -0.75f && attackDirection.x < 0.75f)
                {
                    melleeAttack(attackBack);
                }
                else if (attackDirection.z < 0 && attackDirection.x > -0.75f && attackDirection.x < 0.75f)
                {
                    melleeAttack(attackFront);

                }
                else if (attackDirection.x < 0 && attackDirection.z > -0.75f && attackDirection.z < 0.75f)
                {
                    melleeAttack(attackLeft);

                }
                else if (attackDirection.x > 0 && attackDirection.z > -0.75f && attackDirection.z < 0.75f)
                {
                    melleeAttack(attackRight);
                }



            }
            // The sprite direction lags the player by one frame, but the bullet aims at the
            // player's current position in Attack.
            attackDirection = target.transform.position - transform.position;
            attackDirection.Normalize();
            //checks range
            if (Vector3.Distance(transform.position, target.transform.position) <= attackRange)
            {
                inRange = true;
            }
            else
            {
                inRange = false;
            }
            // Leaving range after this does not cancel a started attack, so the shot still fires
            // at the end of attackDuration.
            if (inRange && canAttack)
            {
                attacking = true;
            }
        }

    }

    void Attack()
    {
        //instatiate bullet here
        Object.Instantiate(bullet, transform.position, Quaternion.LookRotation(target.transform.position - transform.position));
        // The cooldown starts only after the shot, so a player staying in range is fired at about
        // every attackSpeed + attackDuration, e.g. 2.5 + 0.75 = 3.25 s.
        canAttack = false;
    }

    void melleeAttack(Texture[] toAnim)
    {
        // With the default 0.75 s duration and a 4-frame array each frame lasts 0.25 s.
        Animate(attackDuration / (toAnim.Length - 1), toAnim);
        attackTimer += Time.deltaTime;
        if (attackTimer >= attackDuration)
        {
            attacking = false;
            attackTimer = 0;
            Attack();
            // A zero delay advances one frame at once, and that frame comes from frontWalkAnim
            // rather than the attack array.
            Animate(0, frontWalkAnim);

        }
    }

    void Animations()
    {
        if (attacking) // the attack animates itself
        {
            return;
        }
        // Direction comes from the aim at the player rather than velocity, so the sprite faces the
        // player even when standing still.
        if (attackDirection.z < 0 && attackDirection.x > -0.75f && attackDirection.x < 0.75f)
        {
            Animate(walkAnimationSpeed, frontWalkAnim);
        }
        else if (attackDirection.z > 0 && attackDirection.x > -0.75f && attackDirection.x < 0.75f)
        {
            Animate(walkAnimationSpeed, backWalk);
        }
        else if (attackDirection.x < 0 && attackDirection.z > -0.75f && attackDirection.z < 0.75f)
        {
            Animate(walkAnimationSpeed, leftWalk);
        }
        else if (attackDirection.x > 0 && attackDirection.z > -0.75f && attackDirection.z < 0.75f)
        {
            Animate(walkAnimationSpeed, rightWalk);
        }
    }

    void OnGUI()
    {

        belowEnemy = Camera.main.WorldToScreenPoint(transform.position);
        // Drawn on every pass, w/30 pixels wide at full HP and scaled by HP / maxHP, 45 px below
        // the enemy in GUI coordinates.
        GUI.DrawTexture(new Rect(belowEnemy.x - w / 30 / 2, h - belowEnemy.y + 45f, HP * (w / 30 / maxHP), 5), HUD[0]);
    }

    void Animate(float Delay, Texture[] ToAnim) // animation function
    {
        // Timer and frame index are shared by every array; the else branch resets an index past
        // the end of a shorter array to 0 before indexing.
        animTimer += Time.deltaTime;
        if (animTimer >= Delay)
        {
            animTimer = 0;
            if (animFrame < ToAnim.Length - 1)
            {
                animFrame++;
            }
            else
            {
                animFrame = 0;
            }

            Char.renderer.material.mainTexture = ToAnim[animFrame];
        }
    }

    void Mechanics()
    {
        if (!canAttack)
        {
            attackCooldownTimer += Time.deltaTime;
            if (attackCooldownTimer >= attackSpeed)
            {
                canAttack = true;
                attackCooldownTimer = 0;
            }
        }

        // Removal waits for the next Mechanics pass after HP reaches 0 or below.
        if (HP <= 0)
        {
            Destroy(gameObject);
        }


    }





    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player" && !attacking && canAttack)
        {

        }
    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player" && !attacking && canAttack)
        {
        }


    }

    void OnTriggerExit(Collider col)
    {


    }

    void Damage(float damage) //just normal damage
    {

        stunned = true;



        HP -= damage;

        // The blood effect instance removes itself after 0.4 seconds.
        GameObject blood = (GameObject)Instantiate(bloodEffect, transform.position, Quaternion.LookRotation(Vector3.up));
        Destroy(blood, .4f);

        Debug.Log("Enemy Damaged");

    }

    /// <summary>
    /// With damage 3 a water enemy loses 2, fire 3 and earth 4.5; several set flags each subtract,
    /// and with none set HP is unchanged.
    /// </summary>
    void FireDamage(float damage)//damage for fire weakness
    {
        stunned = true;

        //damage based on element
        if (isWater)
        {
            HP -= damage / 1.5f;
        }
        if (isFire)
        {
            HP -= damage;
        }
        if (isEarth)
        {
            HP -= damage * 1.5f;
        }


        GameObject blood = (GameObject)Instantiate(bloodEffect, transform.position, Quaternion.LookRotation(Vector3.up));
        Destroy(blood, .4f);

        Debug.Log("Enemy Fire Damaged");
    }

    /// <summary>
    /// Multipliers here are water 1, fire 1/1.5 and earth 1.5.
    /// </summary>
    void WaterDamage(float damage) //used for water weakness
    {

        stunned = true;
        if (isWater)
        {
            HP -= damage;
        }
        if (isFire)
        {
            HP -= damage / 1.5f;
        }
        if (isEarth)
        {
            HP -= damage * 1.5f;
        }


        GameObject blood = (GameObject)Instantiate(bloodEffect, transform.position, Quaternion.LookRotation(Vector3.up));
        Destroy(blood, .4f);

        Debug.Log("Enemy Water Damaged");
    }

    /// <summary>
    /// Multipliers here are water 1.5, fire 1/1.5 and earth 1.
    /// </summary>
    void EarthDamage(float damage) //used for earth weakness
    {

        stunned = true;
        if (isWater)
        {
            HP -= damage * 1.5f;
        }
        if (isFire)
        {
            HP -= damage / 1.5f;
        }
        if (isEarth)
        {
            HP -= damage;
        }

        GameObject blood = (GameObject)Instantiate(bloodEffect, transform.position, Quaternion.LookRotation(Vector3.up));
        Destroy(blood, .4f);

        Debug.Log("Enemy Earth Damaged");
    }
    public void Resume() //called by main camera to enter attack mode
    {
        // Only the per-frame logic is frozen here; the agent's position updates are left
        // untouched.
        isPaused = false;
    }

    public void Pause() // called by main camera to stop attack mode
    {
        isPaused = true;
    }




}
