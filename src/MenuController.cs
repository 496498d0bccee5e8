using UnityEngine;

/// <summary>
/// Main menu; of it, only the chosen restaurant mode is part of this project.
/// </summary>
public class MenuController : MonoBehaviour
{
    public static int mode;
}
