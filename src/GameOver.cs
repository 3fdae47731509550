/*
 * On the level manager's gameOver event, hides the HUD, fades the game-over panel in and then
 * reloads the current scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
    public GameObject HUDPanel;
    public GameObject gameOverPanel;

    private CanvasGroup cg;

    void Start()
    {
        // Subscribing in Start relies on LevelManager.Instance being set by then.
        LevelManager.Instance.gameOver += showGameOverPanel;

        cg = gameOverPanel.GetComponent<CanvasGroup>();

        cg.alpha = 0;
    }

    private void showGameOverPanel()
    {
        StartCoroutine(fadeInOut());
    }

    IEnumerator fadeInOut()
    {
        HUDPanel.SetActive(false);

        // Steps of 0.01 per frame take about 100 frames to reach full opacity.
        while (cg.alpha < 1)
        {
            cg.alpha += 0.01f;
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForSeconds(0.5f);

        HUDPanel.SetActive(true);

        // Reloads the active scene by build index.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

    }

    private void OnDestroy()
    {
        // The null check covers a manager that is destroyed first during teardown.
        if(LevelManager.Instance != null)
        {
            LevelManager.Instance.gameOver -= showGameOverPanel;
        }
    }
}
