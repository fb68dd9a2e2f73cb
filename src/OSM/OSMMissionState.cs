namespace OSM
{
    public enum OSMMissionState
    {
        Ready = 0,
        Start,
        Complete,
        Fail,
        Cancel,
    }
}
