using UnityEngine;

/// <summary>
/// Collapses the cloth, opens the door and starts the particle burst together.
/// </summary>
public class ClothHandler : MonoBehaviour
{
    public Animator doorAnim;
    public ParticleSystem pSys;
    // Start is called before the first frame update
    void Start()
    {
        ParticleSystem.EmissionModule effect = pSys.emission;
        effect.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Clearing first removes any particles left over before emission restarts.
    /// </summary>
    public void Activate()
    {
        this.GetComponent<Animator>().SetTrigger("Collapse");
        doorAnim.SetTrigger("Open");
        pSys.Clear();
        ParticleSystem.EmissionModule effect = pSys.emission;
        effect.enabled = true;
    }
}
