/*
 * Alliance board view that only exposes an alliance list view to other code.
 */
using UnityEngine;

public class AllianceBoardView : GUIView {

	public AllianceListView allianceListView;
}
