/*
 * GUIView that only holds a reference to an AllianceListView and has no logic of its own.
 */
using UnityEngine;
using proto_structs;

public class AllianceRecommendView : GUIView
{
    public AllianceListView allianceListView;
}
