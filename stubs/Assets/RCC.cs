// Stand-in for the car physics asset (Realistic Car Controller): the settings, the car
// controller, the camera and the scene manager, with only the members the game's scripts use.
// No vehicle physics runs: the fields hold what the scripts set.
using UnityEngine;

public class RCC_Settings
{
    public enum BehaviorType { Simulator, Racing, SemiArcade, Drift, Fun }
    public enum MobileController { TouchScreen, SteeringWheel, Gyro, Joystick }

    public static RCC_Settings Instance { get; } = new RCC_Settings();

    public BehaviorType behaviorType;
    public MobileController mobileController;
}

public static class RCC
{
    public static void SetMobileController(RCC_Settings.MobileController mobileController)
    {
        RCC_Settings.Instance.mobileController = mobileController;
    }
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public enum IndicatorsOn { Off, Right, Left, All }
    public enum WheelType { FWD, RWD, AWD, BIASED }

    public bool canControl = true;
    public bool repairNow;
}

public class RCC_SceneManager
{
    public static RCC_SceneManager Instance { get; } = new RCC_SceneManager();

    public RCC_Camera activePlayerCamera;
}

public class RCC_Camera : MonoBehaviour
{
    public float TPSDistance = 6f;
    public float TPSHeight = 2f;
    public float TPSRotationDamping = 3f;
    public GameObject FireworksGmobject;
    public int cameraSwitchCount;

    void OnEnable()
    {
        RCC_SceneManager.Instance.activePlayerCamera = this;
    }

    void OnDisable()
    {
        if (RCC_SceneManager.Instance.activePlayerCamera == this)
            RCC_SceneManager.Instance.activePlayerCamera = null;
    }
}
