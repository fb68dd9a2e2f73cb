namespace OSM
{
    public enum OSMTypeMissionMod
    {
        Normal = 0,
        Timed = 1,
    }
}
