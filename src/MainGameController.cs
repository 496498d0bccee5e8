using UnityEngine;

/// <summary>
/// Gameplay scene; of it, only the round's results and the tutorial flags are part of this project.
/// </summary>
public class MainGameController : MonoBehaviour
{
    public static bool finishtuto;
    public static bool perdido;
    public static int totalMoneyMade;
    public static int clientesatendidos;
    public static int requiredCustomer;
}
