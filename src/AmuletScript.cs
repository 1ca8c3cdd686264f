using UnityEngine;

/// <summary>
/// Amulet the player can pick up through lyrascript.Grab.
/// </summary>
public class AmuletScript : MonoBehaviour
{
    GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("lyra");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Grab()
    {
        Debug.Log("AMULET GRAB");
        // Same carry offset as the knife; the rotation is left as it was.
        this.transform.SetParent(player.transform, true);
        this.transform.localPosition = new Vector3(0, 2.24f, -1.5f);
        GetComponent<AudioSource>().Play();
    }

    public void Activate()
    {
        Debug.Log("AMULET ACTIVATE");
        player.GetComponent<lyrascript>().Grab(this.gameObject);
    }
}
