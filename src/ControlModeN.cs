using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Control mode.
/// </summary>
public enum ControlModeN
{
    /// <summary>
    /// Same numbers as ControlMode, so casting between the two keeps the meaning.
    /// </summary>
    simple = 1,
    touch = 2
}
