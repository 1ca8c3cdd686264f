/*
 * Controls a creature whose Activate reaction depends on whether the player holds a knife. With a
 * KnifeLogic held, it plays its attack animation, and 1.5 seconds later it screams while Update
 * slides it to runTarget over one second. Once there, it opens runTarget's animator and hides the
 * bedroom voice objects. Without a knife, it turns on pSystem and after four seconds sets
 * attacking. In that state Update pushes the player away from it at 10 units per second and turns
 * the creature so its forward points away from the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class changeattack : MonoBehaviour
{
    Animator selfAnimator;

    public ParticleSystem pSystem;
    public ParticleSystem atkPSystem;
    public Transform runTarget;
    GameObject player;

    bool attacking;
    /// <summary>
    /// Vector3.zero means not running; DelayRun sets the start position, and after that Update
    /// moves the object every frame.
    /// </summary>
    Vector3 runningStartPos;
    Rigidbody pl;
    lyrascript lyraScript;
    public AudioClip screamClip;

    GameObject bedroomVoice;
    GameObject bedroomVoiceEnd;
    float startTime;

    public Animator blanketAnim;

    void Start()
    {
        selfAnimator = GetComponent<Animator>();
        bedroomVoice = GameObject.Find("bedroomVoice");
        bedroomVoiceEnd = GameObject.Find("bedroomVoiceEnd");
        ParticleSystem.EmissionModule effect = pSystem.emission;
        effect.enabled = false;
        ParticleSystem.EmissionModule effect2 = atkPSystem.emission;
        effect2.enabled = false;
        player = GameObject.Find("lyra");
        pl = player.GetComponent<Rigidbody>();

    }

    // Update is called once per frame
    void Update()
    {
        if (attacking)
        {
            Debug.Log(transform.forward*100);
            pl.velocity = transform.forward*-10;
            transform.rotation = Quaternion.LookRotation(transform.position - pl.transform.position);
        }
        else if(!runningStartPos.Equals(Vector3.zero))
        {
           
            // The fraction (Time.time - startTime) over one second runs from 0 to 1; for example,
            // 0.5 s after the scream the object is halfway, and Lerp clamps anything past 1 to
            // runTarget.
            transform.position = Vector3.Lerp(runningStartPos, runTarget.position, (Time.time - startTime) / 1f);
            // This branch repeats every frame after the first second; because the Lerp result is
            // reassigned first, the position settles at runTarget plus 0.5 up rather than
            // climbing.
            if(((Time.time - startTime) / 1f) >= 1)
            {
                runTarget.gameObject.GetComponent<Animator>().SetTrigger("Open");
                // Both voice objects are hidden only when bedroomVoice is active;
                // bedroomVoiceEnd's own state is not checked.
                if(bedroomVoice.activeSelf)
                {
                    bedroomVoice.SetActive(false);
                    bedroomVoiceEnd.SetActive(false);
                }
                transform.rotation = Quaternion.Euler(0, 145, 90);
                transform.position = transform.position + new Vector3(0, 0.5f, 0);

            }
        }
    }

    void DoDelayAction(float delayTime)
    {
        StartCoroutine(DelayAction(delayTime));
    }

    private IEnumerator DelayAction(float delayTime)
    {
        Debug.Log("Waiting");
        yield return new WaitForSeconds(delayTime);
        Debug.Log("attacking");
        attacking = true;
        this.GetComponent<AudioSource>().Play();
        ParticleSystem.EmissionModule effect = atkPSystem.emission;
        effect.enabled = true;
    }

    void DoDelayRun(float delayTime)
    {
        StartCoroutine(DelayRun(delayTime));
    }

    private IEnumerator DelayRun(float delayTime)
    {
        Debug.Log("Waiting");
        yield return new WaitForSeconds(delayTime);
        Debug.Log("attacking");
        runningStartPos = transform.position;
        AudioSource temp = GetComponent<AudioSource>();
        temp.clip = screamClip;
        temp.loop = false;
        temp.Play();
        startTime = Time.time;

    }

    public void Activate()
    {
        lyrascript player = this.player.GetComponent<lyrascript>();
        // A null holding, or a held item without KnifeLogic, takes the attack branch.
        if (player.holding && player.holding.GetComponent<KnifeLogic>())
        {
            DoDelayRun(1.5f);
            selfAnimator.SetTrigger("attack");
            if(blanketAnim)
            {
                blanketAnim.SetTrigger("attack");
            }
        }
        else
        {
            ParticleSystem.EmissionModule effect = pSystem.emission;
            effect.enabled = true;
            selfAnimator.SetTrigger("attack");
            if (blanketAnim)
            {
                blanketAnim.SetTrigger("attack");
            }
            DoDelayAction(4);
        }
    }
}
