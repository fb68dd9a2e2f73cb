using UnityEngine;

/// <summary>
/// A car's parts, read from its own object.
/// </summary>
public class AboutCar : MonoBehaviour
{
    public GameObject GO { get { return gameObject; } }
    public Transform TF { get { return transform; } }
    public Rigidbody RB { get { return GetComponent<Rigidbody>(); } }
    public CarController Controller { get { return GetComponent<CarController>(); } }
    public CrLScrN LifeControl { get { return GetComponent<CrLScrN>(); } }
    public CarDetails Details { get { return GetComponent<CarDetails>(); } }
}
