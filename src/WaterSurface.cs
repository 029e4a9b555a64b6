/*
 * Spawns a splash wherever a marked rigidbody enters this water trigger and raises that body's
 * drag. It picks a small or large splash from the entry speed. Start finds both sound objects by
 * name, so they must exist in the scene.
 */
using UnityEngine;

public class WaterSurface : MonoBehaviour
{
    public GameObject SplashPrefab;
    private GameObject Splash1Sound;
    private GameObject SplashSmall1Sound;

    public float MinSplashSqrMagnitude = 150;

    // Use this for initialization
    void Start()
    {
        Splash1Sound = GameObject.Find("Splash1Sound");
        SplashSmall1Sound = GameObject.Find("SplashSmall1Sound");
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider c)
    {
        if (c.attachedRigidbody != null && c.gameObject.GetComponent<WaterInteractable>() != null)
        {
            // Drag is tripled on every entry and not restored here, so repeated entries compound
            // it.
            c.attachedRigidbody.drag = c.attachedRigidbody.drag * 3f;

            // The splash sits at the object's x and z but at the water's height.
            var Splash = Instantiate(SplashPrefab, new Vector3(c.transform.position.x, this.transform.position.y, c.transform.position.z), Quaternion.identity);

            // Squared speed is compared, so the default of 150 matches a speed of about 12.2.
            if (c.attachedRigidbody.velocity.sqrMagnitude < MinSplashSqrMagnitude)
            {
                // Don't play shockwave for SMALL splashes
                Splash.GetComponentInChildren<ShockWave>().gameObject.SetActive(false);
                SplashSmall1Sound.GetComponent<AudioSource>().Play();
            }
            else
            {
                Splash1Sound.GetComponent<AudioSource>().Play();
            }
        }
    }
}
