/*
 * Controls a fire trap whose two flames, flame walls and smoke all start with emission off. Every
 * Activate call moves the two flames to the given points. Only the first call plays the sound,
 * turns on each emitter, restarts the walls and enables the door's BoxCollider.
 */
using UnityEngine;

public class FireRoom : MonoBehaviour
{
    public GameObject flamea;
    public GameObject flameb;
    public ParticleSystem[] flameWalls;
    public ParticleSystem smoke;
    public GameObject door;

    private bool fired;

    // Start is called before the first frame update
    void Start()
    {
        ParticleSystem.EmissionModule effect = flamea.GetComponent<ParticleSystem>().emission;
        effect.enabled = false;
        effect = flameb.GetComponent<ParticleSystem>().emission;
        effect.enabled = false;
        

        foreach (ParticleSystem wall in flameWalls)
        {
            effect = wall.emission;
            effect.enabled = false;
        }
        effect = smoke.emission;
        effect.enabled = false;
        fired = false;

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Activate(Vector3 p1, Vector3 p2)
    {
        // The flames are moved before the fired check, so repeat calls still reposition flames
        // that are already lit.
        flamea.transform.position = p1;
        flameb.transform.position = p2;
        if (!fired)
        {
            fired = true;
            GetComponent<AudioSource>().Play();
            ParticleSystem.EmissionModule effect = flamea.GetComponent<ParticleSystem>().emission;
            effect.enabled = true;
            effect = flameb.GetComponent<ParticleSystem>().emission;
            effect.enabled = true;
            foreach (ParticleSystem wall in flameWalls)
            {
                effect = wall.emission;
                effect.enabled = true;
                // Clear then Play restarts each wall from empty instead of continuing particles
                // left from before.
                wall.Clear();
                wall.Play();
            }
            effect = smoke.emission;
            effect.enabled = true;

            door.GetComponent<BoxCollider>().enabled = true;
        }
    }
}
