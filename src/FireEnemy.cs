using UnityEngine;

public class FireEnemy : MonoBehaviour
{
    public float timer;
    private float timerMax;
    public GameObject bullet;
    // Start is called before the first frame update
    void Start()
    {
        // The inspector value of timer is both the first delay and the repeating interval between
        // shots.
        timerMax = timer;
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;// produces a constant decrease 
        if(timer <= 0)// shot timer
        {
            timer = timerMax;
            Instantiate(bullet,transform.position,Quaternion.identity);
        }
    }
}
