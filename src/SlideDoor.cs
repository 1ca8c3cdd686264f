/*
 * Slides the object in a straight line from its Start position by moveLen along moveDir over
 * moveTime seconds after Activate. It plays its sound while moving and, if stopSpecial is set,
 * stops it on arrival.
 */
using UnityEngine;

public class SlideDoor : MonoBehaviour
{
    public float moveLen;
    public Vector3 moveDir;
    public float moveTime;
    private float startTime;
    private AudioSource aud;
    public bool stopSpecial;
    private Vector3 startPos;
    void Start()
    {
        startPos = transform.position;
        startTime = 0;
        aud = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(startTime != 0)
        { 
            // For example, with moveTime 2 and one second elapsed, per is 0.5 and the object sits
            // halfway. A second Activate restarts the slide from the start position.
            float per = (Time.time - startTime) / moveTime;
            if(per < 1)
            {
                transform.position = Vector3.Lerp(startPos, startPos + (moveDir * moveLen), per);
            }
            else
            {
                transform.position = startPos + (moveDir * moveLen);
                if(aud.isPlaying && stopSpecial)
                {
                    aud.Stop();
                }
            }
        }
    }
    public void Activate()
    {
        Debug.Log("ACTIVATE SLIDE");
        startTime = Time.time;
        aud.Play();
    }
}
