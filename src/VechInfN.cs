public class VechInfN : AboutCar
{
    public enum TypeVehicle
    {
        Car = 0,
    }

    public TypeVehicle VehicleType;

    public CrLScrN LifeControlVehicle { get { return LifeControl; } }
}
