/*
 * Extension that flattens a vector by zeroing its Y component.
 */
using UnityEngine;

public static class VectorHelper
{
    public static Vector3 TrimY(this Vector3 v)
    {
        return new Vector3(v.x, 0f, v.z);
    }
}
