using UnityEngine;
using UnityEngine.UI;

public class InteractableFeedback : MonoBehaviour
{
    public GameObject parent;

    public GameObject feedbackPrefab;

    GameObject prefabInstance;
    // Start is called before the first frame update
    void Start()
    {
        LevelManager.Instance.enterInteractionArea += onEnterInteractionArea;
        LevelManager.Instance.exitInteractionArea += onExitInteractionArea;
    }

    private void onEnterInteractionArea()
    {
        // One instance at a time, so an exit always finds the one on screen.
        if (prefabInstance == null)
            prefabInstance = Instantiate(feedbackPrefab, parent.transform);
    }

    private void onExitInteractionArea()
    {
        // An exit without a live instance does nothing.
        if (prefabInstance != null)
        {
            Destroy(prefabInstance);
        }
    }
}
