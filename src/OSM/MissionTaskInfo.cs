namespace OSM
{
    /// <summary>
    /// What the task panel shows of the running mission.
    /// </summary>
    public struct MissionTaskInfo
    {
        public int ID;
        public int icon;
        public string Name;
        public string Giver;
        public string Description;
        public string[] Reward;
        public float Progress;
        public bool Timed;
        public string Timer;
    }
}
