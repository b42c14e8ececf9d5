/*
 * Moves target objects sideways with device tilt. Each frame the accelerometer reading is averaged
 * over the last ten samples. Each target's local x and y are then offset from their Start values
 * by its depth times offsetRate times the averaged x or z, so deeper targets move further.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PerspectiveZoomManager : MonoBehaviour
{
    private const int AccCacheCount = 10;

    public Transform[] targets;

    public float offsetRate;
    [Range(-1.0f, 1.0f)]
    public float x;
    [Range(-1.0f, 1.0f)]
    public float y;

    List<PerspectiveZoomItem> items;

    int accIndex = 0;
    Vector3[] accCache = new Vector3[AccCacheCount];

    class PerspectiveZoomItem
    {
        public Transform target;
        public Vector3 originLocalPosition;
        public float zDis;
    }

    void Start()
    {
        items = new List<PerspectiveZoomItem>();
        foreach (var t in targets)
        {
            if(t != null)
            {
                var item = new PerspectiveZoomItem();
                item.target = t;

                // 新位置 = 原始本地位置 + OwnLocalZ * 物体与本原点在X/Y轴的距离(与OwnLocalZ的方向相关) * 偏移率(numX/numY由此计算得来)
                item.originLocalPosition = t.localPosition;
                // Depth is the target's z in this object's local space, taken once at Start. A
                // target twice as deep moves twice as far, and a negative depth moves it the
                // opposite way.
                item.zDis = transform.worldToLocalMatrix.MultiplyPoint(t.position).z;

                items.Add(item);
            }
        }
    }

    void Update()
    {
        var acc = Input.acceleration;

        // accCache starts as zeros, so the average leans toward zero for the first ten frames;
        // after one sample with x of 0.5, the average x is 0.05.
        accIndex++;
        if(accIndex >= AccCacheCount)
        {
            accIndex = 0;
        }
        accCache[accIndex] = acc;

        var avgValue = Vector3.zero;
        for (int i = 0; i < AccCacheCount; i++)
        {
            avgValue += accCache[i];
        }
        avgValue /= (float)AccCacheCount;

        // x and y are overwritten every frame, and y takes the acceleration's z axis.
        x = avgValue.x;
        y = avgValue.z;

        foreach (var item in items)
        {
            var newPos = item.target.localPosition;
            newPos.x = item.originLocalPosition.x + item.zDis * offsetRate * x;
            newPos.y = item.originLocalPosition.y + item.zDis * offsetRate * y;
            item.target.localPosition = newPos;
        }
    }
}
