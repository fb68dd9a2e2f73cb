using UnityEngine.Events;

/// <summary>
/// The car the player drives: while he drives it, it is tagged "Player" and is what he moves.
/// </summary>
[System.Serializable]
public class PlayerCarControl
{
    public event UnityAction<VechInfN> InVeh;
    public event UnityAction<VechInfN> OutVeh;

    private VechInfN car;

    public bool IsPlayerCar(AboutCar about)
    {
        return car != null && about == car;
    }

    public void GetInVehicle(VechInfN vehicle)
    {
        GetOutOfVehicle();
        car = vehicle;
        car.GO.tag = "Player";
        PlScrN.CurrentObjectPlayerControl = car.TF;
        if (InVeh != null) InVeh(car);
    }

    public void GetOutOfVehicle()
    {
        if (car == null) return;
        VechInfN vehicle = car;
        car = null;
        vehicle.GO.tag = "Untagged";
        vehicle.Controller.ResetInput();
        PlScrN.Info.transform.position = vehicle.TF.position;
        PlScrN.CurrentObjectPlayerControl = PlScrN.Info.transform;
        if (OutVeh != null) OutVeh(vehicle);
    }
}
