/// <summary>
/// Values shared across scripts and scenes. They are static, so they outlive scene loads.
/// </summary>
public class GameConstant
{
    // The game scene that restart and Next reload and that showGameOver unlocks levels for.
    public static string sceneToLoad = "GamePlayForest";
    public static bool isTruckButtonClicked = false;
    public static int totalPoliceMen = 0;
    public static int policeCountOnPoint = 0;
}
