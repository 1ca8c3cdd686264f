/*
 * Activate looks up the DarknessSwitcher on the object named lunadark, turns this object 180
 * degrees about y and triggers the switcher. Five seconds later it loads the scene named
 * outroscene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class LunaFlip : MonoBehaviour
{
    
    DarknessSwitcher dSwitch;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void DoDelayRun(float delayTime)
    {
        StartCoroutine(DelayRun(delayTime));
    }

    private IEnumerator DelayRun(float delayTime)
    {
        Debug.Log("Waiting");
        yield return new WaitForSeconds(delayTime);
        Debug.Log("THIS SHOULD TRIGGER THIS WINNNNNn>??!?!");
        SceneManager.LoadScene("outroscene");
    }

    public void Activate()
    {
        // The lookup runs at activation rather than in Start, so lunadark must exist and be active
        // when Activate is called.
        dSwitch = GameObject.Find("lunadark").GetComponent<DarknessSwitcher>();
        this.gameObject.transform.Rotate(0, 180, 0);
        dSwitch.Activate();
        DoDelayRun(5);
    }
}
