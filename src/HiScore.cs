using UnityEngine;
using UnityEngine.UI;

public class HiScore : MonoBehaviour
{
    public Text HiScoreText; // clean code starts ere all variables be given a name
    // Start is called before the first frame update
    void Start()
    {
        // gets a key name and sets 
        if(PlayerPrefs.HasKey ("HiScore"))
        {
            // Without a saved key HiScore stays at its static value, which is zero on first
            // launch.
            GameVariables.HiScore = PlayerPrefs.GetInt("HiScore");
        }
   }

    // Update is called once per frame
    void Update()
    {
        
        // Using >= rewrites and saves the key every frame while Score ties or leads, including
        // when both are 0.
        if(GameVariables.Score >= GameVariables.HiScore)
        {
            GameVariables.HiScore = GameVariables.Score;
            // saved the score to the "key" HiScore
            PlayerPrefs.SetInt("HiScore",GameVariables.HiScore);
            PlayerPrefs.Save();

        }
            HiScoreText.text ="Hi-Score :" + GameVariables.HiScore;
    }
}
