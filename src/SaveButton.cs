using UnityEngine;

public class SaveButton : MonoBehaviour
{
    SaveManager sm;
    // Start is called before the first frame update
    void Start()
    {
        sm = GameObject.Find("LOGIC").GetComponent<SaveManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Pressing this clears saved progress through the LOGIC SaveManager.
    /// </summary>
    public void Activate()
    {
        Debug.Log("RESET SAVE");
        sm.ResetSave();
    }
}
