// Stand-in for the car-physics package (not its code): the vehicle controller, the dashboard's
// binding to it and the enter/exit switch. No car is simulated; getting in or out turns the
// vehicle's controller on or off.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
}

public class RCC_DashboardInputs : MonoBehaviour
{
    public RCC_CarControllerV3 currentCarController;
}

public class RCCEnterExitCar : MonoBehaviour
{
    public void GetIn() => GetComponent<RCC_CarControllerV3>().enabled = true;

    public void GetOut() => GetComponent<RCC_CarControllerV3>().enabled = false;
}
