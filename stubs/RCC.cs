// Stand-in for the vehicle physics package (RCC): plain fields and no physics; the speed is what
// the host sets.
using UnityEngine;

public class RCC_Settings
{
	public static RCC_Settings instance = new RCC_Settings();

	public bool useAccelerometerForSteering;

	public bool useSteeringWheelForSteering;
}

public class RCC_Camera : MonoBehaviour
{
	public Transform _playerCar;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	public float speed;
}

public class RCC_UIController : MonoBehaviour
{
	public bool pressing;
}
