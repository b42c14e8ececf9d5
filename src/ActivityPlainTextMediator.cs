/*
 * On open, reads the custom title and content from ActivityPlainTextProxy, asserts they exist and
 * hands them to the view.
 */
using UnityEngine;

public class ActivityPlainTextMediator : Mediator<ActivityPlainTextView>
{
	public override void OnRegister()
	{
		base.OnRegister ();

    }
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
		var info = App.ProxyMgr.ActivityPlainTextProxy.CustomInfo;
		Utils.AssertNotNull(info);
		View.SetData(info.title, info.content);
    }
}
