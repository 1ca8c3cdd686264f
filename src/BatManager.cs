/*
 * Runs a three-stage particle effect. Every listed particle system starts with emission off, and
 * the first Activate call turns on the immediate set. Three seconds later a coroutine restarts the
 * normal and special sets and moves each special system under specialTransform. The fired flag
 * makes Activate run only once, and it also starts Update spinning the special systems.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BatManager : MonoBehaviour
{
    public ParticleSystem[] immediateParticles;
    public ParticleSystem[] normalParticles;
    public ParticleSystem[] specialParticles;
    public Transform specialTransform;

    /// <summary>
    /// Set by the first Activate and never cleared here, so every later call returns at once.
    /// </summary>
    private bool fired;

    // Start is called before the first frame update
    void Start()
    {
        fired = false;
        foreach (ParticleSystem p in normalParticles)
        {
            ParticleSystem.EmissionModule effect = p.emission;
            effect.enabled = false;
      
        }
        foreach (ParticleSystem p in specialParticles)
        {
            ParticleSystem.EmissionModule effect = p.emission;
            effect.enabled = false;

        }
        foreach (ParticleSystem p in immediateParticles)
        {
            ParticleSystem.EmissionModule effect = p.emission;
            effect.enabled = false;

        }

    }

    // Update is called once per frame
    void Update()
    {
        if(fired)
        {
            foreach (ParticleSystem part in specialParticles)
            {
                // Spins at 180 degrees per second about local z, independent of frame rate; this
                // starts as soon as Activate runs, before the special systems are moved.
                part.transform.Rotate(new Vector3(0, 0, 180 * Time.deltaTime));
            }
        }
    }

    void DoDelayRun(float delayTime)
    {
        StartCoroutine(DelayRun(delayTime));
    }

    private IEnumerator DelayRun(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        Debug.Log("RUNNNNBAATTTTSSS");

        foreach (ParticleSystem p in normalParticles)
        {
            p.Clear();
            ParticleSystem.EmissionModule effect = p.emission;
            effect.enabled = true;

        }
        foreach (ParticleSystem p in specialParticles)
        {
            p.Clear();
            ParticleSystem.EmissionModule effect = p.emission;
            effect.enabled = true;
            // worldPositionStays true keeps the current pose through the reparent, and the next
            // line then snaps it to two units above specialTransform.
            p.transform.SetParent(specialTransform, true);
            p.transform.localPosition = new Vector3(0, 2, 0);

        }
    }

    public void Activate()
    {
        if (fired)
            return;

        fired = true;
        foreach (ParticleSystem p in immediateParticles)
        {
            p.Clear();
            ParticleSystem.EmissionModule effect = p.emission;
            effect.enabled = true;

        }

        DoDelayRun(3f);
    }
}
