using UnityEngine;

public class CameraMove : MonoBehaviour
{
    public int movespeed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The camera scrolls right at a fixed rate; movespeed is an int, so speeds come in whole
        // units per second.
        transform.Translate(new Vector3(movespeed * Time.deltaTime, 0,0)); //moves camera constantly
    }
}
