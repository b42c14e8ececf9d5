/*
 * Reference-counted cache of Unity objects keyed by int. AddRes stores a resource the first time
 * and counts each add; GetRes hands it out and counts again; ReturnRes decrements the count. When
 * the count falls to zero or below, the entry gets MAX_LIFE seconds. The heartbeat, started by
 * Init to run every HEART_BEAT_INTERVAL seconds, counts that time down, then destroys and drops
 * any entry still unreferenced when its life runs out. Without Init, nothing is ever freed.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResPool
{
    public class ResData
    {
        // 资源引用（必须非空）
        public Object res;
        // 被引用次数
        public int refCount;
        // 剩余时间（s）
        public float life;
    }

    private Dictionary<int, ResData> dataDic = new Dictionary<int, ResData>();

    public const float MAX_LIFE = 5;
    public const float HEART_BEAT_INTERVAL = 3;

    public ResPool()
    {
		
    }
	
	public void Init()
	{
		TimerManager.Instance().RepeatCallFunc(HeartBeat, HEART_BEAT_INTERVAL);
	}

    public void AddRes(int code, Object res)
    {
        ResData data = null;
        // A repeat add for an existing code ignores the res argument; the stored object stays and
        // only the count rises.
        if (!this.dataDic.TryGetValue(code, out data))
        {
            data = new ResData();
            data.res = res;

            this.dataDic[code] = data;
        }

        data.refCount++;
    }

    public Object GetRes(int code)
    {
        if (!this.dataDic.ContainsKey(code))
        {
            // An unknown code returns null without changing any count.
            return null;
        }

        ResData data = this.dataDic[code];
        data.refCount++;
        return data.res;
    }

    public void ReturnRes(int code)
    {
        if (!this.dataDic.ContainsKey(code))
        {
            return;
        }

        ResData data = this.dataDic[code];
        data.refCount--;
        if (data.refCount <= 0)
        {
            // Each return that leaves the count at or below zero restarts the full life. A GetRes
            // in between raises the count again, which stops the ageing.
            data.life = MAX_LIFE;
        }
    }

    void HeartBeat(float deltaTime)
    {
        List<int> toRemove = null;
        foreach (KeyValuePair<int, ResData> pair in this.dataDic)
        {
            ResData data = pair.Value;
            if (data.refCount <= 0)
            {
                // If each beat passes deltaTime 3, a life of 5 goes to 2, then to -1, and the next
                // beat destroys the entry.
                if (data.life > 0)
                {
                    data.life -= deltaTime;
                }
                else
                {
                    Object.Destroy(data.res);
                    data.res = null;

                    // Keys are collected and removed after the loop, because removing from the
                    // dictionary inside foreach would throw.
                    if (toRemove == null)
                    {
                        toRemove = new List<int>();
                    }
                    toRemove.Add(pair.Key);
                }
            }
        }

        if (toRemove != null)
        {
            for (int i = 0; i < toRemove.Count; ++i)
            {
                this.dataDic.Remove(toRemove[i]);
            }
        }
    }
}
