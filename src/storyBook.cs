using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Moves from startP to endP over moveLen seconds, then loads the game scene.
/// </summary>
public class storyBook : MonoBehaviour
{
    private Animation anim;
    public Vector3 startP;
    public Vector3 endP;
    public float moveLen;
    private float startTime;
    // Start is called before the first frame update
    void Start()
    {
        startTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // Lerp clamps per to 1, so the object holds at endP on the frame the scene loads.
        float per = (Time.time - startTime) / moveLen;
        transform.position = Vector3.Lerp(startP, endP, per);
        if (per >= 1)
        {
            SceneManager.LoadScene("myscene2");
        }
    }
}
