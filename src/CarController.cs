using UnityEngine;

/// <summary>
/// Drives the car at the speed the player asks for while he is in it. A car is ridden by the player,
/// or by its traffic AI while that is on.
/// </summary>
public class CarController : MonoBehaviour
{
    public float speed;
    public bool repairNow;

    private float input;

    public bool IsCarRiding()
    {
        return PlCtrl.I.CarControl.IsPlayerCar(GetComponent<AboutCar>()) || GetComponent<TScarsAITraff>().enabled;
    }

    public void SetInput(float value)
    {
        input = value;
    }

    public void ResetInput()
    {
        input = 0;
    }

    private void Update()
    {
        Rigidbody rb = GetComponent<Rigidbody>();
        if (PlCtrl.I.CarControl.IsPlayerCar(GetComponent<AboutCar>())) rb.velocity = Vector3.forward * input;
        speed = rb.velocity.magnitude;
    }
}
