using UnityEngine;

/// <summary>
/// Empty component; it has no behaviour beyond existing on its object.
/// </summary>
public class BathroomHandler : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
