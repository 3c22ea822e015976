using UnityEngine;

public class FireProjectile : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject Projectile;
    public  AudioClip GunShoot;
    public AudioSource AS;

    //variables used to store the scripts
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown fires once per press, so holding F does not auto-fire.
        if(Input.GetKeyDown(KeyCode.F))// fires on the F key
        {
            // creates instantly a projectile when its called to action, also plays a serius sound
            Instantiate(Projectile, transform.position,Quaternion.identity);
            AS.PlayOneShot(GunShoot);
        }
    }
}
