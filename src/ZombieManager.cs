using UnityEngine;

/// <summary>
/// The zombies around the city after the tutorial (the "ZombieManager" prefab); CityView creates
/// it and keeps it for the city's life.
/// </summary>
public class ZombieManager : MonoBehaviour
{
}
