/*
 * Opens the reward grid. OnRegister installs the grid handlers once, and each OnOpen sets the
 * button from the claim state, shows the rewards and keeps the parameter for the click.
 */
using System;
using proto_structs;

public class CommonRewardCollectMediator : Mediator<CommonRewardCollectDialog>
{
    CommonRewardOpenParam mOpenParam;

    public override void OnRegister()
    {
        base.OnRegister();

        View.Init();
    }

    public override void OnOpen(object param)
    {
        CommonRewardOpenParam inParam = (CommonRewardOpenParam)param;
        mOpenParam = inParam;
        // Claimed and CantClaim disable the button and CanClaim enables it; any other string
        // leaves the button as it was.
        if (inParam.ClaimState == "Claimed")
        {
            View.btnClickButton.isEnabled = false;
            View.lblButtonText.text = DI18n.T("button.claimed");
        }
        else if (inParam.ClaimState == "CanClaim")
        {
            View.btnClickButton.isEnabled = true;
            View.lblButtonText.text = DI18n.T("button.claim");
        }
        else if (inParam.ClaimState == "CantClaim")
        {
            View.btnClickButton.isEnabled = false;
            View.lblButtonText.text = DI18n.T("button.claim");
        }

        View.SetData(inParam.mRewardList);

        View.ClaimClkFunc = new System.Action(OnClaimBtnClicked);
    }

    private void OnClaimBtnClicked()
    {
        // The state is checked again here, so the collect callback runs and the dialog closes only
        // in the CanClaim state.
        if (mOpenParam.ClaimState != "CanClaim")
        {
            return;
        }
        if (mOpenParam.OnCollectFunc != null)
        {
            mOpenParam.OnCollectFunc();
        }
        View.CloseSelf();
    }

}
