/*
 * Writes queued text to numbered log files on a background thread. Connect starts a worker that,
 * every 30 ms, locks the shared queue, joins everything in it and appends the result to the
 * current file. It moves to the next file index once MAX_LOGFILE_LINES newlines have been counted.
 * OnPipeFilled does nothing because the worker polls. Close only sets a flag, and the thread exits
 * once the queue is empty.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using System.IO;

public class FileSystemPipe : IStoragePipe
{
    protected Thread worker;                // 工作线程
    protected bool willClose;               // 强制关闭
    protected string fileFullPath;          // 日志的全路径 (不带序号, 但用于生成带序号的名字)
    protected int fileIndex;                // 日志的序号
    private int fileLines;                  // 日志的行数
    public const int MAX_LOGFILE_LINES = 500;   // 日志最大行数

    protected Queue<string> contents;

    public FileSystemPipe(string pipeName, Queue<String> contentQueue)
    {
        fileFullPath = pipeName;
        contents = contentQueue;
    }

    public void Connect()
    {
        worker = new Thread(WorkerProc);
        worker.Start();
    }

    public void Close()
    {
        willClose = true;
    }

    public bool IsClosed
    {
        get
        {
            // True before Connect and after the worker returns, so a pipe that has been asked to
            // close still reports open until it has flushed its queue.
            return (worker == null) || !worker.IsAlive;
        }
    }

    public void OnPipeFilled()
    {
    }
    
    private void WorkerProc()
    {
        while (true)
        {
            lock(contents)
            {
                bool shouldWait = (0 == contents.Count);
                if (shouldWait)
                {
                    if (willClose)
                    {
                        break;
                    }
                }
                else
                {
                    string all = string.Empty;
                    while (contents.Count > 0)
                    {
                        string newer = contents.Dequeue();
                        all += newer;

                        // 计数是否大于Max, 若是: 准备换日志文件啦哈
                        fileLines += newer.Count(s => s == '\n');
                        // The limit is checked after each item, so a file can pass it. For
                        // example, at 498 lines an item with 3 newlines makes 501, and all of it
                        // goes to the current file before the index moves on.
                        if (fileLines >= MAX_LOGFILE_LINES)
                        {
                            // 高效的批量写入
                            DoDump(all);

                            // 每 MAX_LOGFILE_LINES 行换一次文件, 序号往后走一步
                            fileIndex++;

                            // 清除已写入的数据
                            all = string.Empty;

                            // 行数清空
                            fileLines = 0;
                        }
                    }

                    if (!string.IsNullOrEmpty(all))
                    {
                        DoDump(all);
                    }
                }
            }

            // 每隔一段时间(30ms) 写入文件一次, 以保证性能
            Thread.Sleep(30);
        }
    }

    private void DoDump(string str)
    {
        // 带序号的完整路径 (无扩展名时序号加在末尾)
        int dotIndex = fileFullPath.LastIndexOf('.');
        // Without a dot the index goes at the end. With index 2, app.log gives app-2.log and log
        // gives log-2; the first file uses index 0.
        if (dotIndex < 0) dotIndex = fileFullPath.Length;
        string fileFile = fileFullPath.Substring(0, dotIndex)
            + "-" + fileIndex
            + fileFullPath.Substring(dotIndex);
        // 输出到文件中
        try
        {
            File.AppendAllText(fileFile, str);
        }
        catch (IOException)
        {
            // A batch that cannot be written is dropped so the worker keeps running.
        }
        catch (UnauthorizedAccessException)
        {
        }
    }
}
