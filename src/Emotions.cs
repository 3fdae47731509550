/// <summary>
/// Same order as ChangeAvatar's power cycle: 0 rage, 1 fear, 2 joy.
/// </summary>
public enum Emotions
{
    RAGE,
    FEAR,
    JOY
}
