/*
 * Turns pad button presses into events. Each Update raises the event of every joystick button that
 * went down that frame, so subscribers need not poll.
 */
using System;
using UnityEngine;

public class InputManager : Singleton<InputManager>
{
    public event Action aPadEvent, bPadEvent, lbPadEvent, rbPadEvent, startPadEvent, backPadEvent;

    protected override void Awake()
    {
        base.Awake();
        // Kept across scene loads, so the instance made with the menu keeps serving the level.
        DontDestroyOnLoad(gameObject);
    }

    private void Update()
    {
        // Buttons of the XInput pad.
        if (Input.GetKeyDown(KeyCode.JoystickButton0))
            aPadEvent?.Invoke();
        if (Input.GetKeyDown(KeyCode.JoystickButton1))
            bPadEvent?.Invoke();
        if (Input.GetKeyDown(KeyCode.JoystickButton4))
            lbPadEvent?.Invoke();
        if (Input.GetKeyDown(KeyCode.JoystickButton5))
            rbPadEvent?.Invoke();
        if (Input.GetKeyDown(KeyCode.JoystickButton7))
            startPadEvent?.Invoke();
        if (Input.GetKeyDown(KeyCode.JoystickButton6))
            backPadEvent?.Invoke();
    }
}
