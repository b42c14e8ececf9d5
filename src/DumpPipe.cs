/*
 * Routes text written once to several named output pipes. ConnectToPipe creates a queue for each
 * name and builds the pipe for the chosen PipeType around that same queue. Dump enqueues the text
 * and then calls the pipe's OnPipeFilled, and each pipe drains the queue in its own way. A name
 * must be connected before Dump or ClosePipe uses it, and lockRoot serializes all three calls.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Provider dump-pipe interface for internal use.
/// </summary>
public class DumpPipe
{
    #region Predicates
    static Predicate<IStoragePipe> pred_DumPipe_IsClosed = delegate(IStoragePipe obj)
    {
        return obj.IsClosed;
    };
    #endregion

    private object lockRoot = new object();

    // 内容队列 (为每个管道, 管道名 =》 数据队列)
    protected Dictionary<String, Queue<String>> pendingContents = new Dictionary<String, Queue<String>>();

    // 管道集 (管道名 =》 管道)
    protected Dictionary<String, IStoragePipe> pipeCluster = new Dictionary<String, IStoragePipe>();

    #region External API

    /// <summary>
    /// 调用此函数, 连接指定类型和命名的管道
    /// </summary>
    /// <param name="pt"></param>
    /// <param name="pipeName"></param>
    public virtual void ConnectToPipe(DumpPipe.PipeType pt, String pipeName)
    {
        lock (lockRoot)
        {
            Utils.RemoveAll(pipeCluster, pred_DumPipe_IsClosed);

            // 名字重复则会抛异常
            if (pipeCluster.ContainsKey(pipeName))
            {
                throw new NotSupportedException("pipeName:" + pipeName);
            }
            // 数据队列
            Queue<String> contents = new Queue<string>();
            // Indexer assignment replaces any queue left under this name by an earlier pipe, so
            // the new pipe starts with an empty queue.
            pendingContents[pipeName] = contents;

            // 创建管道对象
            IStoragePipe pipe = CreateConcretePipe(pt, pipeName, contents);
            pipeCluster.Add(pipeName, pipe);

            // 管道开启
            pipe.Connect();
        }
    }

    /// <summary>
    /// 关闭指定的一个管道 (连接器还活着, 但管道被关闭以后 dump 操作将不被响应)
    /// </summary>
    /// <param name="pipeName"></param>
    public virtual void ClosePipe(String pipeName)
    {
        if (string.IsNullOrEmpty(pipeName)) return;
        lock (lockRoot)
        {
            // An unknown name throws KeyNotFoundException from the indexer; a null or empty name
            // returns before taking the lock.
            pipeCluster[pipeName].Close();
        }
    }

    /// <summary>
    /// 调用此函数, 在指定名的管道中添加新的内容
    /// </summary>
    /// <param name="content"></param>
    /// <param name="pipeName"></param>
    public virtual void Dump(String content, String pipeName)
    {
        lock (lockRoot)
        {
            // 数据会暂存到内存数据队列
            Queue<String> pendingContent = pendingContents[pipeName];
            // 具体通过指定名的管道来 Dump
            IStoragePipe pipe = pipeCluster[pipeName];

            // 入数据队列
            lock (pendingContent)
            {
                // The queue itself is locked as well as lockRoot because FileSystemPipe's worker
                // thread locks the same queue object while draining it.
                pendingContent.Enqueue(content);
            }
            // Remote and screen pipes consume the queue here synchronously, still inside lockRoot.
            pipe.OnPipeFilled();
        }
    }

    /// <summary>
    /// Each name takes lockRoot separately, so other dumps may interleave; an unknown name throws
    /// and skips the names after it.
    /// </summary>
    public void DumpBatch(String content, params String[] pipeNames)
    {
        foreach (var pipeName in pipeNames)
        {
            Dump(content, pipeName);
        }
    }
    #endregion

    #region 基类实现

    /// <summary>
    /// SCREEN and REMOTE take the implicit values 1 and 2; UNKNOWN reaches the throw in
    /// CreateConcretePipe.
    /// </summary>
    public enum PipeType
    {
        UNKNOWN = -1,
        FILE_SYSTEM = 0,
        SCREEN,
        REMOTE,
    }

    /// <summary>
    /// 创建具体的"输出管道", 以便具体支持由一处写入, 而向多几处渲染的数据流
    /// </summary>
    /// <param name="pt"></param>
    /// <returns></returns>
    protected virtual IStoragePipe CreateConcretePipe(DumpPipe.PipeType pt, String pipeName, Queue<String> queue)
    {
        // Only the file pipe uses pipeName, as its log file path.
        if (pt == PipeType.FILE_SYSTEM)
        {
            return new FileSystemPipe(pipeName, queue);
        }
        else if (pt == PipeType.SCREEN)
        {
            return new ScreenPipe(queue);
        }
        else if (pt == PipeType.REMOTE)
        {
            return new RemoteHttpPipe(queue);
        }
        else
        {
            // 暂无其他支持
            throw new NotSupportedException();
        }
    }

    #endregion
};
