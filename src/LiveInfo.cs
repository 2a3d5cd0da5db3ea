/// <summary>
/// The live room's basic information from the live-info reply.
/// </summary>
public class LiveInfo
{
    public string groupId;
    public string title;
    public string liveId;
    public string notice;
    public string onlineNumber;
}
