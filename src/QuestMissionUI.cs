[System.Serializable]
public class QuestMissionUI
{
    public MissionResultPanel Completed;
    public MissionResultPanel Failed;
}
