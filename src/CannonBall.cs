using UnityEngine;

/// <summary>
/// A fired ball; the side that fired it benefits from the power-up it hits.
/// </summary>
public class CannonBall : MonoBehaviour
{
    public bool IsPlayerOne;
}
