/*
 * Single line of guide text; SetData writes the string to its label.
 */
using UnityEngine;

public class MapSceneTipsInfo : MonoBehaviour
{
    public UILabel content;

    public void SetData(string str)
    {
        content.text = str;
    }
}
