/*
 * Defines coroutine error and result carriers and a UI animation task. UIAnimTask wraps an
 * animation coroutine with begin and completion callbacks, each cleared before it is invoked so it
 * fires at most once. It also carries a conflict-check delegate that maps its parameter to a
 * UIAnimConflictType (None, Queue, InterrputAndInsert or Reject). Interrupt tells the registered
 * BaseAnimation objects to interrupt, runs the interrupt handler coroutine, then resets them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class CorError
{
    public int errCode;
    public string description;

    public CorError(int errCode, string description = "")
    {
        this.errCode = errCode;
        this.description = description;
    }
}

public class GDSCorErrorCode
{
    public const int DOWNLOAD_VERSION_CFG = 1;
    public const int PARSE_VERSION_CFG = 2;
    public const int DOWNLOAD_CSV_FILE = 3;
}

public class CorExceptionError : CorError
{
    /// <summary>
    /// Generic exception error, always with code -1.
    /// </summary>
    public CorExceptionError() : base(-1, "Exception occurs!")
    {
    }
}

public class CorResult
{
    private List<object> data = new List<object>();

    public List<object> Data
    {
        get
        {
            return data;
        }
    }

    /// <summary>
    /// A null argument is ignored. Otherwise the other result's items are appended after this
    /// one's.
    /// </summary>
    public void Merge(CorResult another)
    {
        if (another != null)
        {
            data.AddRange(another.data);
        }
    }
}

public class UIAnimTask : Task
{
    public UIAnimType animType;
    public IEnumerator animTask;
    public CheckConflictHandler checkConflictHandler;
    public System.Action<UIAnimTask> beginHandler;
    public object conflictPara;

    public System.Action<UIAnimTask> completeCallback;
    public InterruptHandler interruptHandler;
    public System.Collections.Generic.List<BaseAnimation> anims = new System.Collections.Generic.List<BaseAnimation>();

    public UIAnimTask(UIAnimType animType)
    {
        this.animType = animType;
    }

    public UIAnimTask(UIAnimType animType, IEnumerator animTask, 
		CheckConflictHandler checkConflictHdl = null, object conflictPara = null)
    {
        this.animTask = animTask;
        this.animType = animType;

        this.checkConflictHandler = checkConflictHdl;
        this.conflictPara = conflictPara;
    }

    public override IEnumerator Exec()
    {
        if (beginHandler != null)
        {
			// Cleared before invoking, so a later or reentrant Exec does not fire it again.
			var callback = beginHandler;
			beginHandler = null;
			callback (this);
        }

		// The completion callback runs only after the wrapped coroutine has fully finished.
		yield return animTask;

        if (completeCallback != null)
		{
			var callback = completeCallback;
            completeCallback = null;
			callback (this);
        }
    }

    public IEnumerator Interrupt()
    {
        // Without a handler, Interrupt does nothing and the animations are left untouched.
        if (interruptHandler != null)
        {
            foreach (BaseAnimation anim in anims)
            {
                anim.Interrupt();
            }
            // Animations are reset only after the handler coroutine completes.
            yield return interruptHandler();
            foreach (BaseAnimation anim in anims)
            {
                anim.Reset();
            }
        }
    }

    public enum UIAnimConflictType
    {
        None,
		Queue,
		InterrputAndInsert,
        Reject,
    }	

    public enum UIAnimType
    {
        ConsoleMenuMarchTeamRaiseUp,
        OpenCityInfoView,
        TroopTrainingContent,
        JobAddRemoved,
    }

    public delegate UIAnimConflictType CheckConflictHandler(object conflictPara);
    public delegate IEnumerator InterruptHandler();
}
