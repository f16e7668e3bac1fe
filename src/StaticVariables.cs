/// <summary>
/// Values that outlive a scene load, shared by the menus and level play.
/// </summary>
public static class StaticVariables
{
    // 1-based: the horse scripts pick HorseMaterial[AnimalId - 1].
    public static int AnimalId = 1;
    // One per level button, LevelOne to LevelTen.
    public static int MaxLevels = 10;
    public static int LevelCounter;
    // Obstacle hits in the level being played; the fifth fails it.
    public static int Count;
    public static bool GameFail;
    public static bool TargetPoint;
}
