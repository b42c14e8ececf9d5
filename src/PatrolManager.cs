using UnityEngine;

public class PatrolManager : MonoBehaviour {
	
	/// <summary>
	/// The last instance to run Awake replaces any earlier one.
	/// </summary>
	static private PatrolManager mInstant;

	static public PatrolManager Instant{
		get{return mInstant;}
	}

	// Use this for initialization
	void Awake () {
		mInstant = this;
	}

	void Start () {

        gameObject.transform.Reset();
	}

	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Activation covers this object and all its children.
	/// </summary>
	public void Show(){
		Utils.SetActive(gameObject, true);
	}

	public void Hide(){
		Utils.SetActive(gameObject, false);
	}

}
