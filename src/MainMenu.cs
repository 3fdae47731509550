/*
 * Plays menu music, starts the first level when gamepad A raises aPadEvent, and offers a quit
 * action.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        InputManager.Instance.aPadEvent += newGame;

        SoundManager.Instance.playMenuMusic();
    }

    public void newGame()
    {
        SceneManager.LoadScene(GlobalConstants.FIRSTLEVEL);

        // Switches to game music right after the load call.
        SoundManager.Instance.playGameMusic();
    }

    private void OnDestroy()
    {
        // Removes the handler so a later A press no longer calls newGame.
        InputManager.Instance.aPadEvent -= newGame;
    }


    public void quit()
    {
        Application.Quit();
    }
}
