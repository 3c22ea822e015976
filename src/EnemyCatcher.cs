using UnityEngine;

public class EnemyCatcher : MonoBehaviour
{
    public Transform spawnLocation;
    public GameObject Enemy;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
       
    }
   private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag =="Enemy" && other.gameObject.tag != "other" ) //this checks if somehting with the tag of enemy hits it 
        {
                    // The caught enemy is cloned rather than moved, which keeps its current Health
                    // and fields, then the original is removed.
                    Instantiate(other.gameObject, new Vector2(spawnLocation.position.x, 
                    Random.Range(spawnLocation.position.y - 4, spawnLocation.position.y +4)), Quaternion.identity);
                    // spawns enemy reletive to the catchers x position  and -4 and to it y position
                Destroy(other.gameObject); //this deletes the caught enemy
            
        } 
        else if(other.gameObject.tag =="Enemy" || other.gameObject.tag =="other" )
        {
            Destroy(other.gameObject); // the enemy delete happens if the tage is other
        }

    }
}
