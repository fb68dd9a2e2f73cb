using System.Collections.Generic;

public class PlayerData
{
    /// <summary>
    /// Mission index to 1 when done, 0 when not.
    /// </summary>
    public Dictionary<int, int> CompletedMissions = new Dictionary<int, int>();
}
