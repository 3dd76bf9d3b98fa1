using UnityEngine;

public class IronBall : MonoBehaviour {

    public GameObject BallResetPoint;

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}


    void OnTriggerEnter(Collider other)
    {
        // Only colliders tagged BikeFall send the ball back. It takes both the position and
        // rotation of the reset point.
        if (other.gameObject.tag == "BikeFall")
        {
            this.gameObject.transform.position = BallResetPoint.transform.position;
            this.gameObject.transform.rotation = BallResetPoint.transform.rotation;
        }

    }
}
