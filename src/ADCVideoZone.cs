/// <summary>
/// Pairs a video zone id string with its zone type; the constructor sets both.
/// </summary>
public class ADCVideoZone
{
    public ADCVideoZoneType zoneType;
    public string zoneId = string.Empty;
    public ADCVideoZone(string newZoneId, ADCVideoZoneType newVideoZoneType)
    {
        this.zoneId = newZoneId;
        this.zoneType = newVideoZoneType;
    }
}
