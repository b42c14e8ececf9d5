/*
 * Shows a text message that fades in, holds for showDur seconds and fades out. Init copies the
 * text and replaces the one-second default hold with any positive showDur from the info. StartAnim
 * runs a two-leg ping-pong alpha tween whose end-of-leg callback pauses after the fade-in and
 * schedules RestartTween after the hold. After the fade-out, the callback clears the tween and
 * _displaying.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 文本toaster.作用是提示某些操作、如训练兵、科技研究等。
/// </summary>
public class TextToaster : Toaster
{
	public UIWidget displayRegion;
	public UILabel lblDesc;

	AbstractGoTween goTween;
	float showDur = 1f;
	float tweenDur = 0.5f;

	#region init

    public override void Init(Toaster.ToasterInfo toasterInfo)
    {
        base.Init(toasterInfo);
        TextToasterInfo info = _toasterInfo as TextToasterInfo;
        lblDesc.text = info.desc;

        if (info.showDur > 0)
        {
            showDur = info.showDur;
        }
	}

	#endregion

	IEnumerator RestartTween()
	{
		goTween.play();
		yield break;
	}

	public override IEnumerator StartAnim ()
	{
		displayRegion.alpha = 0;

		GoTweenConfig goTweenConfig = new GoTweenConfig()
			.floatProp("alpha", 1, false)
			.onIterationEnd((AbstractGoTween g)=>
			{
            if (!g.isLoopingBackOnPingPong)
            {
				g.pause();

				App.TaskMgr.Exec(new DelayTask(RestartTween(), showDur));
            }
            else
            {
                this.goTween = null;
                this._displaying = false;
            }
		});
		goTweenConfig.loopType = GoLoopType.PingPong;
		// Two ping-pong iterations give the 0.5-second fade-in and the matching fade-out.
		goTweenConfig.iterations = 2;

		goTween = Go.to( displayRegion, tweenDur, goTweenConfig );
        App.SoundMgr.Play("se_other_texttoast");
        yield return base.StartAnim ();
	}
		
	public class TextToasterInfo : Toaster.ToasterInfo
	{
		public string desc = string.Empty;
        public float showDur = -1;

		public TextToasterInfo()
		{
			toasterType = ToasterType.Text;
			blocked = false;
		}
	}
}
