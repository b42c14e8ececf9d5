/*
 * Starts the game's status flow on Awake, but only while GStatusMgr's CurrentStatus is 0; with any
 * other status, Awake does nothing.
 */
using System.Security.Cryptography;

using UnityEngine;

public class Startup : MonoBehaviour
{
	void Awake()
	{
        if (GStatusMgr.Instant.CurrentStatus == 0)
        {
            GStatusMgr.Instant.EnterStatus(GStatusId.StartUp);
        }
    }
}
