using UnityEngine;

/// <summary>
/// Hands a reinforcement report to its view.
/// </summary>
public class ReinforceReportMediator : ShowHideMediator<ReinforceReportView>
{
    public void SetData(MailVo mailVO)
    {
        View.SetData(mailVO);
    }

    public void SetCoordModel(GameObject coordModel)
    {
        View.SetCoordModel(coordModel);
    }
}
