/*
 * String constants for scene names and object tags shared across the gameplay scripts.
 */
using UnityEngine;

public class GlobalConstants
{
    /// <summary>
    /// Scene loaded by the main menu's new game action.
    /// </summary>
    public const string FIRSTLEVEL = "TutorialLight";
    public const string MAINMENU = "MainMenu";
    public const string PLAYER = "Player";
    public const string ENEMY = "Enemy";
    public const string POWERUPS = "PowerUps";
}
