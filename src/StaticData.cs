public class StaticData
{
    /// <summary>
    /// Russian texts when true.
    /// </summary>
    public static bool RUL;
    public static PlayerData PD = new PlayerData();
    public static float MinRenderSqrDistance = 0f;
    public static float MaxRenderSqrDistance = 1000000f;
}
