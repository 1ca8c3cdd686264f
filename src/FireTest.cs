/*
 * Tracks whether the player object is inside this trigger. One second after Activate it checks
 * that flag. If the player is inside, it plays the audio source and scares the player with a
 * six-second delay; if not, it swaps the clip to miss and plays that.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FireTest : MonoBehaviour
{
    private bool isInside;
    private GameObject player;
    public AudioClip miss;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("lyra");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider target)
    {  

        if(target.gameObject == player)
        {
            Debug.Log("FIRE");
            // Only the player's own collider changes the flag; other objects passing through are
            // ignored.
            isInside = true;
        }
    }

    private void OnTriggerExit(Collider target)
    {
        if (target.gameObject == player)
        {
            Debug.Log("NOFIRE");
            isInside = false;
        }
    }

    void DoDelayRun(float delayTime)
    {
        StartCoroutine(DelayRun(delayTime));
    }

    private IEnumerator DelayRun(float delayTime)
    {
        Debug.Log("Waiting");
        yield return new WaitForSeconds(delayTime);
        if(isInside)
        {
            GetComponent<AudioSource>().Play();
            player.GetComponent<lyrascript>().Scare(6);
        }
        else
        {
            // The clip swap stays in place, so a later hit on this source would also play miss.
            GetComponent<AudioSource>().clip = miss;
            GetComponent<AudioSource>().Play();
        }

    }

    public void Activate()
    {
        DoDelayRun(1f);
    }
}
