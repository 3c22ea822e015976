using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Player ship: movement, damage with a startup invincibility window, and publishing its state into
/// GameVariables each frame.
/// </summary>
public class ShipControl : MonoBehaviour

{
    private Animator anim;
    public float movespeed;

    public float InvincibilityTime;// Blinky timer
    public SpriteRenderer PlayerSprite;// Blinker

    public float Health; // my health
// SFX and particle effects start
    public AudioSource ASDeath;
    public AudioClip Death;
    public AudioSource ASDamage;
    public AudioClip Damage;
    public Transform Particles;
//end     

    
    // Start is called before the first frame update
    void Start()
    {
        // Overwrites the inspector value, so every new ship gets 3 seconds of invincibility.
        InvincibilityTime = 3; // starting invincibility time
         anim = GetComponent<Animator>();   
    }
    // Update is called once per frame
    void Update()
    {
        // part of the game variable script so i can transform the score in to the game overlay
        //persistant data, applying health
        GameVariables.Health = Health;
        //applies the cur persons player position
        GameVariables.PlayersCurPos = transform;
        // this application is essential for the replacment of the players model with 2 different ships
        // While a purchase is pending it stays the ship being replaced.
        if(!GameVariables.isUpgradePending)
        {
            GameVariables.PlayerGO = gameObject;
        }
        // horizontal and verticle movement 
        
        if(Input.GetAxisRaw("Horizontal") > 0.5f || Input.GetAxisRaw("Horizontal") < -0.5f)
        {
            // Only inputs beyond half deflection move the ship, acting as a dead zone.
            transform.Translate(new Vector3(Input.GetAxisRaw("Horizontal") * movespeed * Time.deltaTime, 0 ,0)); 

        }
        if(Input.GetAxisRaw("Vertical") > 0.5f || Input.GetAxisRaw("Vertical") < -0.5f)
        {
            transform.Translate(new Vector3(0, Input.GetAxisRaw("Vertical") * movespeed * Time.deltaTime, 0)); 

        }

        // The timer keeps falling below zero forever; any value at or below 0 means the ship can
        // be hit.
        InvincibilityTime -= Time.deltaTime;// blinkty time is always removing so it displays ability to hit you

        // Reaching below 1 costs a life and flags the ship dead so ShipRevival spawns a
        // replacement.
        if(Health < 1)//health loss dmg
        {
             // life count down on death, bool check if player is copy of original
            GameVariables.Lives --;
            GameVariables.isPlayerAlive = false;
            Instantiate(Particles.gameObject, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        // With no lives left the ship is removed, and ShipRevival will not respawn one.
        if(GameVariables.Lives <= 0)// checking for lives
        {
            // if lives are 0 your dead
            Destroy(gameObject);
        }
        // A purchase replaces the ship without touching Lives or isPlayerAlive.
        if(GameVariables.isUpgradePending && GameVariables.PlayerGO == gameObject)// is used to selfdestruc
        {
            // variables can only be alive when and helped by start area so when opticon is picked is deleted
            GameVariables.isUpgradePending = false;
            Destroy(gameObject);
        }
        // animation help
        anim.SetFloat("RespawnTime",InvincibilityTime);

    }
    
     /// <summary>
     /// Physical contact with an enemy costs exactly one health.
     /// </summary>
     private void OnCollisionEnter2D(Collision2D other)
    {
        // tag comparision for collison hit
        
        if(other.gameObject.tag == "Enemy" && InvincibilityTime <= 0)
        {
            // SFX again
            ASDamage.PlayOneShot(Damage);
                Health --; // a collision always removes one point of health
        }
       

        // applies the damage and same with the trigger one below is for alternative hiting sources

    }
   
    private void OnTriggerEnter2D(Collider2D other)
    {
        // same thing as the on coliion damage just less desctructive
        if(other.gameObject.tag == "Enemy" && InvincibilityTime <= 0)
        {
            ASDeath.PlayOneShot(Death);
                // Trigger hits from enemy-tagged objects use their BulletBehavior damage; an enemy
                // without that component throws here.
                Health -= other.gameObject.GetComponent<BulletBehavior>().BulletDamage;
        }

    }
}
