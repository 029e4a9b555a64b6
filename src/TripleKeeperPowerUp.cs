/*
 * Adds two copies of a goalkeeper's "Penguin" child that slide out to either side while the
 * power-up lasts, then slide back and are removed. Start caches every GoalKeeper. PowerUp picks a
 * keeper whose side differs from the activating player's and clones its penguin twice under the
 * same parent, and UpdatePowerUp moves the clones under IsPowerActive and IsPowerDeactivated.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class TripleKeeperPowerUp : PowerUpBase
{
    private GoalKeeper[] GoalKeepers;
    private GoalKeeper ActiveGoalKeeper;
    private GameObject AddedKeeperLeft;
    private GameObject AddedKeeperRight;
    private const float ActivateSpeed = 5f;
    private bool IsPowerActive;
    private bool IsPowerDeactivated;
    private GameObject growSound;
    private GameObject shrinkSound;

    private void Start()
    {
        Init();
        // Found once at Start, so goalkeepers created later are not included.
        GoalKeepers = FindObjectsOfType<GoalKeeper>();
        growSound = GameObject.Find("GrowSound");
        shrinkSound = GameObject.Find("ShrinkSound");
    }

    protected override void UpdatePowerUp()
    {
        base.UpdatePowerUp();

        if (AddedKeeperLeft != null && AddedKeeperRight != null)
        {
            if (IsPowerActive)
            {
                // Targets are (−3, 0, 0) and (3, 0, 0) in local space; a factor of 5 × deltaTime
                // closes about 8% of the gap per frame at 60 fps.
                AddedKeeperLeft.transform.localPosition = Vector3.Lerp(
                    AddedKeeperLeft.transform.localPosition,
                    Vector3.left * 3f,
                    Time.deltaTime * ActivateSpeed);

                AddedKeeperRight.transform.localPosition = Vector3.Lerp(
                    AddedKeeperRight.transform.localPosition,
                    -Vector3.left * 3f,
                    Time.deltaTime * ActivateSpeed);
            }

            if (IsPowerDeactivated)
            {
                AddedKeeperLeft.transform.localPosition = Vector3.Lerp(
                    AddedKeeperLeft.transform.localPosition,
                    Vector3.zero,
                    Time.deltaTime * ActivateSpeed);

                AddedKeeperRight.transform.localPosition = Vector3.Lerp(
                    AddedKeeperRight.transform.localPosition,
                    Vector3.zero,
                    Time.deltaTime * ActivateSpeed);

                // A squared magnitude of 0.05 is a distance of about 0.22; once either clone is
                // destroyed, Unity's null comparison fails the outer test and the other clone
                // stops moving.
                if (AddedKeeperLeft.transform.localPosition.sqrMagnitude < 0.05)
                {
                    Destroy(AddedKeeperLeft);
                }

                if (AddedKeeperRight.transform.localPosition.sqrMagnitude < 0.05)
                {
                    Destroy(AddedKeeperRight);
                }
            }
        }
    }

    public override void PowerUp(bool isPlayerOne)
    {
        IsPowerActive = true;
        growSound.GetComponent<AudioSource>().Play();

        // FirstOrDefault takes the first keeper on the other side; if there is none, the clones
        // stay null and UpdatePowerUp skips all movement.
        ActiveGoalKeeper = GoalKeepers.FirstOrDefault(k => k.IsPlayerOne != isPlayerOne);
        if (ActiveGoalKeeper != null)
        {
            var penguin = ActiveGoalKeeper.transform.FindChild("Penguin");
            // The clones share the original's parent, so their local positions are measured in the
            // same space as the penguin's.
            AddedKeeperLeft = Instantiate(penguin.gameObject, penguin.parent);
            AddedKeeperRight = Instantiate(penguin.gameObject, penguin.parent);
        }
    }

    public override IEnumerator PowerUpComplete()
    {
        base.PowerUpComplete();

        IsPowerActive = false;
        IsPowerDeactivated = true;
        shrinkSound.GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(PowerUpDuration);

        // These calls remove any clone still left when the second wait ends.
        Destroy(AddedKeeperLeft);
        Destroy(AddedKeeperRight);
        Destroy(gameObject);
    }
}
