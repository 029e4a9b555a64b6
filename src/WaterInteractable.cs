/*
 * Marker with no members; WaterSurface only splashes objects whose collider's GameObject carries
 * it.
 */
using UnityEngine;

public class WaterInteractable : MonoBehaviour
{
}
