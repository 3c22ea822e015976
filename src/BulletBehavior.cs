using UnityEngine;

public class BulletBehavior : MonoBehaviour
{
    public float bulletSpeed;
    public int BulletDamage;

    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Speed is applied per second, so a negative bulletSpeed sends the bullet left; it never
        // stops on its own.
        transform.Translate(new Vector2(bulletSpeed * Time.deltaTime, 0)); // when left in this moves constantly [fast]
    }

    private void OnTriggerEnter2D(Collider2D other) // when anything hits the bullet space deleted after 0.5 seconds
    {
        // The bullet lingers half a second after any trigger contact, so it can still hit other
        // things in that window.
        Destroy(gameObject, 0.5f);
    }

   
}
