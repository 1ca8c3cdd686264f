/*
 * Update works in a fixed order each frame: the scare fall and fade, camera distance, the E-key
 * interaction, then movement, the jump and mouse look. Several keys each overwrite the whole
 * velocity, so the last key checked wins, and vertical speed is restored unless a jump applies.
 * Other scripts drive it through Grab, useHorn, Activate and Scare. Start needs objects named
 * BlackOut, camTarg, Main Camera, Special Camera and oatTarget.
 */
using System.Collections; 
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
/* a script for everying lyra, all in one like a clown
 */
/// <summary>
/// Player controller: movement, camera clipping, interaction with E, the oat scene walk and the
/// scare death.
/// </summary>
public class lyrascript : MonoBehaviour
{
    Rigidbody m_Rigidbody;
    float m_Speed;
    float m_rot;
    float m_jump;

    Transform camRot;
    bool pressingE;
    Transform cam;
    public float reachDist = 480f;
    /// <summary>
    /// The farthest the camera sits behind camTarg, which is also the length of the clipping ray.
    /// </summary>
    private float camDistPast = 4.5f;
    public bool moving;
    /// <summary>
    /// Set by Grab and cleared only when a held WinePickup is thrown with E; a knife or amulet
    /// stays held.
    /// </summary>
    public GameObject holding;
    bool oatRoom;
    public Transform oatTarget;
    public AudioSource lyraAudio;

    bool scared;
    CanvasRenderer blackOut;

    // Start is called before the first frame update
    void Start()
    {
        blackOut = GameObject.Find("BlackOut").GetComponent<CanvasRenderer>();
        blackOut.SetAlpha(0f);
        m_Rigidbody = GetComponent<Rigidbody>();
        m_Speed = 9;
        m_rot = 100;
        m_jump = 12f;
        Cursor.lockState = CursorLockMode.Locked;
        camRot = GameObject.Find("camTarg").GetComponent<Transform>();
        cam = GameObject.Find("Main Camera").GetComponent<Transform>();
        cam.LookAt(camRot);
        Transform cam2 = GameObject.Find("Special Camera").GetComponent<Transform>();
        cam2.LookAt(camRot);
        pressingE = false;
        moving = false;
        oatRoom = false;
        oatTarget = GameObject.Find("oatTarget").transform;
        ParticleSystem.EmissionModule effect = camRot.Find("lyramagic").GetComponent<ParticleSystem>().emission;
        effect.enabled = false;
        camRot.Find("lyralight").GetComponent<Light>().enabled = false;
    }
    /// <summary>
    /// Tries WinePickup, then KnifeLogic, then AmuletScript, calls Grab on the first one found and
    /// stores obj; if none is found it returns false and leaves holding unchanged.
    /// </summary>
    public bool Grab(GameObject obj)
    {
        WinePickup script = obj.GetComponent<WinePickup>();
        if (script)
        {
            script.Grab();
            holding = obj;
            return true;
        }
        else
        {
            KnifeLogic knife = obj.GetComponent<KnifeLogic>();
            if (knife)
            {
                knife.Grab();
                holding = obj;
                return true;
            }
            else
            {
                Debug.Log("PLAYER GRAB");
                AmuletScript amu = obj.GetComponent<AmuletScript>();
                if(amu)
                {
                    amu.Grab();
                    holding = obj;
                    return true;
                }
            }
        }
        return false;
    }

