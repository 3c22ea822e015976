using UnityEngine;

public class PickUpScript : MonoBehaviour
{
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
        if(other.gameObject.tag == "Player")
        {
            // Lives cap at 3; a pickup at or above the cap converts to 1000 score instead.
            if(GameVariables.Lives >= 3)
            {
                //increase score by 1000 when player has 3 lives and picks up the pickUp 
                GameVariables.Score += 1000;
                Destroy(gameObject);
            }
            else
            {
                GameVariables.Lives ++; // below 3 collects one more
                Destroy(gameObject);
            }
        }
    }


}
