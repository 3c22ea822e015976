using UnityEngine;

/// <summary>
/// Difficulty climbs in a three-step cycle every timerMax seconds: spawn interval, then minimum
/// count, then maximum count.
/// </summary>
public class EnemyCreation : MonoBehaviour

{   
    private float timer;
    public float timerMax;
    // this is what i use to indicate wether i want to change what what means
    public float SpawnRate;
    private int spawnRateLevel;
    public int spawnMin;
    public int spawnMax;

    //this is how i sort wich variable i want to up
    private int options;

    public Transform spawnLocation;
    public GameObject[] theObjects;

    private int spawnAmt;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // this makes sure we have the ablility to change 3 variables effect our enemy spawn
        timer += Time.deltaTime;
        // SpawnRate is a countdown in seconds, not a rate; it drops every frame until a wave is
        // due.
        SpawnRate -= Time.deltaTime;
        if(timer >= timerMax)
       {
            timer = 0;// resets timer

            //im using options as the selecter wich number to install my configuration
            options++;
            // options cycles 1, 2, 3 and is reset to 0 on the third step, so each knob rises once
            // per three timer periods.
            if(options == 1)
            {
                
                
                // for faster spawn rate i have had to do the opersite for SpawnRate to achieve same result
                spawnRateLevel ++;
                // tells me what im upping in the console
                Debug.Log("SpawnRate ^");
            }
            else if(options == 2)
            {   
                // i increase min so more enemies spawn
                spawnMin ++;
                // tells me what im upping
                Debug.Log("Min Spawn ^");
            }
            else if(options == 3)
            {
                // i increase max so more enemies spawn
                options = 0;
                spawnMax ++;
                // what im upping
                Debug.Log("MAX Spawn ^");


            }
        }
        




        if(SpawnRate <= 0)
        {
           
            // Each wave waits 10 minus spawnRateLevel seconds, and never less than 1 second.
            SpawnRate = 10;
            SpawnRate -= Mathf.Min(spawnRateLevel, 9);
            // when the spawnrate is 0 it reset SpwnRate applied the spawnRateLevel wich increases based upon
            spawnAmt = Random.Range(spawnMin, spawnMax + 1);
            // this creates a random number between min and max
            for(int i =0; i < spawnAmt; i++)
            {
            // this randomisers will spawn a random enemy at a random place
                Instantiate (theObjects[Random.Range(0, theObjects.Length)], new Vector2(spawnLocation.position.x, 
                Random.Range(spawnLocation.position.y - 4, spawnLocation.position.y +4)), Quaternion.identity);
            }
        }
    }
}
