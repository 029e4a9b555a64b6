using UnityEngine;

/// <summary>
/// Animates the second point of a LineRenderer back and forth between two transforms.
/// </summary>
public class LineEndOscillate : MonoBehaviour 
{
	[SerializeField]
	public Transform Point1;
	[SerializeField]
	public Transform Point2;


	LineRenderer _lineRenderer;

	[SerializeField]
	public Transform CurrentTarget;
	[SerializeField]
	public float Speed;

	Vector3 _currentPosition;



	// Distance threshold to make sure we've arrived
	[SerializeField]
	public float ArrivalThresholdSquared;	

	// Use this for initialization
	void Start()
	{
		_lineRenderer = GetComponent<LineRenderer>();
		_currentPosition = Point1.position;
		// Index 1 is the moving end; index 0 is left as set on the renderer.
		_lineRenderer.SetPosition(1, _currentPosition);
		// Start at Point2
		CurrentTarget = Point2;
	}

	// Update is called once per frame
	void Update () 
    {

		// Move our current position towards our current target position
		_currentPosition = Vector3.MoveTowards(_currentPosition, CurrentTarget.position, Time.deltaTime * Speed);

		// Set the end of our line to this position
		_lineRenderer.SetPosition(1, _currentPosition);

		// Check to see if we've arrived at our target position
		if ((CurrentTarget.position - _currentPosition).sqrMagnitude <= ArrivalThresholdSquared)
		{
			// Flips target on arrival so the end keeps oscillating.
			CurrentTarget = (CurrentTarget == Point1) ? Point2 : Point1;
		}
	}
}
