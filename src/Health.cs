using UnityEngine;
using UnityEngine.UI;

public class Health : MonoBehaviour
{
    public Text HealthText;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // getting the ships current health and displaying as "hp"
        HealthText.text = "HP :" + GameVariables.Health;
    }
}
