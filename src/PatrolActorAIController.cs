/*
 * Moves an actor along a patrol graph, walking in a straight line from its current node to a
 * random next node, then choosing again. SetParentPath must be called first; until then Update
 * does nothing. CalcNewDirection picks the target, sets the facing animation and times the leg in
 * milliseconds, and Update places the actor by elapsed tick count rather than frame time.
 */
using UnityEngine;

public class PatrolActorAIController : MonoBehaviour {

	const float angelOffset = 0.3926991f /* Mathf.PI * 0.125 */; 

	private PatrolPath parentPath;
	
	static private Vector3 rotateLeft = new Vector3(36,0,0);
	static private Vector3 rotateRight = new Vector3(-36,180,0);

	public PatrolNode currentStartNode;
	public PatrolNode currentEndNode;

	private int nTimeStamp = 0; 
	private int nStartTimeStamp = 0;

	private Vector3 currentDirection;

	private int currentMoveTotalTime;

	// Use this for initialization
	void Start () {
	
	}

	public float moveSpeed = 0.2f;

	// Update is called once per frame
	void Update () {

		if(parentPath == null || currentStartNode == null || currentEndNode == null)
			return;

		//修正步伐，
		Vector3 calcPos = currentStartNode.gameObject.transform.position + currentDirection * moveSpeed * nTimeStamp * 0.001f;


		// The position is recomputed from the start node and elapsed milliseconds rather than
		// accumulated, and moveSpeed is in units per second. For example, 0.2 × 2500 ms × 0.001
		// gives 0.5 units.
		gameObject.transform.position = calcPos;

		if(nTimeStamp >= currentMoveTotalTime){
			currentStartNode = currentEndNode;
			CalcNewDirection();
		}
		else{
			nTimeStamp = System.Environment.TickCount - nStartTimeStamp;
		}
	}

	public void SetParentPath(PatrolPath path){
		parentPath = path;
		// A start node set beforehand, for example in the inspector, is kept; only a missing one
		// is drawn at random.
		if(currentStartNode == null) currentStartNode = parentPath.GetRandomStartNode();
		CalcNewDirection();
	}

	public void CalcNewDirection(){
		currentEndNode = parentPath.GetRandomNextNode(currentStartNode);

		nStartTimeStamp = System.Environment.TickCount;
		nTimeStamp = 0;

		// The timer is reset before this return, so with no next node the actor stays put, because
		// Update returns at its null check.
		if(currentEndNode == null || currentStartNode == null) return;

		//calc angel 
		Vector3 worldV = currentEndNode.transform.position - currentStartNode.transform.position;
		worldV.y = 0.0f;
		worldV.Normalize();
		Vector3 forward = Vector3.forward;
		
		float dot = Vector3.Dot(worldV, forward);
		// Acos of the flat direction against forward gives an angle from 0 to π, split into bands:
		// within π/8 plays up, and a leg due sideways (π/2) plays left.
		float angel = Mathf.Acos(dot);
		
		string animName = "up";


		Vector3 r = worldV.x <= 0 ? rotateLeft : rotateRight;
		
		//角度优化，只有立刻方向
		if (angel <= angelOffset ){
			animName = "up";
		}
		else if (angel <= (Mathf.PI * 0.375)){
			animName = "leftup";
		}
		else if (angel <= (Mathf.PI * 0.625)){
			animName = "left";
		}
		else if (angel <= (Mathf.PI * 0.875)){
			animName = "leftdown";
		}
		else {
			animName = "down";
		}


		Animator animator = gameObject.GetComponentInChildren<Animator>();
		animator.gameObject.transform.localEulerAngles = new Vector3(r.x,r.y,r.z);
		animator.Play(animName);

		//dir
		currentDirection = (currentEndNode.gameObject.transform.position - currentStartNode.gameObject.transform.position).normalized;

		//totalTime
		Vector3 diff = currentEndNode.gameObject.transform.position - currentStartNode.gameObject.transform.position;
		float len = diff.magnitude;
		// The leg time is length × 1000 / speed, so a 2-unit leg at 0.2 lasts 10000 ms. Length
		// includes height, unlike the flattened vector used for the animation.
		currentMoveTotalTime = (int)(len * 1000 / moveSpeed);

	}
}
