using UnityEngine;
using UnityEngine.UI;

public class Lives : MonoBehaviour
{
    public Text LivesText;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // getting the current remaining data of lives
        LivesText.text = "Lives :" + GameVariables.Lives;
    }
}
