using UnityEngine;

/// <summary>
/// A waypoint. nextNodes holds the waypoints an actor may go to next from here.
/// </summary>
public class PatrolNode : MonoBehaviour {

	//后续的节点
	public PatrolNode [] nextNodes; 

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
