// Stand-in for Realistic Car Controller: the car, settings, camera and dashboard state the scripts
// read and set. A car physics package is not rebuilt.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    /// <summary>The active car: the last one woken.</summary>
    public static RCC_CarControllerV3 instance;

    /// <summary>1 forward, -1 reverse.</summary>
    public int direction = 1;
    public float speed;
    public float handbrakeInput;

    void Awake() { instance = this; }
}

public class RCC_Settings
{
    static RCC_Settings settings;
    public static RCC_Settings instance { get { return settings ?? (settings = new RCC_Settings()); } }

    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering = true;
}

public class RCC_Camera : MonoBehaviour
{
    public float TPSDistance = 6f;
    public float TPSHeight = 2f;
}

public class RCC_UIDashboardButton : MonoBehaviour
{
    public static bool cameraangle;
}
