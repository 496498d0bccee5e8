using UnityEngine;

/// <summary>
/// Career map; of it, only the level reached is part of this project.
/// </summary>
public class CareerMapManager : MonoBehaviour
{
    public static int levelid;
}
