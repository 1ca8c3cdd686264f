/*
 * Acts as a narration trigger volume: the player entering, or leaving past a door, calls runStuff.
 * That queues this trigger's clips with the NarMgr on LOGIC and flips the disabled flags of the
 * linked NarCol and NarPress objects. It can also swap the music, fire an animator trigger,
 * activate known components on toActivate and schedule a scare. The triggers named introVoice,
 * kitchenVoice and stormVoice choose other clip sets from the SaveManager load count. Objects
 * named MUSIC, LOGIC and lyra must exist when Start runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NarCol : MonoBehaviour
{
    public AudioClip[] audioFiles;
    public AudioClip[] altAudioFiles;

    public AudioClip[] altAudioFiles2;
    public bool toFront;
    public bool clear;
    public int specialInd;
    public int altSpecialInd;

    public int altSpecialInd2;

    public AudioSource altSpecial2;
    public AudioSource altSpecial;
    public AudioSource special;

    /// <summary>
    /// While true, runStuff does nothing; other triggers set and clear this flag through their
    /// toDisable and toEnable arrays.
    /// </summary>
    public bool disabled;
    public NarCol[] toDisable;
    public NarCol[] toEnable;

    public AudioClip music;

    public NarPress[] toDisablePress;

    public NarPress[] toEnablePress;

    public Animator toAnimate;
    public string toAnimateTrigger;

    public GameObject toActivate;
    public GameObject door;
    public BoxCollider openCollider;

    AudioSource aud;

    GameObject logic;
    GameObject player;
    AudioSource musicAud;
    /// <summary>
    /// Zero until the trigger first fires, then the time it fired; a nonzero value keeps runStuff
    /// from firing again.
    /// </summary>
    float collisionTime;
    public float scareTime;

    public float delayEnable;
    // Start is called before the first frame update
    void Start()
    {
        musicAud = GameObject.Find("MUSIC").GetComponent<AudioSource>();
        logic = GameObject.Find("LOGIC");
        player = GameObject.Find("lyra");

        collisionTime = 0;
    }

    private void OnTriggerExit(Collider target)
    {
        Debug.Log("EXIT TRIGGER");
        // Doors with their own open collider are never closed here, and only the player closes one.
        if (door != null && openCollider == null && target.gameObject == player)
        {
            //closing door... but only close it if player gotto exit it.
            float doorDistance = Vector3.Distance(player.transform.position, door.transform.position + door.transform.forward);
            // Measures the player's distance to points one unit in front of and one unit behind
            // the door; the door closes only when the player is nearer the front point.
            float doorDistance2 = Vector3.Distance(player.transform.position, door.transform.position - door.transform.forward);
            Debug.Log(doorDistance);
            Debug.Log(doorDistance2);
            if (doorDistance < doorDistance2)
            {
                //close
                this.door.GetComponent<Animator>().SetTrigger("Close");
                // Making the box solid blocks the doorway behind the player, and it also stops
                // trigger events from this box.
                GetComponent<BoxCollider>().isTrigger = false;
                this.door.GetComponent<AudioSource>().Play();
                runStuff(target);

            }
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
        Debug.Log("STUPID DELAY ENABLE");
        // The NarCol objects in toEnable are re-enabled delayEnable seconds after this trigger
        // fired, while toDisable and the NarPress lists change at once.
        foreach (NarCol col1 in toEnable)
        {
            col1.disabled = false;
        }
    }

    void runStuff(Collider target)
    {
        Debug.Log("COLLISION " + target.gameObject.name + "  " + player.name + "  " + collisionTime.ToString());
        if (target.gameObject == player)
        {
            if (collisionTime == 0 && !this.disabled)
            {
                if (gameObject.name == "introVoice")
                {
                    SaveManager script = logic.GetComponent<SaveManager>();
                    // loads modulo 3 picks the intro set: for example, 4 gives 1 and
                    // altAudioFiles, 5 gives 2 and altAudioFiles2, and 6 gives 0 and keeps
                    // audioFiles.
                    if (script.loads % 3 == 1)
                    {
                        audioFiles = altAudioFiles;
                    }
                    else if (script.loads % 3 == 2)
                    {
                        audioFiles = altAudioFiles2;
                    }
                    script.SaveFile();
                }
                else if (gameObject.name == "kitchenVoice")
                {
                    SaveManager script = logic.GetComponent<SaveManager>();
                    // An odd count uses the alternate clips and the alternate special source, and
                    // the count is then raised and saved; for example, loads 3 plays the
                    // alternates and stores 4.
                    if (script.loads % 2 == 1)
                    {
                        //RedoIntro
                        this.audioFiles = this.altAudioFiles;
                        this.special = this.altSpecial;
                    }
                    script.loads += 1;
                    script.SaveFile();
                }
                else if (gameObject.name == "stormVoice")
                {
                    SaveManager script = logic.GetComponent<SaveManager>();
                    // An even count takes altAudioFiles and an odd count takes altAudioFiles2;
                    // this branch reads the count but does not save it.
                    if (script.loads % 2 == 0)
                    {
                        audioFiles = altAudioFiles;
                    }
                    else
                    {
                        audioFiles = altAudioFiles2;
                    }
                }
                Debug.Log("COLLIION");
                Debug.Log(logic);
                collisionTime = Time.time;
                logic.GetComponent<NarMgr>().AddNar(this.audioFiles, this.toFront, this.clear, this.special, this.specialInd);

                foreach (NarCol col1 in toDisable)
                {
                    col1.disabled = true;
                }
                foreach (NarPress press in toEnablePress)
                {
                    press.disabled = false;
                }
                foreach (NarPress press in toDisablePress)
                {
                    press.disabled = true;
                }
                DoDelayRun(delayEnable);
                if (music)
                {
                    Debug.Log("MUSIC CHANGE TIME");
                    Debug.Log(musicAud);
                    musicAud.Stop();
                    musicAud.clip = music;
                    musicAud.Play();
                }
                if (toAnimate)
                {
                    toAnimate.SetTrigger(toAnimateTrigger);
                }
                if (toActivate)
                {
                    // Each known component is checked separately, so an object carrying several of
                    // them has every one activated, in this order.
                    changeattack bat = toActivate.GetComponent<changeattack>();
                    if (bat)
                    {
                        bat.Activate();
                    }
                    SlideDoor door = toActivate.GetComponent<SlideDoor>();
                    if (door)
                    {
                        door.Activate();
                    }
                    // This local hides the player field only inside the block; the scare below
                    // uses the field again.
                    lyrascript player = toActivate.GetComponent<lyrascript>();
                    if(player)
                    {
                        player.Activate();
                    }
                    BatManager batMan = toActivate.GetComponent<BatManager>();
                    if(batMan)
                    {
                        batMan.Activate();
                    }
                    DarknessSwitcher darkness = toActivate.GetComponent<DarknessSwitcher>();
                    if (darkness)
                    {
                        darkness.Activate();
                    }
                    LunaFlip flippy = toActivate.GetComponent<LunaFlip>();
                    if (flippy)
                    {
                        flippy.Activate();
                    }
                    lunafipper fipper = toActivate.GetComponent<lunafipper>();
                    if(fipper)
                    {
                        fipper.Activate();
                    }
                }
                if(scareTime > 0)
                {
                    player.GetComponent<lyrascript>().Scare(scareTime);
                }
            }
        }
    }

    /// <summary>
    /// Entry fires only when there is no door or there is an openCollider; a door without one is
    /// handled on exit instead.
    /// </summary>
    private void OnTriggerEnter(Collider target)
    {
        if(door == null || openCollider != null)
        {
            //opening door, if there is an open trigger...and is open.
            if(openCollider != null && !disabled)
            {
                // Opens the door and turns off openCollider; when disabled is true the door stays
                // shut, and the runStuff call below returns without effect.
                this.door.GetComponent<Animator>().SetTrigger("Open");
                openCollider.isTrigger = true;
                openCollider.enabled = false;
                this.door.GetComponent<AudioSource>().Play();
                runStuff(target);
            }
            runStuff(target);
        }


    }

}
