using UnityEngine;

/// <summary>
/// Knife the player can carry; holding it changes how bats react.
/// </summary>
public class KnifeLogic : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Reparenting keeps the world pose until the fixed local offset and rotation place the knife
    /// on the player.
    /// </summary>
    public void Grab()
    {
        GameObject player = GameObject.Find("lyra");
        GetComponent<AudioSource>().Play();
        this.transform.SetParent(player.transform, true);
        this.transform.localPosition = new Vector3(0, 2.24f, -1.5f);
        this.transform.localRotation = Quaternion.Euler(0, 90, 0);
    }

    public void Activate()
    {
        GameObject.Find("lyra").GetComponent<lyrascript>().Grab(this.gameObject);
        // The collider is disabled so the knife cannot be picked up again.
        this.GetComponent<BoxCollider>().enabled = false;
    }
}
