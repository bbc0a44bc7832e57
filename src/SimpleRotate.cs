using UnityEngine;

public class SimpleRotate : MonoBehaviour
{
    public int speed = 50;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // speed is in degrees per second around Y. 50 makes one turn in 7.2 seconds at any frame
        // rate.
        transform.Rotate(0, Time.deltaTime * speed, 0);
    }
}
