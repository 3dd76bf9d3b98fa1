using UnityEngine;

/// <summary>
/// The level HUD: the player car it follows, the parachute button, the tutorial and failure
/// panels, and the stunt score.
/// </summary>
public class BikeUIController : MonoBehaviour
{
    public Transform target;

    public GameObject ParachteOpenBtn;
    public GameObject ParachteOpenBtnObjj;
    public GameObject Camera360TutPanel;
    public GameObject LevelFailedPanel;
    public GameObject GamePlayScoreGivenobjj;

    public int Score;

    public void setTarget(Transform newTarget)
    {
        target = newTarget;
    }
}
