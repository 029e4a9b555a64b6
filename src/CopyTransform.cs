/*
 * Each frame copies CopyTarget's world position and/or rotation onto this object, as the Position
 * and Rotation flags choose; nothing happens without a target.
 */
using UnityEngine;

public class CopyTransform : MonoBehaviour
{

    public Transform CopyTarget;

    public bool Position = true;
    public bool Rotation = true;

    // Update is called once per frame
    void Update()
    {
        if (CopyTarget != null)
        {
            if (Position)
            {
                transform.position = CopyTarget.position;
            }
            if (Rotation)
            {
                transform.rotation = CopyTarget.rotation;
            }
        }
    }

}
