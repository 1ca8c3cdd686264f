using UnityEngine;

/// <summary>
/// Creates a new bottle from the wine prefab and puts it straight into the player's hands.
/// </summary>
public class WineSpawn : MonoBehaviour
{
    public GameObject wine;
    private lyrascript playerSc;
    // Start is called before the first frame update
    void Start()
    {
        playerSc = GameObject.Find("lyra").GetComponent<lyrascript>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Activate()
    {
        Debug.Log("SPAWNNNN");
        // Each Activate makes another bottle; repeated presses spawn more.
        GameObject spawn = Instantiate(wine);
        playerSc.Grab(spawn);
    }
}
