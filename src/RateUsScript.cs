using UnityEngine;

/// <summary>
/// Shows the scene's rate dialogue when asked.
/// </summary>
public class RateUsScript : MonoBehaviour
{
    public GameObject rateDailogue;
    private static RateUsScript instance;

    void Awake()
    {
        instance = this;
    }

    public static void ShowRateDailogue()
    {
        instance.rateDailogue.SetActive(true);
    }
}
