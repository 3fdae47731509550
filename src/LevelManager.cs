/*
 * Holds the level's shared state and relays its events. Start subscribes to InputManager's RB, B
 * and LB events: RB and B are raised again as powerSwitch and interaction, while LB flips
 * isKiddoActive, which getActivePlayer reads to pick kiddo or shadow. Other scripts call the
 * public methods to raise the area and gameOver events, or mapEventTrigger to alert enemies.
 * OnDestroy unsubscribes from the InputManager, which is kept across loads.
 */
using System;
using UnityEngine;

public class LevelManager : Singleton<LevelManager>
{
    public Transform kiddo, shadow;

    public bool isKiddoActive = true;

    public event Action powerSwitch, interaction, enterInteractionArea, exitInteractionArea, gameOver;

    void Start()
    {
        // The pad drives the level: RB switches the power, B interacts, LB swaps kiddo and shadow.
        InputManager.Instance.rbPadEvent += onPowerSwitch;
        InputManager.Instance.bPadEvent += onInteraction;
        InputManager.Instance.lbPadEvent += switchPlayer;
    }

    public Transform getActivePlayer()
    {
        return isKiddoActive ? kiddo : shadow;
    }

    private void onPowerSwitch()
    {
        powerSwitch?.Invoke();
    }

    private void onInteraction()
    {
        interaction?.Invoke();
    }

    private void switchPlayer()
    {
        isKiddoActive = !isKiddoActive;
    }

    public void onEnterInteractionArea()
    {
        enterInteractionArea?.Invoke();
    }

    public void onExitInteractionArea()
    {
        exitInteractionArea?.Invoke();
    }

    /// <summary>
    /// Alerts the enemies that wait for the map event.
    /// </summary>
    public void mapEventTrigger()
    {
        // Only components on active objects are found, so an enemy on an inactive object is not
        // alerted.
        foreach (GenericEnemy enemy in FindObjectsOfType<GenericEnemy>())
        {
            if (enemy.onTrigger)
                enemy.triggered();
        }
    }

    public void onGameOver()
    {
        gameOver?.Invoke();
    }

    private void OnDestroy()
    {
        if (InputManager.Instance != null)
        {
            InputManager.Instance.rbPadEvent -= onPowerSwitch;
            InputManager.Instance.bPadEvent -= onInteraction;
            InputManager.Instance.lbPadEvent -= switchPlayer;
        }
    }
}
