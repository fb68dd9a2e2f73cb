namespace OSM
{
    public enum OSMQuestGiverState
    {
        Waiting = 0,
        Ready,
    }
}
