/*
 * Runs a water-hose barrel. Each ContinuousLaunch keeps a particle stream and a scene-wide hose
 * sound going, and casts a ray of length Range along the barrel's forward axis against
 * TargetLayers. A solid hit activates a power-up for this cannon's player or pushes a
 * non-kinematic rigidbody horizontally. A second cast that also counts triggers activates
 * power-ups found on the hit object or its parents. ContinuousLaunchEnd sets a flag so the next
 * ContinuousLaunch starts the stream and sound again.
 */
using UnityEngine;

namespace Assets._Waves.Assets.Cannon
{
    public class WaterCannon : CannonBarrelBase
    {
        public float Force = 10f;
        public float Range;

        public ParticleSystem Particles;
        public Transform EmissionPosition;

        public LayerMask TargetLayers;

        private GameObject hoseSound;
        /// <summary>
        /// Set by ContinuousLaunchEnd and cleared on the next ContinuousLaunch, which then restarts
        /// the stream even if the particles still report playing.
        /// </summary>
        bool _isStopped;


        // Use this for initialization
        void Start()
        {
            Init();

            hoseSound = GameObject.Find("HoseSound");
        }

        public override void ContinuousLaunch()
        {
            if (_isStopped || !Particles.isPlaying)
            {
                _isStopped = false;

                Particles.playOnAwake |= Particles.loop;
                // Stopping first means Play(true) always starts the system and its child systems
                // from a stopped state.
                Particles.Stop();
                Particles.Play(true);

                print("start hose sound here?");

                hoseSound.GetComponent<AudioSource>().Play();
            }

            Debug.DrawRay(EmissionPosition.position, transform.forward * Range, Color.blue);
            RaycastHit solidHit;
            if (Physics.Raycast(EmissionPosition.position, transform.forward, out solidHit, Range, TargetLayers, QueryTriggerInteraction.Ignore))
            {
                var powerUp = solidHit.transform.GetComponent<PowerUpBase>();

                if (powerUp != null)
                {
                    powerUp.Activate(IsPlayerOne);
                }
                else
                {
                    if (solidHit.collider.attachedRigidbody != null && !solidHit.collider.attachedRigidbody.isKinematic)
                    {
                        // The push uses forward with Y removed, so it stays horizontal: with Force
                        // 10 it is 10 normally and 30 under rapid fire.
                        solidHit.collider.attachedRigidbody.AddForce(transform.forward.TrimY().normalized * Force * ForceMultiplier, ForceMode.Force);
                    }
                }
            }

            RaycastHit triggerHit;
            // This cast also hits trigger colliders and searches the hit object's parents, so
            // power-ups reachable only through a trigger are handled here.
            if (Physics.Raycast(EmissionPosition.position, transform.forward, out triggerHit, Range, TargetLayers, QueryTriggerInteraction.Collide))
            {
                var powerUp = triggerHit.transform.GetComponentInParent<PowerUpBase>();
                if (powerUp != null)
                {
                    StartCoroutine(powerUp.Activate(IsPlayerOne));
                }
            }
        }

        public float ForceMultiplier
        {
            get { return IsRapidFire ? 3 : 1; }
        }

        public override void ContinuousLaunchEnd()
        {
            _isStopped = true;

            if (Particles.isPlaying)
            {
                Particles.Stop(true);

                print("stop hose sound here?");
                hoseSound.GetComponent<AudioSource>().Stop();
            }
        }
    }
}
