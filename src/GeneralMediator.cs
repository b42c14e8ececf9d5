/*
 * Mediates the outer general screen, which switches between a generals tab and a fragments tab and
 * hosts the management view. OnOpen reads an object array: element 1 may be a Tupple of tab type,
 * general id and previous page, and element 2 an optional FTE flag. SwitchGeneralToggles runs as a
 * task, waits until the management view and its sub-panels are ready, then sets the toggles for
 * the type and may start an FTE. The same coroutine is reused after a compose animation and on a
 * view-switch event.
 */
using System.Collections;
using System.Collections.Generic;
using proto_structs;
using UnityEngine;

public class GeneralMediator : Mediator<GeneralView>
{
    private static Dictionary<string, int> cyb;

    public GeneralMediator()
    {
    }

    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.FTEInited, OnFTEInited);
        AddListener(EventId.GeneralViewSwitch, OnSwitch);
        AddListener(EventId.HeartBeat, param => {
            View.HearBeat();
        });
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);

        // pms is indexed at 1 without a length check, so callers pass at least two elements; when
        // element 1 is null the defaults below apply.
        object[] pms = param as object[];

        string generalId = string.Empty;
        string prevPage = string.Empty;
        string type = "general_level";
        TriggerFTE fteFlag = TriggerFTE.NONE;

        if (pms[1] != null)
        {
            Tupple <string, string, string> param2 = pms[1] as Tupple<string, string, string>;
            type = param2.Item1;
            generalId = param2.Item2;
            prevPage = param2.Item3;
        }

        if (pms.Length > 2 && pms[2] != null)
        {
            fteFlag = (TriggerFTE)pms[2];
        }

        View.onToggleChangedHandler = () => View.OnMenuChanged(View.tglGenerals.value);
        View.Init(generalId, prevPage);

        AddListener(EventId.GeneralComposeAnimDone, OnComposeAnimDone);
        App.TaskMgr.Exec(SwitchGeneralToggles(type, fteFlag));

        FTEMask.AddTrigger("DecomposeButton", View.btnDecompose.gameObject);
        FTEMask.AddTrigger("eventMenuGeneralPieces", View.tglFragments.gameObject);
    }

    IEnumerator SwitchGeneralToggles(string type, TriggerFTE startFTE = TriggerFTE.NONE)
    {
        // Yields one frame at a time until every sub-view the toggles touch exists and the skill
        // list is inited, so no toggle is set on a missing panel.
        while (View.generalManageView == null || View.generalManageView.generalInfo == null ||
               View.generalManageView.generalSkills == null || View.generalManageView.generalSkills.generalSkillList == null || !View.generalManageView.generalSkills.generalSkillList.skillListInited || View.generalManageView.generalEnhancement == null)
        {
            yield return null;
        }

        // "fragment" selects the fragments tab; any other type selects generals and then the
        // matching sub-tab, and an unknown type leaves the sub-tab unchanged.
        if (type == "fragment")
        {
            View.tglFragments.value = true;
            View.OnMenuChanged(false);
        }
        else
        {
            View.tglGenerals.value = true;
            switch (type)
            {
                case "general_info":
                    View.generalManageView.tglCombo.value = true;
                    break;
                case "general_level":
                case "general_level_count":
                    View.generalManageView.tglInfo.value = true;
                    // For level types with no FTE running and none requested, this hands off to
                    // the general management trigger check and ends, skipping StartPreparedFTE.
                    if (!AppEnv.IsTriggerFTE && startFTE == TriggerFTE.NONE)
                    {
                        FTETriggerCondition.CheckForTriggerFTE(TriggerFTE.GeneralManagement);
                        yield break;
                    }
                    break;
                case "general_skill_level":
                    View.generalManageView.tglSkill.value = true;
                    break;
                case "general_enhance_level":
                    View.generalManageView.tglEnhance.value = true;
                    break;
                case "general_equipment":
                    View.generalManageView.tglEquipment.value = true;
                    break;
                default:
                    break;
            }
        }

        // A requested FTE starts only when none is already running.
        if (!AppEnv.IsTriggerFTE && startFTE != TriggerFTE.NONE)
        {
            FTETriggerCondition.StartPreparedFTE(startFTE);
        }
    }

    void OnComposeAnimDone(object param)
    {
        // Opens the combo tab through the "general_info" type after a 1.0 delay.
        App.TaskMgr.Exec(new DelayTask(SwitchGeneralToggles("general_info"), 1.0f));
    }

    void OnFTEInited(object param)
    {
        FTEMask.AddTrigger("DecomposeButton", View.btnDecompose.gameObject);
    }

    void OnSwitch(object param)
    {
        // Item1 true selects generals and false selects fragments; Item2 is the type passed on,
        // which sets the tabs again.
        Tupple<bool, string> tup = param as Tupple<bool, string>;
        if (tup.Item1)
        {
            View.tglGenerals.value = true;
        }
        else
        {
            View.tglFragments.value = true;
        }

        App.TaskMgr.Exec(SwitchGeneralToggles(tup.Item2));
    }
}
