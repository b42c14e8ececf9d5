/*
 * Empty GUIView with only a no-argument constructor and no behavior here.
 */
using UnityEngine;

public class AllianceResearchView : GUIView
{
    public AllianceResearchView()
    {
    }
}
