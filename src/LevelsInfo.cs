/// <summary>
/// Global switch with no logic here, false until something sets it.
/// </summary>
public static class LevelsInfo
{
    public static bool HasLevels;
}
