using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShipChooser : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject OptionA;
    public GameObject OptionB;
    public GameObject OptionC;

    // creates a banck of options to pick from
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Button handler that buys the prefab passed in for 2 metal; with less than 2 nothing happens.
    /// </summary>
    public void SelectOptionA(GameObject a) // this would be the buttons number
    {
        if(GameVariables.metal >= 2)
        {
            // Spawns at the last recorded ship transform; if that ship has already been destroyed,
            // accessing position throws.
            Instantiate(a, GameVariables.PlayersCurPos.position, Quaternion.identity); 
            // spawn a game object of A at the players last cur postion and 0,0,0 rotation
            Debug.Log(GameVariables.PlayerGO);
            // The current ship sees this flag in its next Update and destroys itself, so the new
            // ship replaces it.
            GameVariables.isUpgradePending = true; 
            // i made a helper code block to help me distruct the object on with "this" event script an option was made on the shipcontrol.cs which deals with such cases
            GameVariables.metal -= 2; // downs the gained resourced by 2 

        }
    }
    /// <summary>
    /// Same purchase as option A, with prefab b.
    /// </summary>
    public void SelectOptionB(GameObject b)
    {
        if(GameVariables.metal >= 2)
        {
            Instantiate(b, GameVariables.PlayersCurPos.position, Quaternion.identity);
            // spawn a game object of B at the players last cur postion and 0,0,0 rotation
            Debug.Log(GameVariables.PlayerGO);
            GameVariables.isUpgradePending = true; 
            // i made a helper code block to help me distruct the object on with "this" event script an option was made on the shipcontrol.cs which deals with such cases
            GameVariables.metal -=2;// downs the gained resourced by 2 
        }
    }
        /// <summary>
        /// Same purchase as option A, with prefab c.
        /// </summary>
        public void SelectOptionC(GameObject c)
    {
        if(GameVariables.metal >= 2)
        {
            Instantiate(c, GameVariables.PlayersCurPos.position, Quaternion.identity);
            // spawn a game object of C at the players last cur postion and 0,0,0 rotation
            Debug.Log(GameVariables.PlayerGO);
            GameVariables.isUpgradePending = true; 
            // i made a helper code block to help me distruct the object on with "this" event script an option was made on the shipcontrol.cs which deals with such cases
            GameVariables.metal -=2; // downs the gained resourced by 2 
        }
    }
    public void ToGame()
    {
        // Scene index 1 is the game scene in the build list; static GameVariables are not reset by
        // the load.
        Application.LoadLevel(1);
    }

    public void ToMenu()
    {
        // Scene index 0 is the menu.
        Application.LoadLevel(0);
    }
}
