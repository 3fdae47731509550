/*
 * Debug component that subscribes logging handlers to InputManager gamepad events in Start and
 * removes them in OnDestroy, writing one console line per button press.
 */
using UnityEngine;

public class InputManagerTester : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // A and B each have their own message, while the shoulder, start and back buttons share
        // genericTest.
        InputManager.Instance.aPadEvent += logPad;
        InputManager.Instance.bPadEvent += logPadb;
        InputManager.Instance.lbPadEvent += genericTest;
        InputManager.Instance.rbPadEvent += genericTest;
        InputManager.Instance.startPadEvent += genericTest;
        InputManager.Instance.backPadEvent += genericTest;
    }

    /// <summary>
    /// logSpace through logD are not subscribed in this class.
    /// </summary>
    public void logSpace()
    {
        Debug.Log("spacebar");
    }

    public void logW()
    {
        Debug.Log("w");
    }

    public void logS()
    {
        Debug.Log("s");
    }

    public void logA()
    {
        Debug.Log("a");
    }

    public void logD()
    {
        Debug.Log("d");
    }

    public void logPad()
    {
        Debug.Log("a dal pad");
    }

    public void logPadb()
    {
        Debug.Log("b dal pad");
    }

    public void genericTest()
    {
        Debug.Log("genericTest dal pad");
    }

    public void OnDestroy()
    {
        // The guard skips removal when the InputManager is already gone; each removal below
        // mirrors a subscription in Start, and an added subscription needs a matching removal or
        // the manager keeps calling into this destroyed component.
        if(InputManager.Instance != null)
        {
            InputManager.Instance.aPadEvent -= logPad;
            InputManager.Instance.bPadEvent -= logPadb;
            InputManager.Instance.lbPadEvent -= genericTest;
            InputManager.Instance.rbPadEvent -= genericTest;
            InputManager.Instance.startPadEvent -= genericTest;
            InputManager.Instance.backPadEvent -= genericTest;
        }
    }
}
