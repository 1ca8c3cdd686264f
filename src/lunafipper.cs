/*
 * Does what LunaFlip does, except that the DarknessSwitcher on lunadark is found once in Start.
 * Activate turns this object 180 degrees about y and triggers that switcher. Five seconds later it
 * loads outroscene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class lunafipper : MonoBehaviour
{
    DarknessSwitcher dSwitch;
    // Start is called before the first frame update
    void Start()
    {
        // Since the lookup runs in Start, lunadark has to be active when the scene begins.
        dSwitch = GameObject.Find("lunadark").GetComponent<DarknessSwitcher>();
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
        Debug.Log("THIS SHOULD TRIGGER WINTIMERER??!?!ssssssssssssssss");
        this.gameObject.transform.Rotate(0, 180, 0);
        dSwitch.Activate();

        DoDelayRun(5);
    }
}
