using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShipRevival : MonoBehaviour
{
    public Transform spawnLocation;
    public GameObject Ship;
    public Text GameOver;
    public Text Quit;
    public Text TryAgain;
    

    // Start is called before the first frame update
    void Start()
    {
        // starting variables and all text turned off asides from from score text

        GameOver.enabled = false;
        Quit.enabled = false;
        TryAgain.enabled =false;
        // Scene start resets lives to 3 but leaves Score, so a reload keeps the previous score.
        GameVariables.isPlayerAlive = true;
        GameVariables.Lives = 3;
    }

    // Update is called once per frame
    void Update()
    {
        // has the ability to respawn at player died and lives is greater than 0
        if(GameVariables.isPlayerAlive == false && GameVariables.Lives > 0)
        {
            // Flag is reset before spawning so only one ship is created per death.
            GameVariables.isPlayerAlive = true;
            
            Instantiate(Ship, spawnLocation.position, Quaternion.identity);
        }

        // extra code for game over screen, all ui elements are touched
        if(GameVariables.Lives < 1)
        {
            // Game over UI stays on once lives hit zero; nothing here hides it again.
            GameOver.enabled = true;
            Quit.enabled = true;
            TryAgain.enabled = true;


        }
    }
}
