/*
 * Plays a row of clips in sequence after the lyra player first enters the trigger. It uses the
 * AudioSource on the shared LOGIC object, so it also waits for any other sound that source is
 * playing.
 */
using UnityEngine;

public class NavEv : MonoBehaviour {
    // The editor can hold an array of rows but not an array of arrays.
    [System.Serializable]
    public class ClipRow {
        public AudioClip[] clips;
    }
    public ClipRow[] audioFiles;
    public bool noCutoff;
    public bool cont;
    public AudioSource specialSound;
    public int[] specialInd;
    public bool disabled;
    private AudioSource aud;
    private GameObject logic;
    private GameObject player;
    private float collisionTime;
    private int index;
    private int loopInd;
    void Start() {
        logic = GameObject.Find("LOGIC");
        aud = logic.GetComponent<AudioSource>();
        player = GameObject.Find("lyra");
    }
    void iterClips() {
        // Only row loopInd is read, and loopInd starts at 0, so the first row is the one played
        // unless loopInd is changed.
        if(collisionTime != 0 && index < audioFiles[loopInd].clips.Length && !aud.isPlaying) {
            aud.clip = audioFiles[loopInd].clips[index];
            aud.Play();
            ++index;
        } 
    }
    void Update() {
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
