using UnityEngine;

public class FreezeY : MonoBehaviour
{
    float _startY;

    // Use this for initialization
    void Start ()
    {
        // Whatever moves this object, its height is reset every frame to the value it had at
        // Start.
        _startY = transform.position.y;
	}
	
	// Update is called once per frame
	void Update ()
    {
        transform.position = new Vector3(transform.position.x, _startY, transform.position.z);
	}
}
