/*
 * Drives the login screen. SetData fills the server keys and tutorial save points and wires the
 * three buttons. Taps on the server and save point buttons cycle those two choices. The login tap
 * stores the chosen save point in the login proxy, then calls hdlGetIPByKey and hdlConnect.
 * SetLoginStatus gates that tap through the button's enabled state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The login screen: it picks the server (a tap on the server button steps through the list),
/// takes the mobile id, picks the tutorial save point to begin from, and connects on the login
/// button.
/// </summary>
public class LoginView : GUIView
{
    public class ViewModel
    {
        /// <summary>
        /// Server label to address.
        /// </summary>
        public Dictionary<string, string> ips;
        public string defaultIpKey;
        public string mobileId;
        public List<string> fteSavePoints;
    }

    public UILabel lblServer;
    public UIButton btnServer;
    public UIInput inputMobileId;
    public UILabel lblFteSavePoint;
    public UIButton btnFteSavePoint;
    public UILabel lblStatus;
    public UIButton btnLogin;

    public Action<string, string> hdlConnect;
    public Func<string, string> hdlGetIPByKey;

    /// <summary>
    /// Both index fields must point into their lists. Refresh and the click handlers index without
    /// checks, so an empty list throws.
    /// </summary>
    List<string> mIpKeys = new List<string>();
    int mIpIndex;
    List<string> mFteSavePoints = new List<string>();
    int mFteIndex;

    public void SetData(ViewModel vm)
    {
        mIpKeys = new List<string>(vm.ips.Keys);
        // IndexOf gives -1 when defaultIpKey is not a key, and Max clamps that to the first key.
        mIpIndex = Mathf.Max(0, mIpKeys.IndexOf(vm.defaultIpKey));
        // Keeps the caller's list itself, not a copy.
        mFteSavePoints = vm.fteSavePoints;
        mFteIndex = Mathf.Max(0, mFteSavePoints.IndexOf(FTEStepSavePoint.NONE.ToString()));
        inputMobileId.value = vm.mobileId;

        UIEventListener.Get(btnServer.gameObject).onClick = OnServerClicked;
        UIEventListener.Get(btnFteSavePoint.gameObject).onClick = OnFteSavePointClicked;
        UIEventListener.Get(btnLogin.gameObject).onClick = OnLoginClicked;
        Refresh();
    }

    public void SetLoginStatus(string status, bool canLogin)
    {
        lblStatus.text = status;
        btnLogin.isEnabled = canLogin;
    }

    void Refresh()
    {
        lblServer.text = mIpKeys[mIpIndex];
        lblFteSavePoint.text = mFteSavePoints[mFteIndex];
    }

    void OnServerClicked(GameObject go)
    {
        // Wraps around: with three keys, index 2 steps back to 0.
        mIpIndex = (mIpIndex + 1) % mIpKeys.Count;
        Refresh();
    }

    void OnFteSavePointClicked(GameObject go)
    {
        mFteIndex = (mFteIndex + 1) % mFteSavePoints.Count;
        Refresh();
    }

    void OnLoginClicked(GameObject go)
    {
        // A button turned off by SetLoginStatus(..., false) makes this tap do nothing.
        if (!btnLogin.isEnabled)
        {
            return;
        }
        // Enum.Parse throws if the chosen string is not an FTEStepSavePoint member name.
        App.ProxyMgr.LoginProxy.FteBeginSavePoint = (FTEStepSavePoint)Enum.Parse(typeof(FTEStepSavePoint), mFteSavePoints[mFteIndex]);
        // hdlGetIPByKey turns the key into the address for hdlConnect. Both handlers must be set
        // before the first tap.
        hdlConnect(hdlGetIPByKey(mIpKeys[mIpIndex]), inputMobileId.value);
    }
}
