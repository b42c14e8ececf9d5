/*
 * MonoBehaviour that owns module objects as its children, attaches and detaches mediator
 * components on other GameObjects, and drives per-frame work. Modules get OnRegister on creation
 * and OnRemove before they are destroyed; mediators get OnRegister then OnOpen when attached.
 * Update forwards the Escape key to App.OnAndroidEscape, counts frames and ticks TimerManager. A
 * once-per-second HeartBeat stores the frame count in fps and posts EventId.HeartBeat through
 * App.EventMgr.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Object = UnityEngine.Object;

public class Game : MonoBehaviour
{
	int frameCnt = 0;

	int fps = 0;

	public Game ()
	{

	}

	public T CreateModule<T> (string name) where T : Module
	{
		// Modules are created under this transform, which is what lets RemoveModule find one by
		// name and ClearModules reach all of them.
		T module = GameObjectMgr.CreateComponent<T> (name, transform);
		module.OnRegister ();
		return module;
	}

	public void RemoveModule (string name)
	{
		// Transform.Find returns null for an unknown name, and the next line then throws
		// NullReferenceException.
		var trans = transform.Find (name);
		Module module = trans.GetComponent<Module> ();
		module.OnRemove ();
		NGUITools.DestroyImmediate (module.gameObject);
	}

	public void ClearModules ()
	{
		// The children are copied first because DestroyImmediate removes each one at once, which
		// would shift the indices and shrink childCount during an index loop.
		List<Transform> moduleTransList = new List<Transform> ();
		for (int i = 0; i < transform.childCount; ++i) {
			moduleTransList.Add (transform.GetChild (i));
		}

		foreach (Transform childTran in moduleTransList) {
			var module = childTran.GetComponent<Module> ();
			module.OnRemove ();
			NGUITools.DestroyImmediate (module.gameObject);
		}
	}
	//附加MediatorType, 实例化并且初始化参数
	public IMediator AttachMediator (Type mediatorType, GameObject go, object param = null)
	{
		Component t = go.GetComponent (mediatorType);
		// Every existing mediator of this type is destroyed, with an error logged each time, until
		// none remain, so after AddComponent the GameObject has exactly one.
		while (t != null) {
			DebugLogger.LogError ("should not attach multiple mediators on one GameObject!");
			Object.DestroyImmediate (t);
			t = go.GetComponent (mediatorType);
		}
		IMediator mediator = go.AddComponent (mediatorType) as IMediator;
		// OnRegister runs before OnOpen, and param goes only to OnOpen.
		mediator.OnRegister ();
		mediator.OnOpen (param);
		return mediator;
	}

	public T AttachMediator<T> (GameObject go, object param = null) where T : MonoBehaviour, IMediator
	{
		T mediator = go.GetComponent<T> ();
		while (mediator != null) {
			DebugLogger.LogError ("should not attach multiple mediators on one GameObject!");
			Object.DestroyImmediate ((Component)mediator);
			mediator = go.GetComponent<T> ();
		}
		mediator = go.AddComponent<T> ();
		mediator.OnRegister ();
		mediator.OnOpen (param);

		return mediator;
	}

	//移除并且删除子对象
	public void RemoveMediatorAndDestroy (GameObject go)
	{
		// Finds the first IMediator component; OnRemove runs before the GameObject is destroyed.
		IMediator mediator = go.GetComponent (typeof(IMediator)) as IMediator;
		if (mediator != null) {
			mediator.OnRemove ();
		}

		NGUITools.Destroy (go);
	}

	public void RemoveMediator (GameObject go)
	{
		IMediator mediator = go.GetComponent (typeof(IMediator)) as IMediator;
		if (mediator != null) {
			mediator.OnRemove ();
		}
	}

	public void BeforeRemoveMediator (GameObject go)
	{
		IMediator mediator = go.GetComponent (typeof(IMediator)) as IMediator;
		if (mediator != null) {
			mediator.OnBeforeRemove ();
		}
	}

	void Start ()
	{
		// HeartBeat first runs one second after Start and then repeats every second.
		InvokeRepeating ("HeartBeat", 1, 1);
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			App.OnAndroidEscape ();
		}
		++frameCnt;

		// Timers advance by the scaled frame delta, so they follow Time.timeScale.
		TimerManager.Instance ().Tick (Time.deltaTime);
	}

	private void HeartBeat ()
	{
		// The Update calls counted since the last heartbeat become fps; for example, 60 frames in
		// that second give fps 60.
		fps = frameCnt;
		frameCnt = 0;
		App.EventMgr.Post (EventId.HeartBeat);
	}
}
