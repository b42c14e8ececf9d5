/*
 * Unity component on the persistent Main object that forwards each lifecycle callback to the
 * static App. Focus loss is reported to App.OnApplicationPause as a pause.
 */
using UnityEngine;

public class Main : MonoBehaviour
{
    public bool RandomizeFrameRate = false;

    void Update()
    {
        App.Update();
    }

    void LateUpdate()
    {
        App.LateUpdate();
    }

    void OnApplicationFocus(bool focus)
    {
        App.OnApplicationPause(!focus);
    }

    void OnApplicationPause(bool ispause)
    {
        App.OnApplicationPause(ispause);
    }

	void OnApplicationQuit()
	{
		App.OnApplicationQuit();
	}

    void OnGUI()
    {
        App.OnGUI();
    }
}
