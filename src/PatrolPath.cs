/*
 * Collects patrol nodes and patrol actors found under this object's direct children at Start and
 * tells each actor this path is its parent. It then hands out random nodes: any collected node as
 * a start point, and after that a random entry from the current node's nextNodes.
 */
using UnityEngine;
using System.Collections.Generic;

public class PatrolPath : MonoBehaviour {
	private List<PatrolNode> patrolNodeList = new List<PatrolNode>();
	private List<PatrolActorAIController> actorControllerList = new List<PatrolActorAIController>();

	// Use this for initialization
	void Start () {
		int childCount = gameObject.transform.childCount;
		for(int i = 0; i < childCount; ++i){
			GameObject childObject = gameObject.transform.GetChild(i).gameObject;
			// GetComponentInChildren searches the child and its descendants but returns one
			// component, so each child adds at most one node and one actor.
			PatrolNode patrolNode = childObject.GetComponentInChildren<PatrolNode>();
			if(patrolNode != null){
				patrolNodeList.Add(patrolNode);
			}

			PatrolActorAIController actorAIController = childObject.GetComponentInChildren<PatrolActorAIController>();
			if(actorAIController != null){
				actorControllerList.Add(actorAIController);
			}
		}

		foreach(PatrolActorAIController actorController in actorControllerList){
			actorController.SetParentPath(this);
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	public PatrolNode GetRandomStartNode(){
		if(patrolNodeList.Count == 0){
			return null;
		}
		// The integer Random.Range excludes its maximum: with 3 nodes, pos is 0, 1 or 2.
		int pos = Random.Range(0, patrolNodeList.Count);
		return patrolNodeList[pos];
	}

	public PatrolNode GetRandomNextNode(PatrolNode nowNode){
		if(nowNode == null){
			return null;
		}

		int nextNodeCount = nowNode.nextNodes.Length;
		if(nextNodeCount == 0){
			// A node with no successors yields null, so callers must treat null as the end of the
			// path.
			return null;
		}
		int pos = Random.Range(0, nextNodeCount);
		return nowNode.nextNodes[pos];
	}
}
