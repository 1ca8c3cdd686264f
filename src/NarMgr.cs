using System.Collections.Generic;
using UnityEngine;

public class NarMgr : MonoBehaviour
{
    public LinkedList<AudioClip> toSpeak = new LinkedList<AudioClip>();                                 //stores the current AudioClip(s) to be played

    public AudioSource special;                                                                         //a reference to an additional, optional AudioSource that will be played along with the AudioClip
    public int specialInd = -1;                                                                         //if the special Audio Source is to be played, specifies when it should be played relative to the normal AudioClip

    private AudioSource aud;                                                                            //reference to the audio source component

    // Start is called before the first frame update
    void Start()
    {
        // Needs an AudioSource on this GameObject, since Update and AddNar use aud unchecked.
        aud = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!aud.isPlaying && toSpeak.Count != 0)                                                       //if there are AudioClips in the queue and none currently playing
        {
            aud.clip = toSpeak.First.Value;                                                             //play the AudioClip at the front of the queue
            toSpeak.RemoveFirst();
            aud.Play();
            if (special != null && specialInd == 0)                                                     //if there is a special AudioSource and this is the first of the set of AudioClips playing
            {
                special.Play();                                                                         //play the special AudioSource
            }
            // Counts down on every dequeued clip, so the special source plays only on the clip
            // where this reaches 0, then stays negative until AddNar sets it again.
            specialInd--;                                                                               //decrement the number telling which AudioClip in the set should be accompanied with the special AudioSource when played
        }
    }

    //for invoking methods externally or by pushing buttons (i.e. can't send arrays directly)
    public void AddNar(AudioClip[] clips, bool toFront, bool clear, AudioSource newSpecial, int newSpecialInd)
    {
        if (clear)                                                                                          //if flagged to clear, clear the queue of AudioClips and stop any current ones playing
        {
            toSpeak = new LinkedList<AudioClip>();
            aud.Stop();
            special = null;
        }
        if (toFront)                                                                                        //if flagged to add to the front of the queue, stop any current AudioClips playing and add to the front
        {
            // The stopped clip was already removed from the queue, so it is dropped and the next
            // Update starts the new front clip.
            aud.Stop();
            for (int i = 0; i < clips.Length; i++)
            {
                // Adds from the last clip backwards so the clips keep their array order at the
                // front, e.g. queue [X] plus clips [A,B] becomes [A,B,X].
                toSpeak.AddFirst(clips[clips.Length - 1 - i]);
            }
        }
        else                                                                                                //if flagged to add to the back of the queue, add to the back
        {
            for (int i = 0; i < clips.Length; i++)
            {
                toSpeak.AddLast(clips[i]);
            }
        }
        if (newSpecial != null)                                                                             //if there is a special AudioSource
        {
            special = newSpecial;                                                                           //update the reference to it
            // The index counts from the next clip Update dequeues, not from the first of clips,
            // e.g. 2 with two clips already queued and appending to the back marks the first new
            // clip.
            specialInd = newSpecialInd;                                                                     //update the variable saying which AudioClip it should be played with
        }
    }
}
