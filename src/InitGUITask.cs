/*
 * Sets up the game's GUI layer in two stages. InitGUIMgr loads the GUIMgr prefab, clones it into
 * an object that survives scene loads, and publishes its GUIMgr component through App.GUIMgr. It
 * then shows the GameLoading scene switcher, logs the GuiMgrPreInit login step and posts
 * GuiMgrInitFinish. Exec, the override of Task.Exec, fills that same App.GUIMgr in order: dialog
 * templates first, then dialogs that each bind a GUIDialogId to a template, mediator type, prefab
 * name, parameter type and display flags, then views through the RegisterView helper, and last a
 * drag controller for general heads. It ends by waiting on InitHUD, setting a click frequency
 * limit and posting GuiMgrReInitFinish. Exec reads App.GUIMgr but never assigns it, so InitGUIMgr,
 * or other code that sets App.GUIMgr, has to have finished before Exec runs.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Derives from Task and overrides Exec. InitGUIMgr is a separate public iterator, so whatever
/// drives this task decides when it runs relative to Exec. The order matters because Exec calls
/// through App.GUIMgr on its very first statement.
/// </summary>
public class InitGUITask:Task {
    /// <summary>
    /// An iterator: nothing here runs until its enumerator is stepped, and with one yield it takes
    /// at least two steps to finish. After it completes, App.GUIMgr points at the component on a
    /// cloned, scene-surviving object, and GuiMgrInitFinish has been posted.
    /// </summary>
    public IEnumerator InitGUIMgr() {
        // The loader is addressed by the prefab name "GUIMgr". The loaded object is read from
        // GUIMgrLoader.go, and only once the enumerator returned by Load has run to its end.
        GoLoader GUIMgrLoader = new GoLoader("GUIMgr");
        // Yielding the loader's enumerator suspends this method until the load finishes, when it
        // is driven as a Unity coroutine. Nothing checks the result, so Instantiate on the next
        // line needs go to be a non-null GameObject; Unity throws when asked to instantiate null.
        yield return GUIMgrLoader.Load();
        // Instantiate returns a new copy, so the components used from here on belong to the clone
        // and not to the loaded asset. The 'as GameObject' cast gives null rather than throwing if
        // the copy is some other Object type.
        GameObject GUIMgrGo = GameObject.Instantiate(GUIMgrLoader.go) as GameObject;
        // Keeps the clone alive across scene loads. Without it, the next scene change would
        // destroy the object and leave App.GUIMgr pointing at a destroyed component while other
        // code still calls through it.
        GameObject.DontDestroyOnLoad(GUIMgrGo);
        // The clone was instantiated with no parent, so it is a root object and its localPosition
        // equals its world position. The z of 100 is therefore the object's world z.
        GUIMgrGo.transform.localPosition = new Vector3(0, 0, 100);
        // GetComponent returns null if the prefab has no GUIMgr component. In that case App.GUIMgr
        // becomes null and the calls on the lines below, and everything in Exec, fail on it.
        GUIMgr guiMgr = GUIMgrGo.GetComponent<GUIMgr>();
        // Publishes the manager globally. Exec and the rest of the program reach it only through
        // App.GUIMgr, so this assignment has to come before anything that calls through it.
        App.GUIMgr = guiMgr;

        // Called on the local reference, which is the same object just stored in App.GUIMgr. The
        // GameLoading switcher is requested before the login log and the finish event, so
        // listeners of that event run after the request has been made.
        guiMgr.ShowSceneSwitcher(SceneSwitcher.SceneSwitcherType.GameLoading, false);

        // Records the GuiMgrPreInit step with true as its second argument. It comes after the
        // manager has been created and published, so the logged step follows a completed
        // instantiate.
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.GuiMgrPreInit, true);

        // Posted last so that any handler of GuiMgrInitFinish finds App.GUIMgr already assigned
        // and the loading switcher already requested. Moving this earlier would let handlers see
        // an unset manager.
        App.EventMgr.Post(EventId.GuiMgrInitFinish);
    }

    /// <summary>
    /// All registration below runs synchronously. The only yield in this method is the InitHUD call
    /// near the end, so the first step of the enumerator registers every template, dialog, view and
    /// the drag controller, then suspends there. The click limit and GuiMgrReInitFinish follow in a
    /// later step.
    /// </summary>
    public override IEnumerator Exec() {
        // The five dialog templates are registered first. Every dialog entry below names its
        // template by templateId, and this order means each named template is already registered
        // when that dialog is registered. Each template needs only an id and a prefab name.
        GUIMgr.GUIDialogTemplateInfo mainPageInfo = new GUIMgr.GUIDialogTemplateInfo();
        mainPageInfo.templateId = GUIDialogTemplateId.MainPage;
        mainPageInfo.prefabName = "DialogTemplate_MainPage";
        App.GUIMgr.RegisterDialogTemplate(mainPageInfo);

        GUIMgr.GUIDialogTemplateInfo popupInfo = new GUIMgr.GUIDialogTemplateInfo();
        popupInfo.templateId = GUIDialogTemplateId.PopUp;
        popupInfo.prefabName = "DialogTemplate_Popup";
        App.GUIMgr.RegisterDialogTemplate(popupInfo);
        
        GUIMgr.GUIDialogTemplateInfo fadeinAndOutInfo = new GUIMgr.GUIDialogTemplateInfo();
        fadeinAndOutInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        fadeinAndOutInfo.prefabName = "DialogTemplate_FadeInAndOut";
        App.GUIMgr.RegisterDialogTemplate(fadeinAndOutInfo);

        GUIMgr.GUIDialogTemplateInfo empty = new GUIMgr.GUIDialogTemplateInfo();
        empty.templateId = GUIDialogTemplateId.Empty;
        empty.prefabName = "DialogTemplate_Empty";
        App.GUIMgr.RegisterDialogTemplate(empty);

        // Blur is the last template. The dialogs that follow choose among the registered templates
        // through templateId, not through anything in their own prefab names.
        GUIMgr.GUIDialogTemplateInfo blur = new GUIMgr.GUIDialogTemplateInfo();
        blur.templateId = GUIDialogTemplateId.Blur;
        blur.prefabName = "DialogTemplate_Blur";
        App.GUIMgr.RegisterDialogTemplate(blur);

        // Each dialog entry follows one pattern: create a fresh GUIDialogInfo, assign members,
        // pass it to RegisterDialog. A new instance per entry keeps one dialog's flags from
        // carrying into the next. Any member an entry leaves unassigned, such as topOfAll or
        // waitOption here, keeps whatever value a new GUIDialogInfo starts with.
        GUIMgr.GUIDialogInfo bookmarkEditDialogInfo = new GUIMgr.GUIDialogInfo();
        bookmarkEditDialogInfo.dialogId = GUIDialogId.BookmarkEdit;
        bookmarkEditDialogInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        bookmarkEditDialogInfo.mediatorType = typeof(BookmarkEditMediator);
        bookmarkEditDialogInfo.prefabName = "BookmarkEditView";
        bookmarkEditDialogInfo.paramType = typeof(object);
        App.GUIMgr.RegisterDialog(bookmarkEditDialogInfo);

        // Same settings as BookmarkEdit apart from the id, mediator and prefab. paramType is
        // typeof(object), not null, and both entries leave every display flag at its default.
        GUIMgr.GUIDialogInfo trainingConfirmDialog = new GUIMgr.GUIDialogInfo();
        trainingConfirmDialog.dialogId = GUIDialogId.TrainingConfirm;
        trainingConfirmDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        trainingConfirmDialog.mediatorType = typeof(TrainingConfirmMediator);
        trainingConfirmDialog.prefabName = "TrainingConfirmDialog";
        trainingConfirmDialog.paramType = typeof(object);
        App.GUIMgr.RegisterDialog(trainingConfirmDialog);

        // paramType here is typeof(Tupple<uint,bool>), and SquadCenter below uses
        // typeof(Tupple<uint,uint>). A closed generic type is a distinct Type object for each
        // argument list, so these two never compare equal, and the order and types of the
        // arguments are part of the value.
        GUIMgr.GUIDialogInfo buildingDetailDialog = new GUIMgr.GUIDialogInfo();
        buildingDetailDialog.dialogId = GUIDialogId.BuildingDetail;
        buildingDetailDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        buildingDetailDialog.mediatorType = typeof(BuildingDetailMediator);
        buildingDetailDialog.prefabName = "BuildingDetailDialog";
        buildingDetailDialog.paramType = typeof(Tupple<uint,bool>);
        App.GUIMgr.RegisterDialog(buildingDetailDialog);

        GUIMgr.GUIDialogInfo squadCenter = new GUIMgr.GUIDialogInfo();
        squadCenter.dialogId = GUIDialogId.SquadCenter;
        squadCenter.templateId = GUIDialogTemplateId.FadeInAndOut;
        squadCenter.mediatorType = typeof(SquadCenterMediator);
        squadCenter.prefabName = "SquadCenterView";
        squadCenter.paramType = typeof(Tupple<uint,uint>);
        App.GUIMgr.RegisterDialog(squadCenter);

        // First entry to assign display flags. topOfAll and hasCloseButton are both true, and
        // paramType is typeof(string). Entries that leave these members out keep the defaults
        // instead of these values.
        GUIMgr.GUIDialogInfo instantFinishDialog = new GUIMgr.GUIDialogInfo();
        instantFinishDialog.dialogId = GUIDialogId.InstantFinish;
        instantFinishDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        instantFinishDialog.mediatorType = typeof(InstantFinishMediator);
        instantFinishDialog.prefabName = "InstantFinishDialog";
        instantFinishDialog.paramType = typeof(string);
        instantFinishDialog.topOfAll = true;
        instantFinishDialog.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(instantFinishDialog);

        // Sets waitOption to WaitUntilAllClosed and paramType explicitly to null. An explicit null
        // fixes the value whatever the GUIDialogInfo default is, while hasCloseButton is turned
        // off and topOfAll on. CommonInfoTip further down repeats exactly these settings.
        GUIMgr.GUIDialogInfo confirmDialog= new GUIMgr.GUIDialogInfo();
        confirmDialog.dialogId = GUIDialogId.Confirmation;
        confirmDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        confirmDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        confirmDialog.mediatorType = typeof(ConfirmationMediator);
        confirmDialog.prefabName = "ConfirmationDialog";
        confirmDialog.paramType = null;
        confirmDialog.topOfAll = true;
        confirmDialog.hasCloseButton = false;
        App.GUIMgr.RegisterDialog(confirmDialog);

        // Action and Type, used here and in RegisterView, come from the System import at the top
        // of the file. The parameter type pairs a string with an Action, and the entry sets
        // topOfAll true and hasCloseButton false like Confirmation but leaves waitOption
        // unassigned.
        GUIMgr.GUIDialogInfo doubleConfirm = new GUIMgr.GUIDialogInfo();
        doubleConfirm.dialogId = GUIDialogId.DoubleConfirm;
        doubleConfirm.templateId = GUIDialogTemplateId.FadeInAndOut;
        doubleConfirm.mediatorType = typeof(DoubleConfirmMediatorTemp);
        doubleConfirm.prefabName = "DoubleConfirmDialogTemp";
        doubleConfirm.paramType = typeof(Tupple<string, Action>);
        doubleConfirm.topOfAll = true;
        doubleConfirm.hasCloseButton = false;
        App.GUIMgr.RegisterDialog(doubleConfirm);

        // Mail and Report, the next entry, share paramType MailVo but have separate ids, mediators
        // and prefabs. The dialog id, not the parameter type, tells them apart.
        GUIMgr.GUIDialogInfo mailDialog = new GUIMgr.GUIDialogInfo();
        mailDialog.dialogId = GUIDialogId.Mail;
        mailDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        mailDialog.mediatorType = typeof(MailMediator);
        mailDialog.prefabName = "MailDialog";
        mailDialog.paramType = typeof(MailVo);
        App.GUIMgr.RegisterDialog(mailDialog);

        GUIMgr.GUIDialogInfo reportDialog = new GUIMgr.GUIDialogInfo();
        reportDialog.dialogId = GUIDialogId.Report;
        reportDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        reportDialog.mediatorType = typeof(ReportMediator);
        reportDialog.prefabName = "ReportDialog";
        reportDialog.paramType = typeof(MailVo);
        App.GUIMgr.RegisterDialog(reportDialog);

        // Both mask members are set false together. closeWhenMaskClicked is false as well as
        // hasMask, so the entry does not depend on the default of either.
        GUIMgr.GUIDialogInfo marchInfo = new GUIMgr.GUIDialogInfo();
        marchInfo.dialogId = GUIDialogId.MarchInfo;
        marchInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        marchInfo.mediatorType = typeof(MarchInfoMediator);
        marchInfo.prefabName = "MarchInfoDialog";
        marchInfo.hasMask = false;
        marchInfo.closeWhenMaskClicked = false;
        marchInfo.paramType = typeof(MarchVO);
        App.GUIMgr.RegisterDialog(marchInfo);

		// Tupple<object,object> is still its own Type, distinct from the Tupple<uint,uint> or
		// Tupple<uint,bool> used above even though object can hold those values. Any comparison
		// against paramType is by Type, not by what the slots could contain.
		GUIMgr.GUIDialogInfo pveSquadInfo = new GUIMgr.GUIDialogInfo();
		pveSquadInfo.dialogId = GUIDialogId.PVESquadInfo;
		pveSquadInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
		pveSquadInfo.mediatorType = typeof(PVESquadInfoMediator);
		pveSquadInfo.prefabName = "PVESquadInfoDialog";
		pveSquadInfo.paramType = typeof(Tupple<object,object>);
		App.GUIMgr.RegisterDialog(pveSquadInfo);

        // Uses the Empty template instead of FadeInAndOut and sets topOfAll. The second slot of
        // the parameter type is bool; the proto_structs prefix is required because that namespace
        // is not imported here.
        GUIMgr.GUIDialogInfo battleResult = new GUIMgr.GUIDialogInfo();
        battleResult.dialogId = GUIDialogId.BattleResult;
        battleResult.templateId = GUIDialogTemplateId.Empty;
        battleResult.mediatorType = typeof(BattleResultMediator);
        battleResult.prefabName = "BattleResultDialog";
        battleResult.paramType = typeof(Tupple<proto_structs.Battle, bool>);
        battleResult.topOfAll = true;
        App.GUIMgr.RegisterDialog(battleResult);

        // The local name relocateCity holds the ItemConsumeDialog entry. paramType is Coord, the
        // same type used by AllianceTransportSoldier and MapLocate further down, and
        // hasCloseButton is false while topOfAll is true.
        GUIMgr.GUIDialogInfo relocateCity = new GUIMgr.GUIDialogInfo();
        relocateCity.dialogId = GUIDialogId.ItemConsumeDialog;
        relocateCity.topOfAll = true;
        relocateCity.templateId = GUIDialogTemplateId.FadeInAndOut;
        relocateCity.mediatorType = typeof(ItemConsumeMediator);
        relocateCity.prefabName = "ItemConsumeDialog";
        relocateCity.paramType = typeof(Coord);
        relocateCity.hasCloseButton = false;
        App.GUIMgr.RegisterDialog(relocateCity);

        // One of three entries that set upperToaster, with SharedGeneralDetail and ItemInfo. It
        // uses the Blur template and turns the close button off. topOfAll is left unassigned,
        // unlike ItemOperation, which also uses Blur.
        GUIMgr.GUIDialogInfo generalDetail = new GUIMgr.GUIDialogInfo();
        generalDetail.dialogId = GUIDialogId.GeneralDetail;
        generalDetail.templateId = GUIDialogTemplateId.Blur;
        generalDetail.mediatorType = typeof(GeneralDetailMediator);
        generalDetail.prefabName = "GeneralDetailDialog";
        generalDetail.paramType = typeof(object);
        generalDetail.upperToaster = true;
        generalDetail.hasCloseButton = false;
        App.GUIMgr.RegisterDialog(generalDetail);

        // Matches GeneralDetail member for member except the id, mediator, prefab and paramType.
        // object[] and object are different Types, so a check against one does not accept the
        // other.
        GUIMgr.GUIDialogInfo sharedGeneralDetail = new GUIMgr.GUIDialogInfo();
        sharedGeneralDetail.dialogId = GUIDialogId.SharedGeneralDetail;
        sharedGeneralDetail.templateId = GUIDialogTemplateId.Blur;
        sharedGeneralDetail.mediatorType = typeof(SharedGeneralDetailMediator);
        sharedGeneralDetail.prefabName = "SharedGeneralDetailDialog";
        sharedGeneralDetail.paramType = typeof(object[]);
        sharedGeneralDetail.upperToaster = true;
        sharedGeneralDetail.hasCloseButton = false;
        App.GUIMgr.RegisterDialog(sharedGeneralDetail);

        // Assigns only the basic members, with paramType explicitly null. Every display flag and
        // waitOption stay at the GUIDialogInfo defaults.
        GUIMgr.GUIDialogInfo militaryOverview  = new GUIMgr.GUIDialogInfo();
        militaryOverview.dialogId = GUIDialogId.MilitaryOverview;
        militaryOverview.templateId = GUIDialogTemplateId.FadeInAndOut;
        militaryOverview.mediatorType = typeof(MilitaryOverviewMediator);
        militaryOverview.prefabName = "MilitaryOverviewDialog";
        militaryOverview.paramType = null;
        App.GUIMgr.RegisterDialog(militaryOverview);

        // A Blur entry that also sets topOfAll true and hasCloseButton false. The parameter type
        // is ItemOperationVO.
        GUIMgr.GUIDialogInfo itemOpDialog = new GUIMgr.GUIDialogInfo();
        itemOpDialog.dialogId = GUIDialogId.ItemOperation;
        itemOpDialog.templateId = GUIDialogTemplateId.Blur;
        itemOpDialog.mediatorType = typeof(ItemOperationMediator);
        itemOpDialog.prefabName = "ItemOperationDialog";
        itemOpDialog.paramType = typeof(ItemOperationVO);
        itemOpDialog.topOfAll = true;
        itemOpDialog.hasCloseButton = false;
        App.GUIMgr.RegisterDialog(itemOpDialog);

        // Combines the Empty template with upperToaster, the third of the three upperToaster
        // entries. The parameter type is DropItemVO and no close-button or topOfAll value is
        // assigned.
        GUIMgr.GUIDialogInfo itemInfoDialog = new GUIMgr.GUIDialogInfo();
        itemInfoDialog.dialogId = GUIDialogId.ItemInfo;
        itemInfoDialog.templateId = GUIDialogTemplateId.Empty;
        itemInfoDialog.mediatorType = typeof(ItemInfoMediator);
        itemInfoDialog.prefabName = "ItemInfoDialog";
        itemInfoDialog.paramType = typeof(DropItemVO);
        itemInfoDialog.upperToaster = true;
        App.GUIMgr.RegisterDialog(itemInfoDialog);

        // paramType is explicitly null, topOfAll and hasCloseButton are both true. Most of the
        // alliance and player entries that follow use this same trio of settings.
        GUIMgr.GUIDialogInfo chatSetting = new GUIMgr.GUIDialogInfo();
        chatSetting.dialogId = GUIDialogId.ChatSetting;
        chatSetting.templateId = GUIDialogTemplateId.FadeInAndOut;
        chatSetting.mediatorType = typeof(ChatSettingMediator);
        chatSetting.prefabName = "ChatSettingDialog";
        chatSetting.paramType = null;
        chatSetting.topOfAll = true;
        chatSetting.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(chatSetting);

        GUIMgr.GUIDialogInfo allianceGuide = new GUIMgr.GUIDialogInfo();
        allianceGuide.dialogId = GUIDialogId.AllianceGuide;
        allianceGuide.templateId = GUIDialogTemplateId.FadeInAndOut;
        allianceGuide.mediatorType = typeof(AllianceGuideMediator);
        allianceGuide.paramType = typeof(object);
        allianceGuide.prefabName = "AllianceGuideView";
        allianceGuide.paramType = null;
        allianceGuide.topOfAll = true;
        allianceGuide.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(allianceGuide);

        // Blur template with topOfAll and hasCloseButton both true and paramType null. The Blur
        // entries before it either leave hasCloseButton unassigned or set it false.
        GUIMgr.GUIDialogInfo fragmentDecomposeInfo = new GUIMgr.GUIDialogInfo();
        fragmentDecomposeInfo.dialogId = GUIDialogId.FragmentDecompose;
        fragmentDecomposeInfo.templateId = GUIDialogTemplateId.Blur;
        fragmentDecomposeInfo.mediatorType = typeof(FragmentDecomposeMediator);
        fragmentDecomposeInfo.prefabName = "FragmentDecomposeDialog";
        fragmentDecomposeInfo.paramType = null;
        fragmentDecomposeInfo.topOfAll = true;
        fragmentDecomposeInfo.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(fragmentDecomposeInfo);

        // Differs from the entries after it by setting hasCloseButton false. topOfAll is assigned
        // before paramType here; only the values at the RegisterDialog call matter.
        GUIMgr.GUIDialogInfo playerOperateInfo = new GUIMgr.GUIDialogInfo();
        playerOperateInfo.dialogId = GUIDialogId.PlayerOperate;
        playerOperateInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        playerOperateInfo.mediatorType = typeof(PlayerOperateMediator);
        playerOperateInfo.prefabName = "PlayerOperateDialog";
        playerOperateInfo.topOfAll = true;
        playerOperateInfo.paramType = null;
        playerOperateInfo.hasCloseButton = false;
        App.GUIMgr.RegisterDialog(playerOperateInfo);

        GUIMgr.GUIDialogInfo allianceTitleInfo = new GUIMgr.GUIDialogInfo();
        allianceTitleInfo.dialogId = GUIDialogId.AllianceChangeTitle;
        allianceTitleInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        allianceTitleInfo.mediatorType = typeof(AllianceChangeTitleMediator);
        allianceTitleInfo.prefabName = "AllianceChangeTitle";
        allianceTitleInfo.paramType = null;
        allianceTitleInfo.topOfAll = true;
        allianceTitleInfo.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(allianceTitleInfo);

        GUIMgr.GUIDialogInfo allianceTransport = new GUIMgr.GUIDialogInfo();
        allianceTransport.dialogId = GUIDialogId.AllianceTransport;
        allianceTransport.templateId = GUIDialogTemplateId.FadeInAndOut;
        allianceTransport.mediatorType = typeof(AllianceTransportMediator);
        allianceTransport.prefabName = "AllianceTransportDialog";
        allianceTransport.paramType = null;
        allianceTransport.topOfAll = true;
        allianceTransport.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(allianceTransport);

        // Same flags as AllianceTransport above but with paramType Coord instead of null, matching
        // MapLocate and ItemConsumeDialog.
        GUIMgr.GUIDialogInfo allianceTransportSoldier = new GUIMgr.GUIDialogInfo();
        allianceTransportSoldier.dialogId = GUIDialogId.AllianceTransportSoldier;
        allianceTransportSoldier.templateId = GUIDialogTemplateId.FadeInAndOut;
        allianceTransportSoldier.mediatorType = typeof(AllianceTransportSoldierMediator);
        allianceTransportSoldier.prefabName = "AllianceTransportSoldierDialog";
        allianceTransportSoldier.paramType = typeof(Coord);
        allianceTransportSoldier.topOfAll = true;
        allianceTransportSoldier.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(allianceTransportSoldier);

        // The only entry in this file that assigns topOfAll = false explicitly. Its value
        // therefore does not depend on the GUIDialogInfo default, and the close button stays on.
        GUIMgr.GUIDialogInfo allianceReinforce = new GUIMgr.GUIDialogInfo();
        allianceReinforce.dialogId = GUIDialogId.AllianceReinforce;
        allianceReinforce.templateId = GUIDialogTemplateId.FadeInAndOut;
        allianceReinforce.mediatorType = typeof(ReinforceHallMediator);
        allianceReinforce.prefabName = "ReinforceHallDialog";
        allianceReinforce.paramType = null;
        allianceReinforce.topOfAll = false;
        allianceReinforce.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(allianceReinforce);

        // PlayerInfo, PlayerRename, PlayerGlory, AllianceMoveCityDialog and PlayerChangeIcon below
        // all use FadeInAndOut, paramType null, topOfAll true and hasCloseButton true, differing
        // only in id, mediator and prefab.
        GUIMgr.GUIDialogInfo playerInfo = new GUIMgr.GUIDialogInfo();
        playerInfo.dialogId = GUIDialogId.PlayerInfo;
        playerInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        playerInfo.mediatorType = typeof(PlayerInfoMediator);
        playerInfo.prefabName = "PlayerInfoDialog";
        playerInfo.paramType = null;
        playerInfo.topOfAll = true;
        playerInfo.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(playerInfo);

        GUIMgr.GUIDialogInfo playerRename = new GUIMgr.GUIDialogInfo();
        playerRename.dialogId = GUIDialogId.PlayerRename;
        playerRename.templateId = GUIDialogTemplateId.FadeInAndOut;
        playerRename.mediatorType = typeof(PlayerRenameMediator);
        playerRename.prefabName = "PlayerRenameDialog";
        playerRename.paramType = null;
        playerRename.topOfAll = true;
        playerRename.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(playerRename);

        GUIMgr.GUIDialogInfo playerGlory = new GUIMgr.GUIDialogInfo();
        playerGlory.dialogId = GUIDialogId.PlayerGloryDialog;
        playerGlory.templateId = GUIDialogTemplateId.FadeInAndOut;
        playerGlory.mediatorType = typeof(PlayerGloryMediator);
        playerGlory.prefabName = "PlayerGloryDialog";
        playerGlory.paramType = null;
        playerGlory.topOfAll = true;
        playerGlory.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(playerGlory);

        GUIMgr.GUIDialogInfo alliancemovecity_dlg = new GUIMgr.GUIDialogInfo();
        alliancemovecity_dlg.dialogId = GUIDialogId.AllianceMoveCityDialog;
        alliancemovecity_dlg.templateId = GUIDialogTemplateId.FadeInAndOut;
        alliancemovecity_dlg.mediatorType = typeof(AllianceMoveCityMediator);
        alliancemovecity_dlg.prefabName = "AllianceMoveCityDialog";
        alliancemovecity_dlg.paramType = null;
        alliancemovecity_dlg.topOfAll = true;
        alliancemovecity_dlg.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(alliancemovecity_dlg);


		GUIMgr.GUIDialogInfo playerChangeIcon = new GUIMgr.GUIDialogInfo();
		playerChangeIcon.dialogId = GUIDialogId.PlayerChangeIcon;
		playerChangeIcon.templateId = GUIDialogTemplateId.FadeInAndOut;
		playerChangeIcon.mediatorType = typeof(PlayerChangeIconMediator);
		playerChangeIcon.prefabName = "PlayerChangeIconDialog";
		playerChangeIcon.paramType = null;
		playerChangeIcon.topOfAll = true;
		playerChangeIcon.hasCloseButton = true;
		App.GUIMgr.RegisterDialog(playerChangeIcon);


        // paramType is proto_structs.MarchInfo, a different type from the MarchVO used by the
        // MarchInfo dialog above even though the names are close. The entry assigns no display
        // flags.
        GUIMgr.GUIDialogInfo attackersDetailInfo = new GUIMgr.GUIDialogInfo();
        attackersDetailInfo.dialogId = GUIDialogId.AttackersDetail;
        attackersDetailInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        attackersDetailInfo.mediatorType = typeof(AttackersDetailMediator);
        attackersDetailInfo.prefabName = "AttackersDetailDialog";
        attackersDetailInfo.paramType = typeof( proto_structs.MarchInfo);
        App.GUIMgr.RegisterDialog(attackersDetailInfo);

        // Assigns only id, template, mediator and prefab. paramType is left unassigned here, not
        // set to null, so it is whatever a new GUIDialogInfo holds.
        GUIMgr.GUIDialogInfo dailyActivityDialogInfo = new GUIMgr.GUIDialogInfo();
        dailyActivityDialogInfo.dialogId = GUIDialogId.DailyActivity;
        dailyActivityDialogInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        dailyActivityDialogInfo.mediatorType = typeof(DailyActivityMediator);
        dailyActivityDialogInfo.prefabName = "DailyActivityDialog";
        App.GUIMgr.RegisterDialog(dailyActivityDialogInfo);

        // Sets every assigned close path off: closeWhenMaskClicked, hasMask and
        // closeOnAndroidEscape are all false, and topOfAll is true. hasCloseButton is not
        // assigned, so it keeps its default on the Empty template.
        GUIMgr.GUIDialogInfo defaultRealmDialogInfo = new GUIMgr.GUIDialogInfo();
        defaultRealmDialogInfo.dialogId = GUIDialogId.DefaultRealm;
        defaultRealmDialogInfo.templateId = GUIDialogTemplateId.Empty;
        defaultRealmDialogInfo.topOfAll = true;
        defaultRealmDialogInfo.closeWhenMaskClicked = false;
        defaultRealmDialogInfo.hasMask = false;
        defaultRealmDialogInfo.mediatorType = typeof(DefaultRealmMediator);
        defaultRealmDialogInfo.prefabName = "DefaultRealmDialog";
        defaultRealmDialogInfo.closeOnAndroidEscape = false;
        App.GUIMgr.RegisterDialog(defaultRealmDialogInfo);

        // Same as DefaultRealm except for the FadeInAndOut template and an explicit hasCloseButton
        // = false. With that, all four close-related members are false for this entry.
        GUIMgr.GUIDialogInfo realmListDialogInfo = new GUIMgr.GUIDialogInfo();
        realmListDialogInfo.dialogId = GUIDialogId.RealmList;
        realmListDialogInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        realmListDialogInfo.topOfAll = true;
        realmListDialogInfo.closeWhenMaskClicked = false;
        realmListDialogInfo.hasCloseButton = false;
        realmListDialogInfo.hasMask = false;
        realmListDialogInfo.mediatorType = typeof(RealmListMediator);
        realmListDialogInfo.prefabName = "RealmListDialog";
        realmListDialogInfo.closeOnAndroidEscape = false;
        App.GUIMgr.RegisterDialog(realmListDialogInfo);

        // Of the close-related members, only closeWhenMaskClicked is true, alongside hasMask true.
        // hasCloseButton and closeOnAndroidEscape are false, and topOfAll is set.
        GUIMgr.GUIDialogInfo announcementDialogInfo = new GUIMgr.GUIDialogInfo();
        announcementDialogInfo.dialogId = GUIDialogId.Announcement;
        announcementDialogInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        announcementDialogInfo.topOfAll = true;
        announcementDialogInfo.closeWhenMaskClicked = true;
        announcementDialogInfo.hasCloseButton = false;
        announcementDialogInfo.hasMask = true;
        announcementDialogInfo.mediatorType = typeof(AnnouncementMediator);
        announcementDialogInfo.prefabName = "AnnouncementDialog";
        announcementDialogInfo.closeOnAndroidEscape = false;
        App.GUIMgr.RegisterDialog(announcementDialogInfo);

        // Empty template with closeWhenMaskClicked, hasCloseButton and closeOnAndroidEscape all
        // false. Unlike DefaultRealm and RealmList, hasMask is left unassigned.
        GUIMgr.GUIDialogInfo chooseCampDialogInfo = new GUIMgr.GUIDialogInfo();
        chooseCampDialogInfo.dialogId = GUIDialogId.ChooseCamp;
        chooseCampDialogInfo.templateId = GUIDialogTemplateId.Empty;
        chooseCampDialogInfo.topOfAll = true;
        chooseCampDialogInfo.closeWhenMaskClicked = false;
        chooseCampDialogInfo.hasCloseButton = false;
        chooseCampDialogInfo.mediatorType = typeof(ChooseCampMediator);
        chooseCampDialogInfo.prefabName = "ChooseCampDialog";
        chooseCampDialogInfo.closeOnAndroidEscape = false;
        App.GUIMgr.RegisterDialog(chooseCampDialogInfo);

        // paramType is typeof(string), the same as InstantFinish. The close button is off and
        // topOfAll is on.
        GUIMgr.GUIDialogInfo dailyActivityCollectDialogInfo = new GUIMgr.GUIDialogInfo();
        dailyActivityCollectDialogInfo.dialogId = GUIDialogId.DailyActivityCollect;
        dailyActivityCollectDialogInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        dailyActivityCollectDialogInfo.mediatorType = typeof(DailyActivityCollectMediator);
        dailyActivityCollectDialogInfo.prefabName = "DailyActivityCollectDialog";
        dailyActivityCollectDialogInfo.hasCloseButton = false;
        dailyActivityCollectDialogInfo.topOfAll = true;
        dailyActivityCollectDialogInfo.paramType = typeof(string);
        App.GUIMgr.RegisterDialog(dailyActivityCollectDialogInfo);

        GUIMgr.GUIDialogInfo CommonRewardCollectDialogInfo = new GUIMgr.GUIDialogInfo();
        CommonRewardCollectDialogInfo.dialogId = GUIDialogId.CommonCollect;
        CommonRewardCollectDialogInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        CommonRewardCollectDialogInfo.mediatorType = typeof(CommonRewardCollectMediator);
        CommonRewardCollectDialogInfo.prefabName = "CommonRewardCollectDialog";
        CommonRewardCollectDialogInfo.hasCloseButton = false;
        CommonRewardCollectDialogInfo.topOfAll = true;
        App.GUIMgr.RegisterDialog(CommonRewardCollectDialogInfo);

        // paramType is Coord and the close button is off, but topOfAll is not assigned, unlike the
        // other two Coord entries.
        GUIMgr.GUIDialogInfo mapLocateDialogInfo = new GUIMgr.GUIDialogInfo();
        mapLocateDialogInfo.dialogId = GUIDialogId.MapLocate;
        mapLocateDialogInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        mapLocateDialogInfo.mediatorType = typeof(MapLocateMediator);
        mapLocateDialogInfo.paramType = typeof(Coord);
        mapLocateDialogInfo.prefabName = "MapLocateDialog";
        mapLocateDialogInfo.hasCloseButton = false;
        App.GUIMgr.RegisterDialog(mapLocateDialogInfo);

        // The List type is written fully qualified because only System.Collections, not
        // System.Collections.Generic, is imported at the top. This Blur entry also sets waitOption
        // to WaitUntilAllClosed, and AllianceStrongHoldTroopDismiss further down copies its flags.
        GUIMgr.GUIDialogInfo troopDismissDialogInfo = new GUIMgr.GUIDialogInfo();
        troopDismissDialogInfo.dialogId = GUIDialogId.TroopDismiss;
        troopDismissDialogInfo.templateId = GUIDialogTemplateId.Blur;
        troopDismissDialogInfo.mediatorType = typeof(TroopDismissMediator);
        troopDismissDialogInfo.paramType = typeof(System.Collections.Generic.List<string>);
        troopDismissDialogInfo.prefabName = "TroopDismissDialog";
        troopDismissDialogInfo.hasCloseButton = false;
        troopDismissDialogInfo.topOfAll = true;
        troopDismissDialogInfo.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        App.GUIMgr.RegisterDialog(troopDismissDialogInfo);

        // paramType is proto_structs.RpPlayerInfo. topOfAll and hasCloseButton are both on.
        GUIMgr.GUIDialogInfo newMailDialogInfo = new GUIMgr.GUIDialogInfo();
        newMailDialogInfo.dialogId = GUIDialogId.NewMail;
        newMailDialogInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        newMailDialogInfo.mediatorType = typeof(NewMailMediator);
        newMailDialogInfo.paramType = typeof(proto_structs.RpPlayerInfo);
        newMailDialogInfo.prefabName = "NewMailDialog";
        newMailDialogInfo.hasCloseButton = true;
        newMailDialogInfo.topOfAll = true;
        App.GUIMgr.RegisterDialog(newMailDialogInfo);

        // Empty template with only hasCloseButton set among the flags. BuildingLevelInfo next
        // differs only in using FadeInAndOut and its own id, mediator and prefab.
        GUIMgr.GUIDialogInfo activityDialogInfo = new GUIMgr.GUIDialogInfo();
        activityDialogInfo.dialogId = GUIDialogId.ActivityDialog;
        activityDialogInfo.templateId = GUIDialogTemplateId.Empty;
        activityDialogInfo.mediatorType = typeof(ActivityMediator);
        activityDialogInfo.prefabName = "ActivityDialog";
        activityDialogInfo.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(activityDialogInfo);

        GUIMgr.GUIDialogInfo buildingLevelDialogInfo = new GUIMgr.GUIDialogInfo();
        buildingLevelDialogInfo.dialogId = GUIDialogId.BuildingLevelInfo;
        buildingLevelDialogInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        buildingLevelDialogInfo.mediatorType = typeof(BuildingLevelInfoMediator);
        buildingLevelDialogInfo.prefabName = "BuildingLevelInfoDialog";
        buildingLevelDialogInfo.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(buildingLevelDialogInfo);

        // - 锦标赛等级排名奖励
        GUIMgr.GUIDialogInfo trdInfo = new GUIMgr.GUIDialogInfo();
        // The six tournament entries from here through TournamentMemberRanks all use FadeInAndOut
        // with topOfAll true. hasCloseButton is true for every one except TournamentScoreReward
        // and TournamentRules, which set it false. None of them assigns paramType.
        trdInfo.dialogId = GUIDialogId.TournamentRewards;
        trdInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        trdInfo.mediatorType = typeof(TournamentRankRewardMediator);
        trdInfo.prefabName = "TournamentRankRewardDialog";
        trdInfo.hasCloseButton = true;
        trdInfo.topOfAll = true;
        App.GUIMgr.RegisterDialog(trdInfo);

        // - 锦标赛积分排名奖励
        GUIMgr.GUIDialogInfo tsrdInfo = new GUIMgr.GUIDialogInfo();
        tsrdInfo.dialogId = GUIDialogId.TournamentScoreReward;
        tsrdInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        tsrdInfo.mediatorType = typeof(TournamentScoreRewardMediator);
        tsrdInfo.prefabName = "TournamentScoreRewardDialog";
        tsrdInfo.hasCloseButton = false;
        tsrdInfo.topOfAll = true;
        App.GUIMgr.RegisterDialog(tsrdInfo);

        // - 锦标赛等级排名规则
        GUIMgr.GUIDialogInfo truleInfo = new GUIMgr.GUIDialogInfo();
        truleInfo.dialogId = GUIDialogId.TournamentRules;
        truleInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        truleInfo.mediatorType = typeof(TournamentRuleMediator);
        truleInfo.prefabName = "TournamentRuleDialog";
        truleInfo.hasCloseButton = false;
        truleInfo.topOfAll = true;
        App.GUIMgr.RegisterDialog(truleInfo);

        // - 锦标赛玩家积分排名弹出框
        GUIMgr.GUIDialogInfo tprd = new GUIMgr.GUIDialogInfo();
        tprd.dialogId = GUIDialogId.TournamentPlayerRanks;
        tprd.templateId = GUIDialogTemplateId.FadeInAndOut;
        tprd.mediatorType = typeof(TournamentPlayerRankMediator);
        tprd.prefabName = "TournamentPlayerRankDialog";
        tprd.hasCloseButton = true;
        tprd.topOfAll = true;
        App.GUIMgr.RegisterDialog(tprd);
        // - 锦标赛联盟积分排名弹出框
        GUIMgr.GUIDialogInfo tard = new GUIMgr.GUIDialogInfo();
        tard.dialogId = GUIDialogId.TournamentAllianceRanks;
        tard.templateId = GUIDialogTemplateId.FadeInAndOut;
        tard.mediatorType = typeof(TournamentAllianceRankMediator);
        tard.prefabName = "TournamentAllianceRankDialog";
        tard.hasCloseButton = true;
        tard.topOfAll = true;
        App.GUIMgr.RegisterDialog(tard);
        // - 锦标赛个人贡献排名弹出框
        GUIMgr.GUIDialogInfo tmrd = new GUIMgr.GUIDialogInfo();
        tmrd.dialogId = GUIDialogId.TournamentMemberRanks;
        tmrd.templateId = GUIDialogTemplateId.FadeInAndOut;
        tmrd.mediatorType = typeof(TournamentMemberRankMediator);
        tmrd.prefabName = "TournamentMemberRankDialog";
        tmrd.hasCloseButton = true;
        tmrd.topOfAll = true;
        App.GUIMgr.RegisterDialog(tmrd);

        // VIPDetail, ResearchInfo, EnergyBuy and SkillPoint use the same values: FadeInAndOut,
        // hasCloseButton true, topOfAll true, no paramType. They assign the members in varying
        // orders; what RegisterDialog receives is the object after all assignments.
        GUIMgr.GUIDialogInfo vipDetailInfoDialog = new GUIMgr.GUIDialogInfo();
        vipDetailInfoDialog.dialogId = GUIDialogId.VIPDetail;
        vipDetailInfoDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        vipDetailInfoDialog.mediatorType = typeof(VIPDetailMediator);
        vipDetailInfoDialog.prefabName = "VIPDetailDialog";
        vipDetailInfoDialog.hasCloseButton = true;
        vipDetailInfoDialog.topOfAll = true;
        App.GUIMgr.RegisterDialog(vipDetailInfoDialog);

        GUIMgr.GUIDialogInfo researchInfoDialog = new GUIMgr.GUIDialogInfo();
        researchInfoDialog.dialogId = GUIDialogId.ResearchInfo;
        researchInfoDialog.hasCloseButton = true;
        researchInfoDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        researchInfoDialog.prefabName = "ResearchInfoDialog";
        researchInfoDialog.mediatorType = typeof(ResearchInfoDialogMediator);
        researchInfoDialog.topOfAll = true;
        App.GUIMgr.RegisterDialog(researchInfoDialog);

        GUIMgr.GUIDialogInfo EnergyDialog = new GUIMgr.GUIDialogInfo();
        EnergyDialog.dialogId = GUIDialogId.EnergyBuy;
        EnergyDialog.hasCloseButton = true;
        EnergyDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        EnergyDialog.prefabName = "EnergyDialog";
        EnergyDialog.mediatorType = typeof(EnergyMediator);
        EnergyDialog.topOfAll = true;
        App.GUIMgr.RegisterDialog(EnergyDialog);

        // PromptError, AllianceUpgrade and AllianceSanction below share identical settings:
        // FadeInAndOut, hasCloseButton false, paramType null and topOfAll true.
        GUIMgr.GUIDialogInfo PromptErrorDialog = new GUIMgr.GUIDialogInfo();
        PromptErrorDialog.dialogId = GUIDialogId.PromptError;
        PromptErrorDialog.hasCloseButton = false;
        PromptErrorDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        PromptErrorDialog.mediatorType = typeof(PromptErrorMediator);
        PromptErrorDialog.prefabName = "PromptErrorDialog";
        PromptErrorDialog.paramType = null;
        PromptErrorDialog.topOfAll = true;
        App.GUIMgr.RegisterDialog(PromptErrorDialog);

        GUIMgr.GUIDialogInfo AllianceUpgradeDialog = new GUIMgr.GUIDialogInfo();
        AllianceUpgradeDialog.dialogId = GUIDialogId.AllianceUpgrade;
        AllianceUpgradeDialog.hasCloseButton = false;
        AllianceUpgradeDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        AllianceUpgradeDialog.mediatorType = typeof(AllianceUpgradeMediator);
        AllianceUpgradeDialog.prefabName = "AllianceUpgradeDialog";
        AllianceUpgradeDialog.paramType = null;
        AllianceUpgradeDialog.topOfAll = true;
        App.GUIMgr.RegisterDialog(AllianceUpgradeDialog);
        
        GUIMgr.GUIDialogInfo AllianceSanctionDialog = new GUIMgr.GUIDialogInfo();
        AllianceSanctionDialog.dialogId = GUIDialogId.AllianceSanction;
        AllianceSanctionDialog.hasCloseButton = false;
        AllianceSanctionDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        AllianceSanctionDialog.mediatorType = typeof(AllianceSanctionMediator);
        AllianceSanctionDialog.prefabName = "AllianceSanctionDialog";
        AllianceSanctionDialog.paramType = null;
        AllianceSanctionDialog.topOfAll = true;
        App.GUIMgr.RegisterDialog(AllianceSanctionDialog);

        GUIMgr.GUIDialogInfo SkillPointDialog = new GUIMgr.GUIDialogInfo();
        SkillPointDialog.dialogId = GUIDialogId.SkillPoint;
        SkillPointDialog.hasCloseButton = true;
        SkillPointDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        SkillPointDialog.prefabName = "SkillPointDialog";
        SkillPointDialog.mediatorType = typeof(SkillPointMediator);
        SkillPointDialog.topOfAll = true;
        App.GUIMgr.RegisterDialog(SkillPointDialog);

        // Payment matches the three entries above except that hasCloseButton is true here.
        GUIMgr.GUIDialogInfo PaymentDialog = new GUIMgr.GUIDialogInfo();
        PaymentDialog.dialogId = GUIDialogId.Payment;
        PaymentDialog.hasCloseButton = true;
        PaymentDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        PaymentDialog.mediatorType = typeof(PaymentMediator);
        PaymentDialog.prefabName = "PaymentDialog";
        PaymentDialog.paramType = null;
        PaymentDialog.topOfAll = true;
        App.GUIMgr.RegisterDialog(PaymentDialog);

        // - 首充活动弹出框
        GUIMgr.GUIDialogInfo firstPayDialogInfo = new GUIMgr.GUIDialogInfo();
        // Empty template with hasMask and closeWhenMaskClicked both true and the close button off,
        // the same close-related values as Announcement but on the Empty template and with
        // closeOnAndroidEscape left unassigned.
        firstPayDialogInfo.dialogId = GUIDialogId.FirstPayDialog;
        firstPayDialogInfo.templateId = GUIDialogTemplateId.Empty;
        firstPayDialogInfo.topOfAll = true;
        firstPayDialogInfo.closeWhenMaskClicked = true;
        firstPayDialogInfo.hasCloseButton = false;
        firstPayDialogInfo.hasMask = true;
        firstPayDialogInfo.mediatorType = typeof(ActivityFirstPayDlgMediator);
        firstPayDialogInfo.prefabName = "ActivityFirstPayDlg";
        App.GUIMgr.RegisterDialog(firstPayDialogInfo);


        // OuterCityReset further down repeats these exact flags: topOfAll, closeWhenMaskClicked
        // and hasCloseButton all true on FadeInAndOut.
        GUIMgr.GUIDialogInfo outerCityDialogInfo = new GUIMgr.GUIDialogInfo();
        outerCityDialogInfo.dialogId = GUIDialogId.OuterCityCreate;
        outerCityDialogInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        outerCityDialogInfo.topOfAll = true;
        outerCityDialogInfo.closeWhenMaskClicked = true;
        outerCityDialogInfo.hasCloseButton = true;
        outerCityDialogInfo.mediatorType = typeof(OuterCityCreateMediator);
        outerCityDialogInfo.prefabName = "OuterCityCreateDialog";
        App.GUIMgr.RegisterDialog(outerCityDialogInfo);

        // CampWar and FortressBattle next assign only id, template, mediator and prefab, so all
        // their display flags, waitOption and paramType are defaults.
        GUIMgr.GUIDialogInfo campWarDialogInfo = new GUIMgr.GUIDialogInfo();
        campWarDialogInfo.dialogId = GUIDialogId.CampWar;
        campWarDialogInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        campWarDialogInfo.mediatorType = typeof(CampWarDialogMediator);
        campWarDialogInfo.prefabName = "CampWarDialog";
        App.GUIMgr.RegisterDialog(campWarDialogInfo);

        GUIMgr.GUIDialogInfo fortressBattleDialogInfo = new GUIMgr.GUIDialogInfo();
        fortressBattleDialogInfo.dialogId = GUIDialogId.FortressBattleDialog;
        fortressBattleDialogInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        fortressBattleDialogInfo.mediatorType = typeof(FortressBattleMediator);
        fortressBattleDialogInfo.prefabName = "FortressBattleDialog";
        App.GUIMgr.RegisterDialog(fortressBattleDialogInfo);

        //阵营排行奖励列表
        GUIMgr.GUIDialogInfo crkinfo = new GUIMgr.GUIDialogInfo();
        crkinfo.dialogId = GUIDialogId.CampWarRankReward;
        crkinfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        crkinfo.mediatorType = typeof(CampWarRankRewardMediator);
        crkinfo.prefabName = "CampWarRankRewardDialog";
        crkinfo.hasCloseButton = true;
        crkinfo.topOfAll = true;
        App.GUIMgr.RegisterDialog(crkinfo);
        
        // Identical in every assigned member to Confirmation apart from id, mediator and prefab:
        // WaitUntilAllClosed, FadeInAndOut, paramType null, topOfAll true, hasCloseButton false.
        GUIMgr.GUIDialogInfo comtipInfo = new GUIMgr.GUIDialogInfo();
        comtipInfo.dialogId = GUIDialogId.CommonInfoTip;
        comtipInfo.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        comtipInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        comtipInfo.mediatorType = typeof(CommonTipInfoMediator);
        comtipInfo.prefabName = "CommonTipInfoDialog";
        comtipInfo.paramType = null;
        comtipInfo.topOfAll = true;
        comtipInfo.hasCloseButton = false;
        App.GUIMgr.RegisterDialog(comtipInfo);

        // This and the next three entries are the only ones that use WaitForAnimLockOnly as
        // waitOption. AllianceBossCall and AllianceBossRank also set hasMask true, and both set
        // topOfAll.
        GUIMgr.GUIDialogInfo allianceBossCallInfo = new GUIMgr.GUIDialogInfo();
        allianceBossCallInfo.dialogId = GUIDialogId.AllianceBossCall;
        allianceBossCallInfo.waitOption = GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly;
        allianceBossCallInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        allianceBossCallInfo.mediatorType = typeof(AllianceCallMediator);
        allianceBossCallInfo.prefabName = "AllianceCallDialog";
        allianceBossCallInfo.topOfAll = true;
        allianceBossCallInfo.hasMask = true;
        App.GUIMgr.RegisterDialog(allianceBossCallInfo);

        GUIMgr.GUIDialogInfo allianceBossRankInfo = new GUIMgr.GUIDialogInfo();
        allianceBossRankInfo.dialogId = GUIDialogId.AllianceBossRank;
        allianceBossRankInfo.waitOption = GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly;
        allianceBossRankInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        allianceBossRankInfo.mediatorType = typeof(AllianceBossRankMediator);
        allianceBossRankInfo.prefabName = "AllianceBossRankDialog";
        allianceBossRankInfo.topOfAll = true;
        allianceBossRankInfo.hasMask = true;
        App.GUIMgr.RegisterDialog(allianceBossRankInfo);

        // Among the four WaitForAnimLockOnly entries, this one sets topOfAll but leaves hasMask
        // unassigned.
        GUIMgr.GUIDialogInfo allianceBossDropItemInfo = new GUIMgr.GUIDialogInfo();
        allianceBossDropItemInfo.dialogId = GUIDialogId.AllianceBossDropItem;
        allianceBossDropItemInfo.waitOption = GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly;
        allianceBossDropItemInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        allianceBossDropItemInfo.mediatorType = typeof(AllianceDropItemMediator);
        allianceBossDropItemInfo.prefabName = "AllianceDropItemDialog";
        allianceBossDropItemInfo.topOfAll = true;
        App.GUIMgr.RegisterDialog(allianceBossDropItemInfo);

        // The last WaitForAnimLockOnly entry sets hasMask and closeWhenMaskClicked true but leaves
        // topOfAll unassigned.
        GUIMgr.GUIDialogInfo allianceMonstListInfo = new GUIMgr.GUIDialogInfo();
        allianceMonstListInfo.dialogId = GUIDialogId.AllianceMonsterList;
        allianceMonstListInfo.waitOption = GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly;
        allianceMonstListInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        allianceMonstListInfo.mediatorType = typeof(AllianceMonsterListMediator);
        allianceMonstListInfo.prefabName = "AllianceMonsterListDialog";
        allianceMonstListInfo.hasMask = true;
        allianceMonstListInfo.closeWhenMaskClicked = true;
        App.GUIMgr.RegisterDialog(allianceMonstListInfo);

        // Empty template with WaitUntilAllClosed and paramType object[], the same parameter type
        // as SharedGeneralDetail.
        GUIMgr.GUIDialogInfo squad_popup = new GUIMgr.GUIDialogInfo();
        squad_popup.dialogId = GUIDialogId.SquadPopup;
        squad_popup.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        squad_popup.templateId = GUIDialogTemplateId.Empty;
        squad_popup.mediatorType = typeof(SquadPopupMediator);
        squad_popup.prefabName = "SquadPopup";
        squad_popup.paramType = typeof(object[]);
        squad_popup.topOfAll = true;
        squad_popup.hasCloseButton = false;
        App.GUIMgr.RegisterDialog(squad_popup);

        GUIMgr.GUIDialogInfo UnlockDialog = new GUIMgr.GUIDialogInfo();
        UnlockDialog.dialogId = GUIDialogId.UnlockDialog;
        UnlockDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        UnlockDialog.mediatorType = typeof(UnlockMediator);
        UnlockDialog.prefabName = "UnlockDialog";
        UnlockDialog.paramType = null;
        UnlockDialog.topOfAll = true;
        UnlockDialog.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(UnlockDialog);

        // BuildingList, TransportList, MassList and MassTimeSelect use the same values:
        // hasCloseButton true, FadeInAndOut, paramType null, topOfAll true.
        GUIMgr.GUIDialogInfo buildingList = new GUIMgr.GUIDialogInfo();
        buildingList.dialogId = GUIDialogId.BuildingList;
        buildingList.hasCloseButton = true;
        buildingList.templateId = GUIDialogTemplateId.FadeInAndOut;
        buildingList.mediatorType = typeof(BuildingListMediator);
        buildingList.prefabName = "BuildingListDialog";
        buildingList.paramType = null;
        buildingList.topOfAll = true;
        App.GUIMgr.RegisterDialog(buildingList);

            // The deeper indentation of these two entries has no effect; they run in sequence like
            // the rest. CommentDialog and GoToCommentDialog share every flag: topOfAll,
            // hasCloseButton, closeWhenMaskClicked true and WaitUntilAllClosed.
            GUIMgr.GUIDialogInfo commentDialog = new GUIMgr.GUIDialogInfo();
            commentDialog.dialogId = GUIDialogId.CommentDialog;
            commentDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
            commentDialog.mediatorType = typeof(CommentMediator);
            commentDialog.prefabName = "CommentDialog";
            commentDialog.topOfAll = true;
            commentDialog.hasCloseButton = true;
            commentDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
            commentDialog.closeWhenMaskClicked = true;
            App.GUIMgr.RegisterDialog(commentDialog);
            GUIMgr.GUIDialogInfo gotoCommentDialog = new GUIMgr.GUIDialogInfo();
            gotoCommentDialog.dialogId = GUIDialogId.GoToCommentDialog;
            gotoCommentDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
            gotoCommentDialog.mediatorType = typeof(GoToCommentMediator);
            gotoCommentDialog.prefabName = "GoToCommentDialog";
            gotoCommentDialog.topOfAll = true;
            gotoCommentDialog.hasCloseButton = true;
            gotoCommentDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
            gotoCommentDialog.closeWhenMaskClicked = true;
            App.GUIMgr.RegisterDialog(gotoCommentDialog);
        


        GUIMgr.GUIDialogInfo transportList = new GUIMgr.GUIDialogInfo();
        transportList.dialogId = GUIDialogId.TransportList;
        transportList.hasCloseButton = true;
        transportList.templateId = GUIDialogTemplateId.FadeInAndOut;
        transportList.mediatorType = typeof(TransportListMediator);
        transportList.prefabName = "TransportListDialog";
        transportList.paramType = null;
        transportList.topOfAll = true;
        App.GUIMgr.RegisterDialog(transportList);

        // The id and prefab name are spelled TreasureItemDilog and are passed as written. Mask,
        // closeWhenMaskClicked, topOfAll and close button are all true, the same set that
        // TreasureListDialog uses next.
        GUIMgr.GUIDialogInfo treasureItemDialog = new GUIMgr.GUIDialogInfo();
        treasureItemDialog.dialogId = GUIDialogId.TreasureItemDilog;
        treasureItemDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        treasureItemDialog.mediatorType = typeof(TreasureItemMediator);
        treasureItemDialog.prefabName = "TreasureItemDilog";
        treasureItemDialog.hasMask = true;
        treasureItemDialog.closeWhenMaskClicked= true;
        treasureItemDialog.topOfAll = true;
        treasureItemDialog.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(treasureItemDialog);

        // The local is named triggerDetailList and the mediator is TriggerDetailListMediator,
        // while the id and prefab carry TreasureListDialog.
        GUIMgr.GUIDialogInfo triggerDetailList = new GUIMgr.GUIDialogInfo();
        triggerDetailList.dialogId = GUIDialogId.TreasureListDialog;
        triggerDetailList.templateId = GUIDialogTemplateId.FadeInAndOut;
        triggerDetailList.mediatorType = typeof(TriggerDetailListMediator);
        triggerDetailList.prefabName = "TreasureListDialog";
        triggerDetailList.topOfAll = true;
        triggerDetailList.hasMask = true;
        triggerDetailList.hasCloseButton = true;
        triggerDetailList.closeWhenMaskClicked = true;
        App.GUIMgr.RegisterDialog(triggerDetailList);

        GUIMgr.GUIDialogInfo massList = new GUIMgr.GUIDialogInfo();
        massList.dialogId = GUIDialogId.MassList;
        massList.hasCloseButton = true;
        massList.templateId = GUIDialogTemplateId.FadeInAndOut;
        massList.mediatorType = typeof(MassListMediator);
        massList.prefabName = "MassListDialog";
        massList.paramType = null;
        massList.topOfAll = true;
        App.GUIMgr.RegisterDialog(massList);

        // paramType nests a generic inside a generic: the first Tupple slot is a List of
        // proto_structs.General, fully qualified because System.Collections.Generic is not
        // imported.
        GUIMgr.GUIDialogInfo massSquadInfo = new GUIMgr.GUIDialogInfo();
        massSquadInfo.dialogId = GUIDialogId.MassSquadInfo;
        massSquadInfo.hasCloseButton = true;
        massSquadInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        massSquadInfo.mediatorType = typeof(MassSquadInfoMediator);
        massSquadInfo.prefabName = "MassSquadInfoDialog";
        massSquadInfo.paramType = typeof(Tupple<System.Collections.Generic.List<proto_structs.General>,object>);
        massSquadInfo.topOfAll = true;
        App.GUIMgr.RegisterDialog(massSquadInfo);

        GUIMgr.GUIDialogInfo massTimeSelect = new GUIMgr.GUIDialogInfo();
        massTimeSelect.dialogId = GUIDialogId.MassTimeSelect;
        massTimeSelect.hasCloseButton = true;
        massTimeSelect.templateId = GUIDialogTemplateId.FadeInAndOut;
        massTimeSelect.mediatorType = typeof(MassTimeSelectMediator);
        massTimeSelect.prefabName = "MassTimeSelectDialog";
        massTimeSelect.paramType = null;
        massTimeSelect.topOfAll = true;
        App.GUIMgr.RegisterDialog(massTimeSelect);


        // The enum member is spelled AnnianceChangeLanguage and is used as written. topOfAll is on
        // and the close button off.
        GUIMgr.GUIDialogInfo AllianceChangeLanguageDialog = new GUIMgr.GUIDialogInfo();
        AllianceChangeLanguageDialog.dialogId = GUIDialogId.AnnianceChangeLanguage;
        AllianceChangeLanguageDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        AllianceChangeLanguageDialog.mediatorType = typeof(AllianceChangeLanguageMediator);
        AllianceChangeLanguageDialog.prefabName = "AllianceChangeLanguageDialog";
        AllianceChangeLanguageDialog.topOfAll = true;
        AllianceChangeLanguageDialog.hasCloseButton = false;
        App.GUIMgr.RegisterDialog(AllianceChangeLanguageDialog);

		// The parameter type pairs two proto_structs types, a ChatMsgType and a ChatShareInfo, in
		// that order. topOfAll is true and hasCloseButton false.
		GUIMgr.GUIDialogInfo chatShareDialog = new GUIMgr.GUIDialogInfo();
		chatShareDialog.dialogId = GUIDialogId.ChatShareDialog;
		chatShareDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
		chatShareDialog.mediatorType = typeof(ChatShareMediator);
		chatShareDialog.prefabName = "ChatShareDialog";
		chatShareDialog.paramType = typeof(Tupple<proto_structs.ChatMsgType, proto_structs.ChatShareInfo>);
		chatShareDialog.topOfAll = true;
		chatShareDialog.hasCloseButton = false;
		App.GUIMgr.RegisterDialog(chatShareDialog);

		// AllianceBuildingInfoDialog and AllianceBuildingGarrisonDialog next both take
		// proto_structs.AllianceTerritory and set topOfAll and hasCloseButton true.
		GUIMgr.GUIDialogInfo allianceBuildingInfo = new GUIMgr.GUIDialogInfo();
		allianceBuildingInfo.dialogId = GUIDialogId.AllianceBuildingInfoDialog;
		allianceBuildingInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
		allianceBuildingInfo.mediatorType = typeof(AllianceBuildingInfoMediator);
		allianceBuildingInfo.prefabName = "AllianceBuildingInfoDialog";
		allianceBuildingInfo.paramType = typeof(proto_structs.AllianceTerritory);
		allianceBuildingInfo.topOfAll = true;
		allianceBuildingInfo.hasCloseButton = true;
		App.GUIMgr.RegisterDialog(allianceBuildingInfo);

		GUIMgr.GUIDialogInfo allianceBuildingGarrison = new GUIMgr.GUIDialogInfo();
		allianceBuildingGarrison.dialogId = GUIDialogId.AllianceBuildingGarrisonDialog;
		allianceBuildingGarrison.templateId = GUIDialogTemplateId.FadeInAndOut;
		allianceBuildingGarrison.mediatorType = typeof(AllianceBuildingGarrisonMediator);
		allianceBuildingGarrison.prefabName = "AllianceBuildingGarrisonDialog";
		allianceBuildingGarrison.paramType = typeof(proto_structs.AllianceTerritory);
		allianceBuildingGarrison.topOfAll = true;
		allianceBuildingGarrison.hasCloseButton = true;
		App.GUIMgr.RegisterDialog(allianceBuildingGarrison);


        // 7天目标达成 领取 奖励面板
        GUIMgr.GUIDialogInfo sevenGoalReward = new GUIMgr.GUIDialogInfo();
        sevenGoalReward.dialogId = GUIDialogId.ActivitySevenGoalReward;
        sevenGoalReward.templateId = GUIDialogTemplateId.FadeInAndOut;
        sevenGoalReward.mediatorType = typeof(ActivitySevenGoalRewardMediator);
        sevenGoalReward.prefabName = "ActivitySevenGoalRewardDialog";
        sevenGoalReward.paramType = null;
        sevenGoalReward.topOfAll = true;
        sevenGoalReward.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(sevenGoalReward);

        // Sets hasMask, topOfAll and hasCloseButton true and leaves paramType unassigned.
        GUIMgr.GUIDialogInfo superresource_team = new GUIMgr.GUIDialogInfo();
        superresource_team.dialogId = GUIDialogId.SuperResourceTeamDialog;
        superresource_team.templateId = GUIDialogTemplateId.FadeInAndOut;
        superresource_team.mediatorType = typeof(SuperResourceTeamInfoMediator);
        superresource_team.prefabName = "SuperResourceTeamInfoDialog";
        superresource_team.topOfAll = true;
        superresource_team.hasMask = true;
        superresource_team.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(superresource_team);

        // Same as SuperResourceTeamDialog minus topOfAll, which is left unassigned.
        GUIMgr.GUIDialogInfo resourceStat = new GUIMgr.GUIDialogInfo();
        resourceStat.dialogId = GUIDialogId.ResourceStat;
        resourceStat.templateId = GUIDialogTemplateId.FadeInAndOut;
        resourceStat.mediatorType = typeof(ResourceStatMediator);
        resourceStat.prefabName = "ResourceStatDialog";
        resourceStat.hasMask = true;
        resourceStat.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(resourceStat);


        // Combines the Blur template, WaitUntilAllClosed, topOfAll and a mask with the close
        // button off. The parameter pairs a proto_structs.PlayerItemType with an int.
        GUIMgr.GUIDialogInfo resourceUse = new GUIMgr.GUIDialogInfo();
        resourceUse.dialogId = GUIDialogId.ResourceUse;
        resourceUse.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        resourceUse.templateId = GUIDialogTemplateId.Blur;
        resourceUse.mediatorType = typeof(ResourceUseMediator);
        resourceUse.prefabName = "ResourceUseDialog";
        resourceUse.topOfAll = true;
        resourceUse.paramType = typeof(Tupple<proto_structs.PlayerItemType, int>);
        resourceUse.hasMask = true;
        resourceUse.hasCloseButton = false;
        App.GUIMgr.RegisterDialog(resourceUse);


        GUIMgr.GUIDialogInfo cityDefense = new GUIMgr.GUIDialogInfo();
        cityDefense.dialogId = GUIDialogId.CityDefense;
        cityDefense.templateId = GUIDialogTemplateId.FadeInAndOut;
        cityDefense.mediatorType = typeof(CityDefenseMediator);
        cityDefense.prefabName = "CityDefenseDialog";
        cityDefense.topOfAll = true;
        cityDefense.paramType = null;
        cityDefense.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(cityDefense);

        // Turns off hasCloseButton, closeWhenMaskClicked and closeOnAndroidEscape together, all
        // three explicitly. hasMask is left unassigned.
        GUIMgr.GUIDialogInfo reBuildCity = new GUIMgr.GUIDialogInfo();
        reBuildCity.dialogId = GUIDialogId.ReBuildCity;
        reBuildCity.templateId = GUIDialogTemplateId.FadeInAndOut;
        reBuildCity.mediatorType = typeof(ReBuildCityMediator);
        reBuildCity.prefabName = "ReBuildCityDialog";
        reBuildCity.topOfAll = true;
        reBuildCity.paramType = null;
        reBuildCity.hasCloseButton = false;
        reBuildCity.closeWhenMaskClicked = false;
        reBuildCity.closeOnAndroidEscape = false;
        App.GUIMgr.RegisterDialog(reBuildCity);

        // Arena, ArenaTeam and GoldFinish share identical flags: FadeInAndOut, hasMask true,
        // hasCloseButton true, with topOfAll and paramType unassigned.
        GUIMgr.GUIDialogInfo arena = new GUIMgr.GUIDialogInfo();
        arena.dialogId = GUIDialogId.Arena;
        arena.templateId = GUIDialogTemplateId.FadeInAndOut;
        arena.mediatorType = typeof(ArenaMediator);
        arena.prefabName = "ArenaDialog";
        arena.hasMask = true;
        arena.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(arena);

        GUIMgr.GUIDialogInfo arenaTeam = new GUIMgr.GUIDialogInfo();
        arenaTeam.dialogId = GUIDialogId.ArenaTeam;
        arenaTeam.templateId = GUIDialogTemplateId.FadeInAndOut;
        arenaTeam.mediatorType = typeof(ArenaTeamMediator);
        arenaTeam.prefabName = "ArenaTeamDialog";
        arenaTeam.hasMask = true;
        arenaTeam.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(arenaTeam);

        GUIMgr.GUIDialogInfo goldFinish = new GUIMgr.GUIDialogInfo();
        goldFinish.dialogId = GUIDialogId.GoldFinish;
        goldFinish.templateId = GUIDialogTemplateId.FadeInAndOut;
        goldFinish.mediatorType = typeof(GoldFinishMediator);
        goldFinish.prefabName = "GoldFinishDialog";
        goldFinish.hasMask = true;
        goldFinish.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(goldFinish);

        // BookMarkList and BookMarkFail set only hasCloseButton among the flags.
        GUIMgr.GUIDialogInfo bookmarkListInfo = new GUIMgr.GUIDialogInfo();
        bookmarkListInfo.dialogId = GUIDialogId.BookMarkList;
        bookmarkListInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        bookmarkListInfo.mediatorType = typeof(BookmarkListMediator);
        bookmarkListInfo.prefabName = "BookmarkListDialog";
        bookmarkListInfo.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(bookmarkListInfo);

        GUIMgr.GUIDialogInfo bookmarkFail = new GUIMgr.GUIDialogInfo();
        bookmarkFail.dialogId = GUIDialogId.BookMarkFail;
        bookmarkFail.templateId = GUIDialogTemplateId.FadeInAndOut;
        bookmarkFail.mediatorType = typeof(BookMarkFailMediator);
        bookmarkFail.prefabName = "BookMarkFailDialog";
        bookmarkFail.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(bookmarkFail);

        // paramType names RebornInfo, a type nested in GeneralProxy.
        GUIMgr.GUIDialogInfo rebirthDialog = new GUIMgr.GUIDialogInfo();
        rebirthDialog.dialogId = GUIDialogId.GeneralReBirth;
        rebirthDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        rebirthDialog.mediatorType = typeof(GeneralReBirthMediator);
        rebirthDialog.prefabName = "GeneralReBirthDialog";
        rebirthDialog.paramType = typeof(GeneralProxy.RebornInfo);
        rebirthDialog.topOfAll = true;
        App.GUIMgr.RegisterDialog(rebirthDialog);


        // int is a value type; typeof(int) is still an ordinary Type object like the
        // reference-type entries.
        GUIMgr.GUIDialogInfo superPveAttackTimesDialog = new GUIMgr.GUIDialogInfo();
        superPveAttackTimesDialog.dialogId = GUIDialogId.SuperPveAttackTimesBuy;
        superPveAttackTimesDialog.hasCloseButton = true;
        superPveAttackTimesDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        superPveAttackTimesDialog.prefabName = "SuperPveTimesDialog";
        superPveAttackTimesDialog.mediatorType = typeof(SuperPveTimesMediator);
        superPveAttackTimesDialog.paramType = typeof(int);  // - 最大购买次数
        superPveAttackTimesDialog.topOfAll = true;
        App.GUIMgr.RegisterDialog(superPveAttackTimesDialog);


        // paramType is the enum type GUIDialogId itself, the same type used for every dialogId in
        // this method.
        GUIMgr.GUIDialogInfo grolyBuyDialog = new GUIMgr.GUIDialogInfo();
        grolyBuyDialog.dialogId = GUIDialogId.GloryBuyDialog;
        grolyBuyDialog.hasCloseButton = true;
        grolyBuyDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        grolyBuyDialog.prefabName = "GloryBuyDialog";
        grolyBuyDialog.mediatorType = typeof(GloryBuyMediator);
        grolyBuyDialog.paramType = typeof(GUIDialogId); // - 购买成功后打开购买弹窗的id
        grolyBuyDialog.topOfAll = true;
        App.GUIMgr.RegisterDialog(grolyBuyDialog);

        // Empty template with WaitUntilAllClosed and no topOfAll. The parameter type is a
        // three-slot Tupple whose first slot is SourceType, nested in EquipmentDialog, followed by
        // two strings.
        GUIMgr.GUIDialogInfo equipment = new GUIMgr.GUIDialogInfo();
        equipment.dialogId = GUIDialogId.Equipment;
        equipment.templateId = GUIDialogTemplateId.Empty;
        equipment.mediatorType = typeof(EquipmentMediator);
        equipment.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        equipment.prefabName = "EquipmentDialog";
        equipment.paramType = typeof(Tupple<EquipmentDialog.SourceType, string, string>);
        App.GUIMgr.RegisterDialog(equipment);

        GUIMgr.GUIDialogInfo equipmentSort = new GUIMgr.GUIDialogInfo();
        equipmentSort.dialogId = GUIDialogId.EquipmentSort;
        equipmentSort.templateId = GUIDialogTemplateId.FadeInAndOut;
        equipmentSort.mediatorType = typeof(EquipmentSortMediator);
        equipmentSort.prefabName = "EquipmentSortDialog";
        equipmentSort.paramType = null;
        equipmentSort.topOfAll = true;
        App.GUIMgr.RegisterDialog(equipmentSort);

        // AllianceStrongHoldGarrison and AllianceStrongHoldTroop assign templateId last and share
        // hasCloseButton true and topOfAll true.
        GUIMgr.GUIDialogInfo allianceStrongHoldInfo = new GUIMgr.GUIDialogInfo();
        allianceStrongHoldInfo.dialogId = GUIDialogId.AllianceStrongHoldGarrison;
        allianceStrongHoldInfo.hasCloseButton = true;
        allianceStrongHoldInfo.prefabName = "AllianceStrongHoldGarrisonDialog";
        allianceStrongHoldInfo.mediatorType = typeof(AllianceStrongHoldGarrisonMediator);
        allianceStrongHoldInfo.topOfAll = true;
        allianceStrongHoldInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        App.GUIMgr.RegisterDialog(allianceStrongHoldInfo);

        GUIMgr.GUIDialogInfo allianceStrongHoldTroop = new GUIMgr.GUIDialogInfo();
        allianceStrongHoldTroop.dialogId = GUIDialogId.AllianceStrongHoldTroop;
        allianceStrongHoldTroop.hasCloseButton = true;
        allianceStrongHoldTroop.prefabName = "AllianceStrongHoldTroopDialog";
        allianceStrongHoldTroop.mediatorType = typeof(AllianceStrongHoldTroopMediator);
        allianceStrongHoldTroop.topOfAll = true;
        allianceStrongHoldTroop.templateId = GUIDialogTemplateId.FadeInAndOut;
        App.GUIMgr.RegisterDialog(allianceStrongHoldTroop);

        // Uses the same flags as TroopDismiss, but paramType is List<object> rather than
        // List<string>. Generic lists are invariant in C#, so these two Types are unrelated and a
        // List<string> is not a List<object>.
        GUIMgr.GUIDialogInfo strongHoldDismissDialogInfo = new GUIMgr.GUIDialogInfo();
        strongHoldDismissDialogInfo.dialogId = GUIDialogId.AllianceStrongHoldTroopDismiss;
        strongHoldDismissDialogInfo.templateId = GUIDialogTemplateId.Blur;
        strongHoldDismissDialogInfo.mediatorType = typeof(AllianceStrongHoldTroopDismissMediator);
        strongHoldDismissDialogInfo.paramType = typeof(System.Collections.Generic.List<object>);
        strongHoldDismissDialogInfo.prefabName = "AllianceStrongHoldTroopDismissDialog";
        strongHoldDismissDialogInfo.hasCloseButton = false;
        strongHoldDismissDialogInfo.topOfAll = true;
        strongHoldDismissDialogInfo.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        App.GUIMgr.RegisterDialog(strongHoldDismissDialogInfo);


        // EquipmentShareShow, AllianceShare and GiftPackageOffer below share one flag set: Empty
        // template, hasCloseButton false, topOfAll true, closeWhenMaskClicked true and
        // WaitUntilAllClosed. They differ in paramType: proto_structs.Equipment, string and int.
        GUIMgr.GUIDialogInfo equipmentShareShowDialog = new GUIMgr.GUIDialogInfo();
        equipmentShareShowDialog.dialogId = GUIDialogId.EquipmentShareShow;
        equipmentShareShowDialog.templateId = GUIDialogTemplateId.Empty;
        equipmentShareShowDialog.mediatorType = typeof(EquipmentShareShowMediator);
        equipmentShareShowDialog.paramType = typeof(proto_structs.Equipment);
        equipmentShareShowDialog.prefabName = "EquipmentShareShowDialog";
        equipmentShareShowDialog.hasCloseButton = false;
        equipmentShareShowDialog.topOfAll = true;
        equipmentShareShowDialog.closeWhenMaskClicked = true;
        equipmentShareShowDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        App.GUIMgr.RegisterDialog(equipmentShareShowDialog);

        GUIMgr.GUIDialogInfo outerCityResetInfo = new GUIMgr.GUIDialogInfo();
        outerCityResetInfo.dialogId = GUIDialogId.OuterCityReset;
        outerCityResetInfo.templateId = GUIDialogTemplateId.FadeInAndOut;
        outerCityResetInfo.topOfAll = true;
        outerCityResetInfo.closeWhenMaskClicked = true;
        outerCityResetInfo.hasCloseButton = true;
        outerCityResetInfo.mediatorType = typeof(OutCityResetMediator);
        outerCityResetInfo.prefabName = "OuterResetDialog";
        App.GUIMgr.RegisterDialog(outerCityResetInfo);

        // The mediator is VipTipsMediator while the id is UpgradeVIPTip and the prefab
        // UpgradeVIPTipDialog.
        GUIMgr.GUIDialogInfo UpgradeVIPDialog = new GUIMgr.GUIDialogInfo();
        UpgradeVIPDialog.dialogId = GUIDialogId.UpgradeVIPTip;
        UpgradeVIPDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        UpgradeVIPDialog.topOfAll = true;
        UpgradeVIPDialog.mediatorType = typeof(VipTipsMediator);
        UpgradeVIPDialog.prefabName = "UpgradeVIPTipDialog";
        UpgradeVIPDialog.hasCloseButton = true;
        App.GUIMgr.RegisterDialog(UpgradeVIPDialog);

        // The enum member and prefab are both spelled newChatFullMenu, starting lower-case, and
        // are used as written. Empty template, WaitUntilAllClosed, paramType null.
        GUIMgr.GUIDialogInfo newChatFullMenu = new GUIMgr.GUIDialogInfo();
        newChatFullMenu.dialogId = GUIDialogId.newChatFullMenu;
        newChatFullMenu.templateId = GUIDialogTemplateId.Empty;
        newChatFullMenu.mediatorType = typeof(ChatFullMenuMediator);
        newChatFullMenu.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        newChatFullMenu.prefabName = "newChatFullMenu";
        newChatFullMenu.paramType = null;
        App.GUIMgr.RegisterDialog(newChatFullMenu);
        //还需要做什么
        GUIMgr.GUIDialogInfo strongerGuideDialog = new GUIMgr.GUIDialogInfo();
        // Same waitOption and null paramType as newChatFullMenu but on FadeInAndOut. MapSceneGuide
        // next returns to the Empty template with the same other values.
        strongerGuideDialog.dialogId = GUIDialogId.StrongerGuide;
        strongerGuideDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        strongerGuideDialog.mediatorType = typeof(GuideDialogMediator);
        strongerGuideDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        strongerGuideDialog.prefabName = "StrongerGuideDialog";
        strongerGuideDialog.paramType = null;
        App.GUIMgr.RegisterDialog(strongerGuideDialog);
        
        GUIMgr.GUIDialogInfo MapSceneGuideDialog = new GUIMgr.GUIDialogInfo();
        MapSceneGuideDialog.dialogId = GUIDialogId.MapSceneGuide;
        MapSceneGuideDialog.templateId = GUIDialogTemplateId.Empty;
        MapSceneGuideDialog.mediatorType = typeof(MapSceneGuideMediator);
        MapSceneGuideDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        MapSceneGuideDialog.prefabName = "MapSceneGuideDialog";
        MapSceneGuideDialog.paramType = null;
        App.GUIMgr.RegisterDialog(MapSceneGuideDialog);
        // - 增益物品商店
        GUIMgr.GUIDialogInfo BuffItemDialog = new GUIMgr.GUIDialogInfo();
        // Empty template with WaitUntilAllClosed and paramType typeof(object). No display flags
        // are assigned.
        BuffItemDialog.dialogId = GUIDialogId.BuffItemShop;
        BuffItemDialog.templateId = GUIDialogTemplateId.Empty;
        BuffItemDialog.mediatorType = typeof(BuffItemMediator);
        BuffItemDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        BuffItemDialog.prefabName = "BuffItemDialog"; 
        BuffItemDialog.paramType = typeof(object);
        App.GUIMgr.RegisterDialog(BuffItemDialog);

       
        #region 阵营战

		// - 随机竞聘
		GUIMgr.GUIDialogInfo SignCampLeaderDialog = new GUIMgr.GUIDialogInfo();
        // The three camp entries here use FadeInAndOut, WaitUntilAllClosed and topOfAll true. The
        // #region lines around them only group code in the editor and have no effect when it runs.
        SignCampLeaderDialog.dialogId = GUIDialogId.SignCampLeader;
        SignCampLeaderDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        SignCampLeaderDialog.mediatorType = typeof(SignCampLeaderMediator);
        SignCampLeaderDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        SignCampLeaderDialog.prefabName = "SignCampLeaderDialog";
        SignCampLeaderDialog.paramType = null;
        SignCampLeaderDialog.topOfAll = true;
        App.GUIMgr.RegisterDialog(SignCampLeaderDialog);

		// - 投票竞聘
		GUIMgr.GUIDialogInfo VoteCampLeaderDialog = new GUIMgr.GUIDialogInfo();
        // paramType is the VoteDialogType type, and the mediator is VoteCampLeaderMediator.
        VoteCampLeaderDialog.dialogId = GUIDialogId.VoteCampLeader;
        VoteCampLeaderDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        VoteCampLeaderDialog.mediatorType = typeof(VoteCampLeaderMediator);
        VoteCampLeaderDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        VoteCampLeaderDialog.prefabName = "VoteCampLeaderDialog";
        VoteCampLeaderDialog.paramType = typeof(VoteDialogType);
        VoteCampLeaderDialog.topOfAll = true;
        App.GUIMgr.RegisterDialog(VoteCampLeaderDialog);

        // The parameter pairs a string with an int. The blank line before topOfAll does not change
        // the entry.
        GUIMgr.GUIDialogInfo CampPositionAppointDialog = new GUIMgr.GUIDialogInfo();
        CampPositionAppointDialog.dialogId = GUIDialogId.AppointPosition;
        CampPositionAppointDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        CampPositionAppointDialog.mediatorType = typeof(CampPositionAppointMediator);
        CampPositionAppointDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        CampPositionAppointDialog.prefabName = "CampPositionAppointDialog";
        CampPositionAppointDialog.paramType = typeof(Tupple<string,int>);
        
        CampPositionAppointDialog.topOfAll = true;
        App.GUIMgr.RegisterDialog(CampPositionAppointDialog);

        #endregion

        #region 联盟招募

        // The deeper indentation here does not change anything. Empty template,
        // WaitUntilAllClosed, paramType null, topOfAll true.
        GUIMgr.GUIDialogInfo AllianceRecruitMemberDialog = new GUIMgr.GUIDialogInfo();
                AllianceRecruitMemberDialog.dialogId = GUIDialogId.AllianceRecruitMember;
                AllianceRecruitMemberDialog.templateId = GUIDialogTemplateId.Empty;
                AllianceRecruitMemberDialog.mediatorType = typeof(AllianceRecruitMemberMediator);
                AllianceRecruitMemberDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
                AllianceRecruitMemberDialog.prefabName = "AllianceRecruitMemberDialog";
                AllianceRecruitMemberDialog.paramType = null;
                AllianceRecruitMemberDialog.topOfAll = true;
                App.GUIMgr.RegisterDialog(AllianceRecruitMemberDialog);
        #endregion

         #region 联盟分享
		GUIMgr.GUIDialogInfo AllianceShareDialog = new GUIMgr.GUIDialogInfo();
		AllianceShareDialog.dialogId = GUIDialogId.AllianceShare;
		AllianceShareDialog.templateId = GUIDialogTemplateId.Empty;
		AllianceShareDialog.mediatorType = typeof(AllianceShareShowMediator);
		AllianceShareDialog.paramType = typeof(string);
		AllianceShareDialog.prefabName = "AllianceShareShowDialog";
		AllianceShareDialog.hasCloseButton = false;
		AllianceShareDialog.topOfAll = true;
		AllianceShareDialog.closeWhenMaskClicked = true;
		AllianceShareDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
		App.GUIMgr.RegisterDialog(AllianceShareDialog);
        #endregion

        #region 礼包推荐商店
        GUIMgr.GUIDialogInfo GiftPackageOfferDialog = new GUIMgr.GUIDialogInfo();
		GiftPackageOfferDialog.dialogId = GUIDialogId.GiftPackageOffer;
		GiftPackageOfferDialog.templateId = GUIDialogTemplateId.Empty;
		GiftPackageOfferDialog.mediatorType = typeof(GiftPackageOfferMediator);
		GiftPackageOfferDialog.paramType = typeof(int);
		GiftPackageOfferDialog.prefabName = "GiftPackageOfferDialog";
		GiftPackageOfferDialog.hasCloseButton = false;
		GiftPackageOfferDialog.closeWhenMaskClicked = true;
		GiftPackageOfferDialog.topOfAll = true;
		GiftPackageOfferDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
		App.GUIMgr.RegisterDialog(GiftPackageOfferDialog);
        #endregion
        #region 锦标赛
        // Explicitly sets hasMask false and hasCloseButton false on the Empty template. The
        // parameter pairs a bool with a string, in that order.
        GUIMgr.GUIDialogInfo tournamentDialog = new GUIMgr.GUIDialogInfo();
        tournamentDialog.dialogId = GUIDialogId.TournamentView;
        tournamentDialog.templateId = GUIDialogTemplateId.Empty;
        tournamentDialog.mediatorType = typeof(TournamentViewMediator);
        tournamentDialog.paramType = typeof(Tupple<bool,string>);
        tournamentDialog.prefabName = "TournamentView";
        tournamentDialog.hasCloseButton = false;
        tournamentDialog.hasMask = false;
        tournamentDialog.topOfAll = true;
        tournamentDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        App.GUIMgr.RegisterDialog(tournamentDialog);
        #endregion

        #region 国都战
        // The capital war entries in this region all set WaitUntilAllClosed and, except
        // CapitalWarBattle, closeWhenMaskClicked true. Their templates and topOfAll values differ
        // from entry to entry.
        GUIMgr.GUIDialogInfo CapitalWarRuleDialog = new GUIMgr.GUIDialogInfo();
        CapitalWarRuleDialog.dialogId = GUIDialogId.CapitalWarRule;
        CapitalWarRuleDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        CapitalWarRuleDialog.mediatorType = typeof(CapitalWarRuleMediator);
        CapitalWarRuleDialog.paramType = null;
        CapitalWarRuleDialog.prefabName = "CapitalWarRuleDialog";
        CapitalWarRuleDialog.closeWhenMaskClicked = true;
        CapitalWarRuleDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        App.GUIMgr.RegisterDialog(CapitalWarRuleDialog);

        GUIMgr.GUIDialogInfo capitalSkillUseDialog = new GUIMgr.GUIDialogInfo();
        capitalSkillUseDialog.dialogId = GUIDialogId.CapitalSkillUse;
        capitalSkillUseDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        capitalSkillUseDialog.mediatorType = typeof(CapitalSkillUseMediator);
        capitalSkillUseDialog.prefabName = "CapitalSkillUseDialog";
        capitalSkillUseDialog.hasCloseButton = true;
        capitalSkillUseDialog.closeWhenMaskClicked = true;
        capitalSkillUseDialog.topOfAll = true;
        capitalSkillUseDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        App.GUIMgr.RegisterDialog(capitalSkillUseDialog);

        // The id is CapitalWarMain while the prefab is CapitalWarDialog. It uses the Empty
        // template with the close button off.
        GUIMgr.GUIDialogInfo capitalWarMainDialog = new GUIMgr.GUIDialogInfo();
        capitalWarMainDialog.dialogId = GUIDialogId.CapitalWarMain;
        capitalWarMainDialog.templateId = GUIDialogTemplateId.Empty;
        capitalWarMainDialog.mediatorType = typeof(CapitalWarMainMediator);
        capitalWarMainDialog.prefabName = "CapitalWarDialog";
        capitalWarMainDialog.hasCloseButton = false;
        capitalWarMainDialog.closeWhenMaskClicked = true;
        capitalWarMainDialog.paramType = null;
        capitalWarMainDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        App.GUIMgr.RegisterDialog(capitalWarMainDialog);

        // Assigns only the four basic members; no waitOption, unlike the entries around it in this
        // region.
        GUIMgr.GUIDialogInfo capitalWarBattleDialog = new GUIMgr.GUIDialogInfo();
        capitalWarBattleDialog.dialogId = GUIDialogId.CapitalWarBattle;
        capitalWarBattleDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        capitalWarBattleDialog.mediatorType = typeof(CapitalWarBattleMediator);
        capitalWarBattleDialog.prefabName = "CapitalWarBattleDialog";
        App.GUIMgr.RegisterDialog(capitalWarBattleDialog);

        GUIMgr.GUIDialogInfo CapitalPositionDialog = new GUIMgr.GUIDialogInfo();
        CapitalPositionDialog.dialogId = GUIDialogId.CapitalPosition;
        CapitalPositionDialog.templateId = GUIDialogTemplateId.Empty;
        CapitalPositionDialog.mediatorType = typeof(CapitalPositionMediator);
        CapitalPositionDialog.paramType = null;
        CapitalPositionDialog.prefabName = "CapitalPositionDialog";
        CapitalPositionDialog.closeWhenMaskClicked = true;
        CapitalPositionDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        App.GUIMgr.RegisterDialog(CapitalPositionDialog);

        GUIMgr.GUIDialogInfo CastleSkinDialog = new GUIMgr.GUIDialogInfo();
        CastleSkinDialog.dialogId = GUIDialogId.CastleSkin;
        CastleSkinDialog.hasCloseButton = true;
        CastleSkinDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        CastleSkinDialog.mediatorType = typeof(CastleSkinMediator);
        CastleSkinDialog.paramType = null;
        CastleSkinDialog.prefabName = "CastleSkinView";
        CastleSkinDialog.closeWhenMaskClicked = true;
        CastleSkinDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        App.GUIMgr.RegisterDialog(CastleSkinDialog);

        // Same settings as CastleSkin except hasCloseButton false and paramType SkinItem.
        GUIMgr.GUIDialogInfo CastleSkinTicketDialog = new GUIMgr.GUIDialogInfo();
        CastleSkinTicketDialog.dialogId = GUIDialogId.CastleSkinTicket;
        CastleSkinTicketDialog.hasCloseButton = false;
        CastleSkinTicketDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        CastleSkinTicketDialog.mediatorType = typeof(CastleSkinTicketMediator);
        CastleSkinTicketDialog.paramType = typeof(SkinItem);
        CastleSkinTicketDialog.prefabName = "CastleSkinTicketView";
        CastleSkinTicketDialog.closeWhenMaskClicked = true;
        CastleSkinTicketDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        App.GUIMgr.RegisterDialog(CastleSkinTicketDialog);

        // hasMask is set false explicitly, and closeWhenMaskClicked is left unassigned.
        GUIMgr.GUIDialogInfo capitalWarArtilleryConfirmDialog = new GUIMgr.GUIDialogInfo();
        capitalWarArtilleryConfirmDialog.dialogId = GUIDialogId.CapitalWarArtilleryConfirm;
        capitalWarArtilleryConfirmDialog.templateId = GUIDialogTemplateId.Empty;
        capitalWarArtilleryConfirmDialog.mediatorType = typeof(CapitalWarArtilleryConfirmMediator);
        capitalWarArtilleryConfirmDialog.paramType = null;
        capitalWarArtilleryConfirmDialog.hasMask = false;
        capitalWarArtilleryConfirmDialog.prefabName = "CapitalWarArtilleryConfirmDialog";
        capitalWarArtilleryConfirmDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        App.GUIMgr.RegisterDialog(capitalWarArtilleryConfirmDialog);

        GUIMgr.GUIDialogInfo CapitalRankRewardListDialog = new GUIMgr.GUIDialogInfo();
        CapitalRankRewardListDialog.dialogId = GUIDialogId.CapitalWarRankReward;
        CapitalRankRewardListDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        CapitalRankRewardListDialog.mediatorType = typeof(CapitalWarRankMediator);
        CapitalRankRewardListDialog.paramType = null;
        CapitalRankRewardListDialog.prefabName = "CapitalWarRankDialog";
        CapitalRankRewardListDialog.closeWhenMaskClicked = true;
        CapitalRankRewardListDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        App.GUIMgr.RegisterDialog(CapitalRankRewardListDialog);

        // The three-slot parameter type ends with a List of proto_structs.CityWar; the first two
        // slots are strings.
        GUIMgr.GUIDialogInfo CityWarBuildingBuffDialog = new GUIMgr.GUIDialogInfo();
        CityWarBuildingBuffDialog.dialogId = GUIDialogId.CityWarBuildingBuffInfo;
        CityWarBuildingBuffDialog.templateId = GUIDialogTemplateId.FadeInAndOut;
        CityWarBuildingBuffDialog.mediatorType = typeof(CityBuildingBuffInfoMediator);
        CityWarBuildingBuffDialog.paramType = typeof(Tupple<string, string, System.Collections.Generic.List<proto_structs.CityWar>>);
        CityWarBuildingBuffDialog.prefabName = "CityBuildingBuffInfoDialog";
        CityWarBuildingBuffDialog.closeWhenMaskClicked = true;
        CityWarBuildingBuffDialog.topOfAll = true;
        CityWarBuildingBuffDialog.waitOption = GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed;
        App.GUIMgr.RegisterDialog(CityWarBuildingBuffDialog);

        #endregion

        //======================================================
        // View

        RegisterView(GUIViewId.MapCityInfoView, "MapCityInfoView", typeof(MapCityInfoMediator));
        // From here on, views are registered through RegisterView with three arguments each. None
        // of the calls passes a fourth argument, so every view registered here gets paramType
        // null. The view id, prefab name and mediator are independent arguments, and a call pairs
        // exactly what it is given.
        RegisterView(GUIViewId.BaseBuildingInfoView, "BaseBuildingInfoView", typeof(SampleBuildingInfoMediator));
        RegisterView(GUIViewId.TroopTrainingView, "TroopTrainingView", typeof(TroopTrainingMediator));
        RegisterView(GUIViewId.GeneralView, "GeneralView", typeof(GeneralMediator));
        RegisterView(GUIViewId.GeneralManageView, "GeneralManageView", typeof(GeneralManageMediator));
        RegisterView(GUIViewId.FragmentManageView, "FragmentManageView", typeof(FragmentManageMediator));
        RegisterView(GUIViewId.MailboxView, "MailboxView", typeof(MailboxMediator));
        RegisterView(GUIViewId.ReportboxView, "ReportboxView", typeof(ReportboxMediator));
        RegisterView(GUIViewId.MapOpenSpaceInfoView, "MapOpenSpaceInfoView", typeof(MapOpenSpaceInfoMediator));
		RegisterView(GUIViewId.MapPVESpaceInfoView, "MapPVESpaceInfoView", typeof(MapPVESpaceInfoMediator));
		RegisterView(GUIViewId.MapBossPVESpaceInfoView, "MapBossPVESpaceInfoView", typeof(MapBossPVESpaceInfoMediator));
        RegisterView(GUIViewId.MapSuperPVESpaceInfoView, "MapSuperPVESpaceInfoView", typeof(MapSuperPVESpaceInfoMediator));
        RegisterView(GUIViewId.MapResourceInfoView, "MapResourceInfoView", typeof(MapResourceInfoMediator));
        RegisterView(GUIViewId.CityWarBuildingInfoView, "CityWarBuildingInfoView", typeof(MapCityWarBuildingInfoMediator));
		RegisterView(GUIViewId.QuestView, "QuestView", typeof(QuestViewMediator));
		RegisterView(GUIViewId.RankListView, "RankListView", typeof(RankListViewMediator));
		RegisterView(GUIViewId.ResearchView, "ResearchView", typeof(ResearchViewMediator));
		RegisterView(GUIViewId.IllustrationView, "IllustrationView", typeof(IllustrationMediator));
		RegisterView(GUIViewId.ArtilleryAttackReportView, "ArtilleryAttackReportView", typeof(ArtilleryAttackReportMediator));
		RegisterView(GUIViewId.BattleReportView, "BattleReportView", typeof(BattleReportMediator));
		RegisterView(GUIViewId.SpyReportView, "SpyReportView", typeof(SpyReportMediator));
		RegisterView(GUIViewId.SpiedReportView, "SpiedReportView", typeof(SpiedReportMediator));
		RegisterView(GUIViewId.ResourceReportView, "ResourceReportView", typeof(ResourceReportMediator));
        RegisterView(GUIViewId.TransportReportView, "TransportReportView", typeof(TransportReportMediator));
		RegisterView(GUIViewId.ReinforceReportView, "ReinforceReportView", typeof(ReinforceReportMediator));
		RegisterView(GUIViewId.GameSettingView, "GameSettingView", typeof(GameSettingMediator));
		RegisterView(GUIViewId.ItemShopView, "ItemShopView", typeof(ItemShopMediator));
		RegisterView(GUIViewId.AllianceView, "AllianceView", typeof(AllianceMediator));
		RegisterView(GUIViewId.AllianceInfoView, "AllianceInfoView", typeof(AllianceInfoMediator));
		RegisterView(GUIViewId.AllianceManagementView, "AllianceManagementView", typeof(AllianceManagementMediator));
		RegisterView(GUIViewId.AllianceMembersView, "AllianceMembersView", typeof(AllianceMembersMediator));
		RegisterView(GUIViewId.AllianceBattleReportView, "AllianceBattleReportView", typeof(AllianceBattleReportMediator));
		RegisterView(GUIViewId.AllianceContributionView, "AllianceContributionView", typeof(AllianceContributionMediator));
		RegisterView(GUIViewId.AllianceStoreView, "AllianceStoreView", typeof(AllianceStoreMediator));
		RegisterView(GUIViewId.AllianceResearchView, "AllianceResearchView", typeof(AllianceResearchMediator));
		RegisterView(GUIViewId.AllianceRecommendView, "AllianceRecommendView", typeof(AllianceRecommendMediator));
		RegisterView(GUIViewId.AllianceBoardView, "AllianceBoardView", typeof(AllianceBoardMediator));
		RegisterView(GUIViewId.AllianceSearchView, "AllianceSearchView", typeof(AllianceSearchMediator));
		RegisterView(GUIViewId.AllianceCreateView, "AllianceCreateView", typeof(AllianceCreateMediator));
		RegisterView(GUIViewId.AllianceBannerView, "AllianceBannerView", typeof(AllianceBannerMediator));
		RegisterView(GUIViewId.ActivitySevenDayView, "ActivitySevenDayView", typeof(ActivitySevenDayMediator));
		RegisterView(GUIViewId.ActivityLoginRewardView, "ActivityLoginRewardView", typeof(ActivityLoginRewardMediator));
		RegisterView(GUIViewId.BlackMarketShopView, "BlackMarketShopView", typeof(BlackMarketShopMediator));
		RegisterView(GUIViewId.ArenaShopView, "ArenaShopView", typeof(ArenaShopMediator));
		RegisterView(GUIViewId.ActivityPaymentView, "ActivityPaymentView", typeof(ActivityPaymentMediator));
		RegisterView(GUIViewId.ActivityFirstPayView, "ActivityFirstPayView", typeof(ActivityFirstPayMediator));
		RegisterView(GUIViewId.ActivityContinuousChargeView, "ActivityContinuousChargeView", typeof(ActivityContinuousChargeMediator));
		RegisterView(GUIViewId.FortressInfoView, "FortressInfoView", typeof(FortressInfoMediator));
		RegisterView(GUIViewId.CapitalFortressInfoView, "CapitalFortressInfoView", typeof(CapitalFortressInfoMediator));
		RegisterView(GUIViewId.CapitalInfoView, "CapitalInfoView", typeof(CapitalInfoMediator));
		RegisterView(GUIViewId.ActivityLeveGiftView, "ActivityLeveGiftView", typeof(ActivityLeveGiftMediator));
		RegisterView(GUIViewId.ActivityPlainTextView, "ActivityPlainTextView", typeof(ActivityPlainTextMediator));
		RegisterView(GUIViewId.ActivitySumRechargeView, "ActivitySumRechargeView", typeof(ActivitySumRechargeMediator));
		RegisterView(GUIViewId.ActivityGrowthFundView, "ActivityGrowthFundView", typeof(ActivityGrowthFundMediator));
		RegisterView(GUIViewId.AllianceBossView, "AllianceBossView", typeof(AllianceBossViewMediator));
		RegisterView(GUIViewId.AllianceBossMapView, "AllianceBossMapView", typeof(AllianceBossMapMediator));
		RegisterView(GUIViewId.AllianceCityWarView, "AllianceCityWarView", typeof(AllianceCityWarViewMediator));
		RegisterView(GUIViewId.MapTreasureView, "MapTreasureView", typeof(MapTreasureMediator));
		RegisterView(GUIViewId.TreasureReportView, "TreasureReportView", typeof(TreasureReportMediator));
		RegisterView(GUIViewId.AllianceTerritoryView, "AllianceTerritoryView", typeof(AllianceTerritoryViewMediator));
		RegisterView(GUIViewId.MapTerritoryView, "MapTerritoryView", typeof(MapTerritoryMediator));
		RegisterView(GUIViewId.ActivitySevenGoalView, "ActivitySevenGoalView", typeof(ActivitySevenGoalMediator));

		// The view id MapSuperResource is paired with the prefab MapSuperResourceView; the id and
		// prefab names need not match.
		RegisterView(GUIViewId.MapSuperResource, "MapSuperResourceView", typeof(MapSuperResourceMediator));
		RegisterView(GUIViewId.ActivitySumExpenseView, "ActivitySumExpenseView", typeof(ActivitySumExpenseMediator));
		// TransportArmyView is paired with the TransportArmyReportView prefab and
		// TransportArmyReportMediator.
		RegisterView(GUIViewId.TransportArmyView, "TransportArmyReportView", typeof(TransportArmyReportMediator));
        RegisterView(GUIViewId.ActivityBindPhoneView, "ActivityBindPhoneView", typeof(ActivityBindPhoneMediator));
        // ActivityPlayerLevelRankView is paired with the ActivityOpenServeView prefab and
        // ActivityOpenServeMediator. Changing the prefab here does not rename the id.
        RegisterView(GUIViewId.ActivityPlayerLevelRankView, "ActivityOpenServeView", typeof(ActivityOpenServeMediator));
        RegisterView(GUIViewId.ActivityPlayerPowerRankView, "ActivityPlayerPowerRankView", typeof(ActivityPlayerPowerRankMediator));
        RegisterView(GUIViewId.ActivityAlliancePowerRankView, "ActivityAlliancePowerRankView", typeof(ActivityAlliancePowerRankMediator));

        RegisterView(GUIViewId.ActivityGameLevelRankView, "ActivityGameLevelRankView", typeof(ActivityGameLevelRankMediator));

        #region 阵营战
        RegisterView(GUIViewId.CampLeadershipView, "CampLeadershipView", typeof(CampLeaderShipMediator));
        RegisterView(GUIViewId.CampLeadershipSkillView, "CampLeadershipSkillView", typeof(CampLeaderShipSkillMediator));
        // CampLeaderInformationView is paired with the CampLeaderElectView prefab and
        // CampLeaderElectMediator.
        RegisterView(GUIViewId.CampLeaderInformationView, "CampLeaderElectView", typeof(CampLeaderElectMediator));
        RegisterView(GUIViewId.CampLeadershipLogView, "CampLeadershipLogView", typeof(CampLeaderShipLogMediator));
        #endregion

        // A single controller is set up for dragging generals. It is configured fully, including
        // the cursor handler, before being handed to GUIMgr under DragType.Generals.
        DragDropController generalDragController = new DragDropController();
        // Builds the object shown under the cursor while something is dragged. It looks for a
        // SquadUnit first, then a GeneralHeadInUI, and otherwise assumes a GeneralItem. Returning
        // null means no custom cursor is built. For example, a SquadUnit whose generalName is ""
        // returns null; with a name set, a new GeneralHead clone is returned after SetData(name,
        // squad.IsAttacker()).
        generalDragController.getCustomCursorHandler = (IDraggable draggable) => {
            // The 'as Draggable' cast gives null for any IDraggable that is not a Draggable, and
            // reading gameObject on null then throws. So this handler requires Draggable
            // instances.
            GameObject itemGo = (draggable as Draggable).gameObject;
            GameObject head = null;
            // Both components are fetched up front. If an object carries both, the SquadUnit
            // branch wins because it is tested first.
            SquadUnit squad = itemGo.GetComponent<SquadUnit>();
            GeneralHeadInUI head1 = itemGo.GetComponent<GeneralHeadInUI>();
            if (squad != null) {
                // An empty or null general name gives no cursor at all, before any prefab is
                // loaded or instantiated.
                if (string.IsNullOrEmpty(squad.generalName)) {
                    return null;
                }
                // The GeneralHead prefab is loaded synchronously, and a new instance is created on
                // every call that reaches here. Each drag with a named general produces its own
                // cursor object.
                head = GameObject.Instantiate(App.ResMgr.LoadSync<GameObject>("GeneralHead")) as GameObject;
                // The attacker flag comes from the squad itself through IsAttacker.
                head.GetComponent<GeneralHead>().SetData(squad.generalName, squad.IsAttacker());
                
            }
            else if (head1 != null)
            {
                // Same empty-name rule as the SquadUnit branch, applied to the GeneralName of
                // GeneralHeadInUI.
                if (string.IsNullOrEmpty(head1.GeneralName))
                {
                    return null;
                }
                head = GameObject.Instantiate(App.ResMgr.LoadSync<GameObject>("GeneralHead")) as GameObject;
                // The flag comes from IsAttacker on GeneralHeadInUI, mirroring the SquadUnit
                // branch.
                head.GetComponent<GeneralHead>().SetData(head1.GeneralName, head1.IsAttacker());

            }
            else {
                // The fallback branch has no empty-name check and requires a GeneralItem
                // component: GetComponent returns null without one, and reading GeneralName then
                // throws. The attacker flag is fixed to true here instead of being read from the
                // object.
                head = GameObject.Instantiate(App.ResMgr.LoadSync<GameObject>("GeneralHead")) as GameObject;
                head.GetComponent<GeneralHead>().SetData(itemGo.GetComponent<GeneralItem>().GeneralName, true);
            }
            // Reached only by the three branches that built a head; the empty-name cases returned
            // earlier.
            return head;
        };
        // Registered after all dialogs and views. The controller is the last thing set up before
        // the HUD.
        App.GUIMgr.RegisterDragController(DragDropController.DragType.Generals, generalDragController);

		// The only yield in Exec. The registrations above are complete before InitHUD starts, and
		// the lines below run only after its enumerator has finished.
		yield return App.GUIMgr.InitHUD();
        // The click limit of 0.2 is applied once the HUD has been initialised.
        App.GUIMgr.SetClickFrequencyLimitation(0.2f);
        // A different event from the GuiMgrInitFinish posted by InitGUIMgr. It is posted last, so
        // handlers see every dialog, view, drag controller and the HUD already registered.
        App.EventMgr.Post(EventId.GuiMgrReInitFinish);
    }

    /// <summary>
    /// Wraps a GUIViewInfo in the same way the dialog entries build GUIDialogInfo: a new instance
    /// per call, filled in, then passed to App.GUIMgr.RegisterView. paramType defaults to null, and
    /// no caller in this file passes one. The local name mapCityInfo is reused for every view
    /// regardless of id.
    /// </summary>
    private void RegisterView(GUIViewId id, string prefabName, Type mediatorType, Type paramType=null) {
        GUIMgr.GUIViewInfo mapCityInfo = new GUIMgr.GUIViewInfo();
        mapCityInfo.viewId = id;
        mapCityInfo.prefabName = prefabName;
        mapCityInfo.paramType = paramType;
        mapCityInfo.mediatorType = mediatorType;
        App.GUIMgr.RegisterView(mapCityInfo);
    }

}
