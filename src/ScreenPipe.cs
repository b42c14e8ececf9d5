using System;
using System.Collections.Generic;

public class ScreenPipe : IStoragePipe
{
    Queue<String> contents;
    /// <summary>
    /// Starts closed, so nothing is shown before Connect.
    /// </summary>
    bool isClosed = true;

    public ScreenPipe(Queue<String> contentQueue)
    {
        contents = contentQueue;
    }

    public void Connect()
    {
        isClosed = false;
    }

    public void Close()
    {
        isClosed = true;
    }

    public bool IsClosed
    {
        get
        {
            return isClosed;
        }
    }

    public void OnPipeFilled()
    {
        // Only the oldest item is considered, and the rest are cleared below. This also happens
        // when closed or when a prompt is already open.
        if (contents.Count <= 0) return;        // {no-contetens of pipe, no-ops}

        // take at most only ONE "content only!"
        string oneContent = contents.Dequeue();

        // draw with screen gui
        if(!isClosed
            && null != App.GUIMgr
            && App.GUIMgr.GetDialog(GUIDialogId.PromptError) == null)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.PromptError,
                    oneContent,
                    null,
                    null,
                    GUIMgr.GUIDialogWaitOption.Inherited);
        }

        // always consider only ONE most newer pipe
        contents.Clear();
    }
}
