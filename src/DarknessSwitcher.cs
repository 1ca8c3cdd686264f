using UnityEngine;

/// <summary>
/// Darkness cover that gives the player light and hides itself.
/// </summary>
public class DarknessSwitcher : MonoBehaviour
{
    lyrascript lyraScript;
    // Start is called before the first frame update
    void Start()
    {
        lyraScript = GameObject.Find("lyra").GetComponent<lyrascript>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Activate()
    {
        lyraScript.useHorn();
        // Once inactive, this object is no longer found by GameObject.Find.
        this.gameObject.SetActive(false);
    }
}
