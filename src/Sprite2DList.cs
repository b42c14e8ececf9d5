using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list of sprites to pick from by index, such as one per camp.
/// </summary>
public class Sprite2DList : MonoBehaviour
{
    public List<Sprite> sprites;
}
