/*
 * Runs one narration trigger's press. The first accepted press queues its clips with the NarMgr on
 * LOGIC, flips the disabled flags of the listed NarCol and NarPress objects, and can swap the
 * track on the MUSIC source. Every press while not disabled also plays a press sound, activates
 * scripts on toActivate, fires an animator trigger and can scare the player. Start must run before
 * Press, since Press uses the LOGIC, MUSIC and lyra objects that Start looks up.
 */
using UnityEngine;

public class NarPress : MonoBehaviour {
    public AudioClip[] audioFiles;
    public bool toFront;
    public bool clear;
    public int specialInd;
    public AudioSource special;
    public bool disabled;
    public NarCol[] toDisable;
    public NarCol[] toEnable;
    public NarPress[] toDisablePress;
    public NarPress[] toEnablePress;
    public AudioClip music;
    public AudioSource pressAud;
    public GameObject toActivate;
    public Animator toAnimate;
    public string toAnimateTrigger;
    private AudioSource aud;
    private GameObject logic;
    private GameObject player;
    private AudioSource musicAud;
    /// <summary>
    /// This is zero until the first accepted press and then holds the press time, so the one-time
    /// steps below run only while it is zero.
    /// </summary>
    private float collisionTime;
    public Animator door;
    public float scare;
    void Start() {
        musicAud = GameObject.Find("MUSIC").GetComponent<AudioSource>();
        logic = GameObject.Find("LOGIC");
        player = GameObject.Find("lyra");
        collisionTime = 0;
    }
    public void Press() {
        Debug.Log("PRESS ");
        if (!disabled) {
            if (collisionTime == 0) {
                collisionTime = Time.time;
                logic.GetComponent<NarMgr>().AddNar(audioFiles, toFront, clear, special, specialInd);
                foreach (NarCol col in toDisable) {
                    col.disabled = true;
                    // Turning off the box collider stops this trigger from firing again. The door
                    // trigger is set once for each entry in this loop, so with an empty toDisable
                    // list the door is never told to open.
                    col.GetComponent<BoxCollider>().isTrigger = true;
                    col.GetComponent<BoxCollider>().enabled = false;
                    if (door)
                    {
                        door.SetTrigger("Open");
                    }
                }
                foreach (NarCol col in toEnable) {
                    col.disabled = false;
                }
                foreach (NarPress col in toDisablePress) {
                    col.disabled = true;
                }
                foreach (NarPress col in toEnablePress) {
                    col.disabled = false;
                }
                // Stopping before swapping the clip makes the MUSIC source start the new track
                // from its beginning.
                if (music) {
                    Debug.Log("MUSIC CHANGE TIME");
                    Debug.Log(musicAud);
                    musicAud.Stop();
                    musicAud.clip = music;
                    musicAud.Play();
                }
            }
            if (pressAud) {
                pressAud.Play();
            }
            // Each of the seven script types is checked separately, so an object carrying several
            // of them has every one activated, in this order.
            if(toActivate) {
                SlideDoor s = toActivate.GetComponent<SlideDoor>();
                if (s) {
                    s.Activate();
                }

                WineSpawn w = toActivate.GetComponent<WineSpawn>();
                if(w) {
                    Debug.Log("SPAWWWNN");
                    w.Activate();
                }

                ClothHandler c = toActivate.GetComponent<ClothHandler>();
                if (c) {
                    c.Activate();
                }

                RotDoor d = toActivate.GetComponent<RotDoor>();
                if (d) {
                    d.Activate();
                }

                KnifeLogic k = toActivate.GetComponent<KnifeLogic>();
                if (k) {
                    k.Activate();
                }

                AmuletScript a = toActivate.GetComponent<AmuletScript>();
                if (a) {
                    a.Activate();
                }

                SaveButton savB = toActivate.GetComponent<SaveButton>();
                if(savB) {
                    savB.Activate();
                }
            }
            if (toAnimate)
            {
                toAnimate.SetTrigger(toAnimateTrigger);
            }
            if(scare>0)
            {
                player.GetComponent<lyrascript>().Scare(scare);
            }
        }
    }
}
