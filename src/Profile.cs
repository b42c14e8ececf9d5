/*
 * Estimates the frame rate by counting Update calls in windows of about half a second, and can
 * toggle one layer in a camera's culling mask.
 */
using System;

using UnityEngine;

public class Profile : MonoBehaviour
{
	int frame = 0;
	float frameRate = 0;
	int timeStamp = 0;
	int checkInterval = 500;

	void Start()
	{
		timeStamp = System.Environment.TickCount;
	}

	void Update()
	{
		int tick = System.Environment.TickCount - timeStamp;
		if (tick >= checkInterval)
		{
			// Divides by the nominal interval, not the measured one; for example, 15 counted
			// frames give 15 * 1000 / 500 = 30.
			frameRate = (frame * 1000.0f) / checkInterval;
			frame = 0;
			timeStamp = System.Environment.TickCount;
		}
		else
			++frame;
	}

	void OnGUI()
	{

	}
	
	void SetLayerMask(Camera camera, string name)
	{
		int layerIndex = LayerMask.NameToLayer(name);
		// An unknown name gives -1, and 1 << -1 shifts by 31, so layer 31 would be toggled.
		int bitMask = 1 << layerIndex;
		
		int originalMask = camera.cullingMask;
		
		// XOR flips only this layer's bit, showing it if it was hidden and hiding it if it was
		// shown.
		camera.cullingMask = originalMask ^ bitMask;
	}

}
