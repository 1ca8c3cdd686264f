using UnityEngine;

/// <summary>
/// Swings rotPoint about Y until its euler angle reaches 90, then stops the sound.
/// </summary>
public class RotDoor : MonoBehaviour
{
    private float startTime;
    public Transform rotPoint;
    public float speed;
    public Collider disableCollider;
    // Start is called before the first frame update
    void Start()
    {
        startTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (startTime != 0)
        {
            // Euler Y is read in 0 to 360, so a start at or above 90 stops on the first frame.
            if (rotPoint.rotation.eulerAngles.y < 90) {
                rotPoint.Rotate(0, speed * Time.deltaTime, 0);
            } else {
                GetComponent<AudioSource>().Stop();
                startTime = 0;
            }
        }
    }

    public void Activate() {
        startTime = Time.time;
        GetComponent<AudioSource>().Play();
    }
}
