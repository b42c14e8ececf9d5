/*
 * Holds an Animator reference for a PVE boss tile part and adds no behaviour.
 */
using UnityEngine;

public class MapTilePartPveBoss : MonoBehaviour
{
    public Animator animator;
}
