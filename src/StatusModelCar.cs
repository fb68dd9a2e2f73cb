/// <summary>
/// Enums for which entrant a trigger zone accepts and whether control is by user or AI.
/// </summary>
public enum TypeEnterTriggerZone
{
    Player = 0,
    PlayerCar = 1,
    PlayerOrPlayerCar = 2,
    Unique = 3

}


public enum TypePlayerControl
{
    UserControl = 0,
    AIControl = 1,
}
