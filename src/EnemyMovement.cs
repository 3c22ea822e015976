using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
    public GameObject Player;
    public int Health;
    public int points;
    public float moveSpeed; //speed of enemy
    public AudioSource ASDeath;
    public AudioClip Death;
    public AudioSource ASDamage;
    public AudioClip Damage;
    public Transform Particles;

    private bool isMovingDown; 
//this bool toggles the up and down direction each time the timer runs out
    private float timer; 
// the timer counts down the time until the direction flips

    // Start is called before the first frame update
    void Start()
    {
        isMovingDown = false;
        timer = 1; // seting timer to 1
        // This is not a normalised rotation; the intent appears to be a 180 degree turn about y,
        // which flips the local x direction that Translate uses.
        transform.rotation = new Quaternion(0,180,0,0);

    }

    // Update is called once per frame
    void Update()
    {
        // Every second the vertical direction flips, giving a zigzag of one unit up or down per
        // second.
        timer -= Time.deltaTime;
        if(timer <= 0)
        {
            timer = 1;
            isMovingDown = !isMovingDown;
        }
        // the skiper
        if(!isMovingDown)
        {
            // Translate is in local space, so with the flipped rotation a positive moveSpeed moves
            // the enemy left on screen.
            transform.Translate(new Vector2(moveSpeed * Time.deltaTime, 1 * Time.deltaTime));
        }
        else 
        {
            transform.Translate(new Vector2(moveSpeed * Time.deltaTime, -1 * Time.deltaTime));
        }

        // the values "1" and "-1" are to move the enemies up and down not left and right
        // this is so when the timer is true and false they go in different directions

        if(Health <= 0) //this determines the death of my enemy
        {
            // this is for my score and upgrade script all i needed
            GameVariables.Score += points * 100;
            // Each kill grants one metal; the score gain is points times 100, so points 3 adds
            // 300.
            GameVariables.metal ++;
            ASDeath.PlayOneShot(Death); // this is the death sound of this enemy
            // The enemy is destroyed in the same frame, so the death sound must play from a source
            // on another object to be heard.
            Instantiate(Particles.gameObject, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D other) // this is for on what happens when this thing colides with something
    {
        Debug.Log("Test"); // this is how i test if the enemy has actualy been hitted
        if(other.gameObject.tag == "Projectile") // this checks for the Projectile tag
        {
             ASDamage.PlayOneShot(Damage); // this is the damage sound
                // Any object tagged Projectile must carry a BulletBehavior, otherwise this throws.
                Health -= other.gameObject.GetComponent<BulletBehavior>().BulletDamage; // this is the enx where my enemy and bullet code meet 
              //this makes it so health are detected using the bullet tag and this line of code 
        }
    }

}
