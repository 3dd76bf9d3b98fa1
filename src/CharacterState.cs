/// <summary>
/// Five character movement states, Idle through Jumping, valued 0 to 4 by default.
/// </summary>
public enum CharacterState
{
    Idle,
    Walking,
    Trotting,
    Running,
    Jumping
}
