using UnityEngine;

public class RotateScript : MonoBehaviour {

    public int speed;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Scaling by deltaTime makes speed degrees per second around the Y axis, independent of
        // frame rate.
        transform.Rotate(new Vector3(0, speed, 0) * Time.deltaTime);
    }
}
