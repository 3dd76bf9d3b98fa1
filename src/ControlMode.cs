using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


/// <summary>
/// Control mode.
/// </summary>
public enum ControlMode
{
    /// <summary>
    /// Starts at 1, so default(ControlMode), which is 0, matches no named member.
    /// </summary>
    simple = 1,
    touch = 2
}
