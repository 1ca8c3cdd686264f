/*
 * Handles a wine bottle that the player holds and throws. Grab parents it to the lyra player and
 * plays a grab sound, and Throw frees it with a rigidbody and a whoosh. The first collision may
 * start the fire room before the bottle splashes and is destroyed. Grab must run first, since
 * Throw and the collision use the player and AudioSource it stores.
 */
using UnityEngine;

public class WinePickup : MonoBehaviour
{
    private GameObject player;
    private bool held;
    private bool broken;
    public AudioClip breakSound;
    public AudioClip grabSound;
    public AudioClip whooshSound;
    private AudioSource audioSource;
    private GameObject fireParticles;
    public GameObject splashParticle;
    private FireTest fireCheck;
    // Start is called before the first frame update
    void Start()
    {
        fireCheck = GameObject.Find("FireCheck").GetComponent<FireTest>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter(Collision collision)
    {
        Transform candles = GameObject.Find("wineCandles").transform;
        fireParticles = GameObject.Find("fireroom");
        float closestDist = 99999f;
        Transform closestTrans = null;
        foreach(Transform candle in candles)
        {
            float d = Vector3.Distance(candle.position, transform.position);
            if(d < closestDist)
            {
                closestDist = d;
                closestTrans = candle;
            }
            
        }
        // If there are no candle children, closestDist stays at 99999 and the fire branch is
        // skipped. Otherwise the nearest candle must be under 15 units away and the player below a
        // height of -1.
        if(closestDist < 15 && player.transform.position.y < -1)
        {
            Debug.Log("FIRE!!!!");
            fireParticles.GetComponent<FireRoom>().Activate(transform.position, closestTrans.position);
            fireCheck.Activate();
        }
        audioSource.Stop();
        Instantiate(splashParticle, gameObject.transform.position, new Quaternion());
        Destroy(gameObject);
    }

    public void Grab()
    {
        player = GameObject.Find("lyra");
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = grabSound;
        audioSource.Play();
        transform.SetParent(player.transform, true);
        transform.localPosition = new Vector3(0, 2.24f, -1.5f);
    }

    public void Throw()
    {
        audioSource.Stop();
        audioSource.clip = whooshSound;
        audioSource.Play();
        transform.SetParent(null, true);
        gameObject.AddComponent(typeof(Rigidbody));
        // The bottle flies at 30 units per second opposite the player's forward direction.
        GetComponent<Rigidbody>().velocity = player.transform.forward * -30;
    }
}
