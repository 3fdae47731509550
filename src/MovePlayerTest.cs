/*
 * Tracks the player's chosen emotion and whether it is on. LevelManager's powerSwitch steps RAGE,
 * FEAR, JOY, with % 3 wrapping JOY back to RAGE, and the pad's A button toggles the emotion on and
 * off. A trigger contact with an enemy-tagged collider ends the game through LevelManager.
 */
using UnityEngine;

public class MovePlayerTest : MonoBehaviour
{
    Emotions selectedEmotion = Emotions.RAGE;

    bool isEmotionActive = false;

    void Start()
    {
        LevelManager.Instance.powerSwitch += nextEmotion;
        InputManager.Instance.aPadEvent += switchEmotion;
    }

    private void nextEmotion()
    {
        // Steps with ChangeAvatar, so avatar and power agree.
        selectedEmotion = (Emotions)(((int)selectedEmotion + 1) % 3);
    }

    private void switchEmotion()
    {
        isEmotionActive = !isEmotionActive;
    }

    public Emotions getSelectedEmotion()
    {
        return selectedEmotion;
    }

    public bool getIsEmotionActive()
    {
        return isEmotionActive;
    }

    private void OnTriggerEnter(Collider other)
    {
        // An enemy reaching the player ends the game.
        if (other.CompareTag(GlobalConstants.ENEMY))
        {
            LevelManager.Instance.onGameOver();
        }
    }

    private void OnDestroy()
    {
        // Only the InputManager subscription is removed here; powerSwitch belongs to the
        // LevelManager.
        if (InputManager.Instance != null)
        {
            InputManager.Instance.aPadEvent -= switchEmotion;
        }
    }
}
