/*
 * Runs IEnumerator routines either as a Unity coroutine wrapped by Task.Recursion or synchronously
 * within a single call.
 */
using UnityEngine;
using System.Collections;

public static class MonoBehaviourExtension
{
    /// <summary>
    /// 递归协同
    /// </summary>
    public static void RecCoroutine(this MonoBehaviour mono, IEnumerator cor)
    {
        mono.StartCoroutine(Task.Recursion(cor));
    }
    /// <summary>
    /// 同步中的协同
    /// </summary>
    /// <param name="mono"></param>
    /// <param name="cor"></param>
    public static void SyncCoroutine(this MonoBehaviour mono, IEnumerator cor)
    {
        // Runs to completion without waiting for frames. Yielded values that are not IEnumerator,
        // such as null or wait objects, are skipped, and nested IEnumerator values are drained
        // fully through Task.Recursion before the outer routine resumes.
        while (cor.MoveNext()) // 移动到下一个等待点时，执行...
        {
            // 如果是协同返回
            if (cor.Current != null && typeof(IEnumerator).IsInstanceOfType(cor.Current))
            {
                IEnumerator coor = cor.Current as IEnumerator;
                // 下一个协同...同步执行
                IEnumerator cor2 = Task.Recursion(coor);
                while (cor2.MoveNext())
                {
                }
            }
        }
    }
}
