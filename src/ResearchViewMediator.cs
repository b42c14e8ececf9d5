/*
 * Runs the research view. On open it picks the first category index from the parameter, wires the
 * view's toggle and slot callbacks, sets up the view and subscribes to data events. Every
 * research, city, building or research-job change redraws the selected category, and a slot click
 * opens the research info dialog with that slot's data.
 */
using System.Collections.Generic;

public class ResearchViewMediator : Mediator<ResearchView>
{
    int selectedIndex = 0;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);

        // A single string element is taken as the category name; with two or more elements the
        // second is used. An unmatched name leaves selectedIndex at its earlier value, 0 at first.
        object[] parray = param as object[];
        if (parray != null && parray.Length > 0)
        {
            string selectedCategory = string.Empty;
            if (parray.Length == 1)
            {
                object o = parray[0];
                if (o is string)
                {
                    selectedCategory = o as string;
                }
            }
            else
            {
                selectedCategory = parray[1] as string;
            }

            List<string> categories = App.ProxyMgr.ResearchProxy.Categories;
            for (int index = 0; index < categories.Count; ++index)
            {
                if(selectedCategory == categories[index])
                {
                    selectedIndex = index;
                    break;
                }
            }
        }

        View.hdlToggleClicked = SwitchToggle;
        View.hdlSlotClicked = ShowResearchDialog;
        View.Init(App.ProxyMgr.ResearchProxy.Categories, selectedIndex);
        View.ResetPosition();

        AddListener(EventId.ResearchDataReceived, OnResearchDataChanged);
        AddListener(EventId.CityReceived, OnCityDataChanged);
        AddListener(EventId.BuildingListReceived, OnBuildingDataChanged);

        AddListener(EventId.OneJobAdded, OnJobDataAddOrUpdated);
        AddListener(EventId.OneJobUpdated, OnJobDataAddOrUpdated);
        AddListener(EventId.OneJobRemoving, OnJobDataRemoved);
    }

    private void SwitchToggle(int idx)
    {
        selectedIndex = idx;
        View.SetData(idx);
        View.ResetPosition();
    }

    private void ShowResearchDialog(ResearchGraphVO vo)
    {
        App.GUIMgr.OpenDialog(GUIDialogId.ResearchInfo, vo);
    }

    private void RefreshViewData()
    {
        View.SetData(selectedIndex);
    }

    private void OnResearchDataChanged(object param)
    {
        RefreshViewData();
    }

    private void OnCityDataChanged(object param)
    {
        RefreshViewData();
    }

    private void OnBuildingDataChanged(object param)
    {
        RefreshViewData();
    }

    private void OnJobDataAddOrUpdated(object param)
    {
        // Add and update events carry a job id string, while removal carries the JobVO itself;
        // only research jobs cause a redraw.
        string id = param as string;
        JobVO vo = App.ProxyMgr.JobProxy.GetJobByJobID(id);
        if (vo.Type == JobVO.JobType.Research)
        {
            RefreshViewData();
        }
    }

    private void OnJobDataRemoved(object param)
    {
        JobVO vo = param as JobVO;
        if (vo.Type == JobVO.JobType.Research)
        {
            RefreshViewData();
        }
    }
}
