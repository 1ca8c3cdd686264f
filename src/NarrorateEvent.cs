/*
 * Plays this object's clips in order once the lyra player first enters its trigger. The entry
 * plays the first clip, and each later frame starts the next clip only after the AudioSource has
 * stopped.
 */
using UnityEngine;

public class NarrorateEvent : MonoBehaviour {
    private GameObject player;
    private float collisionTime;
    public string subtitle;
    public AudioClip[] audioFiles;
    private AudioSource audioSource;
    private int index;
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        player = GameObject.Find("lyra");
        collisionTime = 0;
        index = 0;
    }

    void iterClips() {
        if(collisionTime != 0 && index < audioFiles.Length && !GetComponent<AudioSource>().isPlaying) {
            audioSource.clip = audioFiles[index];
            audioSource.Play();
            // Once index reaches the clip count nothing more plays, and since collisionTime never
            // returns to zero the sequence never repeats.
            ++index;
        } 
    }
    void Update()
    {
        iterClips();
    }

    void OnTriggerEnter(Collider target) {
        Debug.Log("COLLISION " + target.gameObject.name + "  " + player.name + "  " + collisionTime);
        if(target.gameObject == player && collisionTime == 0) {
            Debug.Log("COLLISION");
            collisionTime = Time.time;
            iterClips();
        }
    }
}
