using System;

/// <summary>
/// Values the game server sends. While no server is reached, dateTime is the phone's time.
/// </summary>
public partial class CachePvp
{
    public static DateTime dateTime = DateTime.Now;
    public static long timeFromServer;
    public static int FirstTabIndex;
}
