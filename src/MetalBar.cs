using UnityEngine;

public class MetalBar : MonoBehaviour
{
    public float maxMetal;// will hold max value
    public GameObject HealthBar; 
    // Start is called before the first frame update
    void Start()
    {
        // Metal starts full, so the bar begins at scale 1.
        GameVariables.metal = maxMetal;
        HealthBar.transform.localScale = new Vector3(GameVariables.metal / maxMetal , HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
        // this specifies the slider transforms by the max and metal aquired
    }

    // Update is called once per frame
    void Update()
    {
        
        // Metal is clamped down only; it is never raised from below zero, and maxMetal of 0 would
        // divide by zero.
        if(GameVariables.metal >= maxMetal)
        {
            GameVariables.metal = maxMetal; // helps me keep the max metal contained so its always readable
        }
        // Bar width is the fraction of metal held, so 2 of 4 metal gives x scale 0.5.
        HealthBar.transform.localScale = new Vector3(GameVariables.metal / maxMetal, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);

        // this is the same line but when the the metal is increased using the enemy death script
    }
}
