/*
 * Reacts while any GoalScore in the scene reports a scored goal. It spins the duck's rigidbody,
 * keeps the particle systems among this object's children playing and shows its other children.
 * Once no goal is flagged, it stops those particles and hides the other children.
 */
using UnityEngine;
using System.Linq;

public class GoalCelebration : MonoBehaviour
{
    public Duck Ducky;

    public ParticleSystem[] CelebrationSystems;

    GoalScore[] _goals;

    Rigidbody _duckRigidBody;

    bool _celebrating;

    // Use this for initialization
    void Start ()
    {
        _goals = FindObjectsOfType<GoalScore>();
        Ducky = FindObjectOfType<Duck>();
        _duckRigidBody = Ducky.GetComponentInChildren<Rigidbody>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(_goals.Any(g => g.GoalScored))
        {
            // Applies continuous torque of 100 about the negative X axis on each frame a goal is
            // flagged.
            _duckRigidBody.AddTorque(Vector3.left * 100f, ForceMode.Force);
            // This flag is never cleared, so after the first celebration StopCelebrating runs on
            // every frame without a scored goal.
            _celebrating = true;

            ContinueCelebrating();
        }
        else if(_celebrating)
        {
            StopCelebrating();
        }
    }

    private void StopCelebrating()
    {
        foreach (Transform child in transform)
        {
            var particleSystem = child.GetComponent<ParticleSystem>();
            if (particleSystem != null)
            {
                particleSystem.Stop();
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }
    }

    private void ContinueCelebrating()
    {
        foreach (Transform child in transform)
        {
            var particleSystem = child.GetComponent<ParticleSystem>();
            if (particleSystem != null && !particleSystem.isPlaying)
            {
                particleSystem.playOnAwake |= particleSystem.loop;
                particleSystem.Play();
            }
            else
            {
                child.gameObject.SetActive(true);
            }
        }
    }
}
