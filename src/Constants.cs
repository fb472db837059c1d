/// <summary>
/// State shared by the level's scripts.
/// </summary>
public class Constants
{
    public static bool isgameover;
    public static bool Isgamepaused;
    public static int totalenemieskilled;
    public static int gunpoints;
}
