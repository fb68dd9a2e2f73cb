/// <summary>
/// Lists the car prefab variants: Model, Wrecked and Game, numbered 0 to 2.
/// </summary>
public enum PrefabTypeCar
{
    Model = 0,
    Wrecked,
    Game,
}