    // Update is called once per frame
    void Update()
    {
        if(scared)
        {
            // Rolls at 60 degrees per second until z reaches 90, about 1.5 s from upright. It then
            // raises BlackOut alpha by one per second and reloads myscene2 once alpha reaches 1.
            if(transform.eulerAngles.z < 90)
            {
                transform.Rotate(0, 0, 60f * Time.deltaTime);
            }
            else
            {
                if(blackOut.GetAlpha() < 1)
                {
                    blackOut.SetAlpha(blackOut.GetAlpha() + 1f * Time.deltaTime);
                }
                else
                {
                    SceneManager.LoadScene("myscene2");
                }
            }
        }

        /* Handling Camera Rotations andos on.. */
        RaycastHit hit;
        // A backward ray from camTarg pulls the camera in to the hit distance, so geometry cannot
        // sit between the camera and the player; with no hit, the camera sits at 4.5.
        if (Physics.Raycast(camRot.transform.position, -cam.transform.TransformDirection(Vector3.forward), out hit, camDistPast))
        {
            Debug.DrawRay(camRot.transform.position, -cam.transform.TransformDirection(Vector3.forward) * hit.distance, Color.yellow, 44f);
            cam.transform.localPosition = new Vector3(0, 0, hit.distance);
        }
        else
        {
            Debug.DrawRay(camRot.transform.position, cam.transform.TransformDirection(Vector3.forward) * -camDistPast, Color.red, 44f);
            cam.transform.localPosition = new Vector3(0, 0, camDistPast);
        }


        if (Input.GetKey(KeyCode.E))
        {
            // Acts once per press; holding E does nothing more until the key is released.
            if (!pressingE)
            {
                pressingE = true;
                // The throw happens before the reach ray, so a single press can both throw a wine
                // pickup and press a NarPress.
                if(holding)
                {
                    WinePickup script = holding.GetComponent<WinePickup>();
                    if (script)
                    {
                        script.Throw();
                        holding = null;
                    }
                }
                GetComponent<AudioSource>().Play();
                RaycastHit hit2;
                // Only a NarPress on the hit object responds to the reach ray.
                if (Physics.Raycast(camRot.transform.position, cam.transform.TransformDirection(Vector3.forward), out hit2, reachDist))
                {
                    Debug.DrawRay(camRot.transform.position, cam.transform.TransformDirection(Vector3.forward) * hit2.distance, Color.yellow, 44f);
                    Debug.Log("Did Hit");
                    NarPress np = hit2.transform.gameObject.GetComponent<NarPress>();
                    if (np != null)
                    {
                        np.Press();
                        
                    }
                }
                else
                { //DEBUG SHIT
                    Debug.DrawRay(camRot.transform.position, cam.transform.TransformDirection(Vector3.forward) * reachDist, Color.yellow, 44f);
                    Debug.Log("Did not Hit");
                    Debug.Log(camRot.transform.position);
                    Debug.Log(cam.transform.TransformDirection(Vector3.forward));
                }
            }
        }
        else
        {
            pressingE = false;
        }
        /* Handling Character Rotations and such ayayayayayayayayayayayA */
        float yVelocity = m_Rigidbody.velocity.y;
        // Vertical speed is saved before the key branches replace the whole velocity and is
        // restored in the jump check's else branch, so walking does not cancel falling.
        moving = false;
        // In oat mode the player walks automatically until within 5 units of oatTarget, and W is
        // ignored; walking forward means moving along -transform.forward.
        bool oatDist = Vector3.Distance(transform.position, oatTarget.transform.position) > 5;
        if ((Input.GetKey(KeyCode.W) && !oatRoom) || (oatRoom && oatDist))
        {
            m_Rigidbody.velocity = -transform.forward * m_Speed;
            moving = true;
        }
        if (!oatRoom) /* Forward/Strafe movement doesn't function during oat final */
        {
            if (Input.GetKey(KeyCode.S))
            {
                m_Rigidbody.velocity = transform.forward * m_Speed;
                moving = true;
            }
            if (Input.GetKey(KeyCode.D))
            {
                m_Rigidbody.velocity = transform.right * -m_Speed;
                moving = true;
            }
            if (Input.GetKey(KeyCode.A))
            {
                m_Rigidbody.velocity = transform.right * m_Speed;
                moving = true;
            }
        }
        else
        { //OATED
            // The look direction runs from oatTarget to the player, so the -forward walk points at
            // the target; within 5 units the negated pitch is applied as well.
            Vector3 tempRot = Quaternion.LookRotation(transform.position - oatTarget.transform.position).eulerAngles;
            if (oatDist)
            {
                transform.eulerAngles = new Vector3(0, tempRot.y, 0);
            }
            else
            {
                transform.eulerAngles = new Vector3(-tempRot.x, tempRot.y, 0);
            }
        }
        Debug.DrawRay(transform.position + Vector3.up * 0.05f + transform.forward * 0.5f, -Vector3.up * 0.6f, Color.yellow, 44);
        Debug.DrawRay(transform.position + Vector3.up * 0.05f + transform.forward * 0.5f, -Vector3.up * 0.2f, Color.red, 44);


        // Two 0.6-unit downward rays from just above the feet, one of them 0.5 forward, act as the
        // ground check; a jump replaces the whole velocity with 12 along transform.up.
        if (Input.GetKey(KeyCode.Space) && (Physics.Raycast(transform.position + Vector3.up * 0.05f + transform.forward * 0.5f, -Vector3.up, out hit, 0.6f) || Physics.Raycast(transform.position + Vector3.up * 0.05f, -Vector3.up, out hit, 0.6f)))
        // The Jump
        {
            m_Rigidbody.velocity = transform.up * m_jump;
        }
        else
        {
            m_Rigidbody.velocity = new Vector3(m_Rigidbody.velocity.x, yVelocity, m_Rigidbody.velocity.z);
        }
        Vector3 cameraRot = camRot.eulerAngles;
        // Mouse Y adds to camTarg's pitch with no clamp, and Mouse X yaws the body in world space.
        cameraRot.x += Input.GetAxis("Mouse Y");

        camRot.eulerAngles = cameraRot;
        
        transform.Rotate(Vector3.up * Input.GetAxis("Mouse X"), Space.World);
    }

    public void Activate() //after the oatscene
    {
        oatRoom = true;
    }

    public void useHorn()
    {
        GetComponent<AudioSource>().Play();
        ParticleSystem effect = camRot.Find("lyramagic").GetComponent<ParticleSystem>();
        effect.Clear();
        ParticleSystem.EmissionModule effect2 = effect.emission;
        effect2.enabled = true;

        camRot.Find("lyralight").GetComponent<Light>().enabled = true;
    }
    void DoDelayRun(float delayTime)
    {
        StartCoroutine(DelayRun(delayTime));
    }

    private IEnumerator DelayRun(float delayTime)
    {
        Debug.Log("Waiting");
        yield return new WaitForSeconds(delayTime);
        // Ending oat mode here stops the automatic walk before the fall begins.
        oatRoom = false;
        scared = true;
    }

    /// <summary>
    /// FireTest passes 6 and NarCol passes scareTime; the fall starts after that many seconds.
    /// </summary>
    public void Scare(float delay = 0)
    {
        DoDelayRun(delay);
    }
}
