using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The world map's view, on the map scene's view object: the camera looking down at the ground at
/// CameraPitch, the tile layout, the near view (Lod0, the tiles by block) and the far view (Lod1,
/// the whole map, built on the first switch to it), the march lines and the tile highlight. The
/// camera's height picks the view and, in Lod0, how the tiles show (MapShowState). MapMediator
/// binds the handlers.
/// </summary>
public class MapView : MonoBehaviour
{
    /// <summary>
    /// How the tiles of Lod0 show: near (Normal), far (Mark, tiles as marks), and between.
    /// </summary>
    public enum MapShowState
    {
        Normal,
        Changing,
        Mark,
    }

    /// <summary>
    /// Lod0to1 and Lod1to0 while the views swap; GoingToLod0 and GoingToLod1 while the camera moves
    /// for a switch.
    /// </summary>
    public enum LodState
    {
        Lod0,
        Lod1,
        Lod0to1,
        Lod1to0,
        GoingToLod0,
        GoingToLod1,
    }

    private static MapView mCurrent;
    public static MapView Current
    {
        get { return mCurrent; }
    }

    /// <summary>
    /// The screen point a tile is brought under while its information shows below it.
    /// </summary>
    public static Vector2 MapInfoHighlightPos
    {
        get { return new Vector2(Screen.width * 0.5f, Screen.height * 0.65f); }
    }

    public Camera MapCamera;
    public MapLayout Layout;
    public MapViewLod0 Lod0;
    public MapViewLod1 Lod1;

    public float CameraPitch = 50f;
    public float Lod0Height = 20f;
    public float Lod0MaxHeight = 40f;
    public float Lod1Height = 400f;
    /// <summary>
    /// Below NormalHeight the tiles show in full, above MarkHeight as marks, Changing between.
    /// </summary>
    public float NormalHeight = 25f;
    public float MarkHeight = 35f;
    /// <summary>
    /// The camera depth at which the tiles' level labels show at their own size.
    /// </summary>
    public float MapTileLevelScaleFact = 20f;
    public float SwitchDuration = 0.5f;

    public bool EditMode = false;

    public Action<Coord> onClickHandler;
    public Action<MarchLine> openMarchInfoHandler;
    public Action<Coord> onClickBattlingHandler;
    public Action<Coord> hdlCameraMoved;

    private LodState mState = LodState.Lod0;
    private MapShowState mShowState = MapShowState.Normal;
    private bool mLod1Inited = false;
    private Dictionary<string, MarchLine> mMarchLines = new Dictionary<string, MarchLine>();
    private string mFocusMarchId;
    private GameObject mHighlight;
    private Coord mHighlightCoord;
    private InputWrapper mInput;
    private InputKit.ClickGesture mClickGesture;

    public LodState State
    {
        get { return mState; }
    }

    public Dictionary<string, MarchLine> MarchLines
    {
        get { return mMarchLines; }
    }

    public Vector3 CameraPos
    {
        get { return MapCamera.transform.position; }
    }

    public Vector3 CameraLocalPos
    {
        get { return MapCamera.transform.localPosition; }
    }

    /// <summary>
    /// The tile under the middle of the screen.
    /// </summary>
    public Coord At
    {
        get { return Layout.ScreenPos2Coord(MapCamera, new Vector3(MapCamera.pixelWidth * 0.5f, MapCamera.pixelHeight * 0.5f, 0f)); }
    }

    void Awake()
    {
        mCurrent = this;
        MapCamera.transform.localEulerAngles = new Vector3(CameraPitch, 0, 0);
        Lod0.MapCamera = MapCamera;
        Lod0.Layout = Layout;
        Utils.SetActive(Lod1.gameObject, false);
        mInput = new InputWrapper();
        mClickGesture = new InputKit.ClickGesture(mInput);
        mClickGesture.ClickHandler = OnClick;
        App.Game.AttachMediator<MapMediator>(gameObject);
    }

    IEnumerator Start()
    {
        yield return StartCoroutine(Lod0.Init());

        SceneMap.EnterArg arg = App.SceneMgr.CurrentScene == null ? null : App.SceneMgr.CurrentScene.EnterArg as SceneMap.EnterArg;
        if (arg != null && arg.action == SceneMap.EnterArg.Action.FocusOnTile)
        {
            MoveTo(new Coord(arg.coord));
            ShowHighLight(new Coord(arg.coord));
        }
        else
        {
            MoveTo(App.ProxyMgr.CityProxy.city.Coord());
            if (arg != null && arg.action == SceneMap.EnterArg.Action.FocusOnMarch)
            {
                SetFocusMarch(arg.marchId, true);
            }
        }
        Lod0.UpdateTerritoryRenderData();
        // The map is in: the cloud the switch to the map drew lifts on this, and the scene is loaded
        // (the map menu's switch button and the tutorial's map load wait for it), as the city posts.
        App.EventMgr.Post(EventId.MapViewUncoverCloud, null);
        App.EventMgr.Post(EventId.SceneLoaded, App.SceneMgr.CurrentSceneId);
    }

    void LateUpdate()
    {
        if (AppEnv.SceneGestureEnabled)
        {
            mInput.Begin();
            mClickGesture.Update();
            mInput.End();
        }
    }

    /// <summary>
    /// A tap on the map is a tap on the tile under it; in Lod1 a flag the tap hits names its own
    /// tile.
    /// </summary>
    private void OnClick(Vector2 screenPos)
    {
        Coord c = Layout.ScreenPos2Coord(MapCamera, screenPos);
        if (mState == LodState.Lod1)
        {
            RaycastHit[] hits = Physics.RaycastAll(MapCamera.ScreenPointToRay(screenPos));
            GameObject[] hitGos = new GameObject[hits.Length];
            for (int i = 0; i < hits.Length; i++)
            {
                hitGos[i] = hits[i].collider.gameObject;
            }
            Lod1.GetClickedPos(hitGos, ref c);
        }
        DoClickOnTile(c);
    }

    void OnDestroy()
    {
        if (mCurrent == this)
        {
            mCurrent = null;
        }
        // The mediator hears the map's events only while the map stands (a battle watched from
        // the map leaves it).
        App.Game.RemoveMediator(gameObject);
    }

    // ---- camera ----

    /// <summary>
    /// Where the camera stands, at the given height, to have the ground point in the middle of the
    /// screen.
    /// </summary>
    private Vector3 CameraLocalPosFor(Vector3 ground, float height)
    {
        double pitch = CameraPitch * Mathf.Deg2Rad;
        return new Vector3(ground.x, height, ground.z - height / (float)System.Math.Tan(pitch));
    }

    public void MoveCamera(Vector3 localPos)
    {
        Vector3 prePos = CameraPos;
        MapCamera.transform.localPosition = localPos;
        OnCameraMoved(prePos);
    }

    private void OnCameraMoved(Vector3 prePos)
    {
        if (mState == LodState.Lod0 || mState == LodState.GoingToLod0 || mState == LodState.GoingToLod1)
        {
            UpdateShowState();
            Lod0.OnCameraMove(CameraPos, prePos);
        }
        if (mState == LodState.Lod0 && CameraLocalPos.y > Lod0MaxHeight)
        {
            StartCoroutine(SwitchToLod1());
        }
        if (hdlCameraMoved != null)
        {
            hdlCameraMoved(At);
        }
    }

    /// <summary>
    /// The camera's height gives the tiles' show state and, while Changing, how far along it is.
    /// </summary>
    private void UpdateShowState()
    {
        float height = CameraLocalPos.y;
        float rate = Mathf.Clamp01((height - NormalHeight) / (MarkHeight - NormalHeight));
        if (rate <= 0f)
        {
            mShowState = MapShowState.Normal;
        }
        else if (rate >= 1f)
        {
            mShowState = MapShowState.Mark;
        }
        else
        {
            mShowState = MapShowState.Changing;
        }
        Lod0.OnMapShowState(mShowState, rate);
    }

    /// <summary>
    /// Puts the tile in the middle of the screen at once, keeping the camera's height.
    /// </summary>
    public void MoveTo(Coord c)
    {
        float height = mState == LodState.Lod1 ? Lod1Height : Mathf.Clamp(CameraLocalPos.y, Lod0Height, Lod0MaxHeight);
        MoveCamera(CameraLocalPosFor(Layout.HexCenter(c), height));
    }

    /// <summary>
    /// Pans the camera to the tile over SwitchDuration.
    /// </summary>
    public void GoTo(Coord c, Action<AbstractGoTween> onComplete = null)
    {
        Vector3 target = CameraLocalPosFor(Layout.HexCenter(c), CameraLocalPos.y);
        TweenCamera(target, onComplete);
    }

    private void TweenCamera(Vector3 target, Action<AbstractGoTween> onComplete)
    {
        Vector3 prePos = CameraPos;
        Go.killAllTweensWithTarget(MapCamera.transform);
        GoTweenConfig config = new GoTweenConfig().localPosition(target).onUpdate(t =>
        {
            OnCameraMoved(prePos);
            prePos = CameraPos;
        });
        if (onComplete != null)
        {
            config.onComplete(onComplete);
        }
        Go.to(MapCamera.transform, SwitchDuration, config);
    }

    // ---- level of detail ----

    public void SwithToLod1()
    {
        if (mState != LodState.Lod0)
        {
            return;
        }
        StartCoroutine(SwitchToLod1());
    }

    public void SwithToLod0ByCoord(Coord c, Action onComplete = null)
    {
        if (mState == LodState.Lod0)
        {
            MoveTo(c);
            if (onComplete != null)
            {
                onComplete();
            }
            return;
        }
        if (mState != LodState.Lod1)
        {
            return;
        }
        StartCoroutine(SwitchToLod0(c, onComplete));
    }

    /// <summary>
    /// Lod0 to Lod1: the camera climbs out of Lod0, the far view comes in (built the first time)
    /// and the camera stands above the same point at Lod1's height.
    /// </summary>
    private IEnumerator SwitchToLod1()
    {
        Vector3 ground = Layout.HexCenter(At);
        mState = LodState.GoingToLod1;
        bool moving = true;
        TweenCamera(CameraLocalPosFor(ground, Lod0MaxHeight), t => moving = false);
        while (moving)
        {
            yield return null;
        }

        mState = LodState.Lod0to1;
        HideHighlight(mHighlightCoord);
        Utils.SetActive(Lod1.gameObject, true);
        if (!mLod1Inited)
        {
            mLod1Inited = true;
            Lod1.MapCamera = MapCamera;
            Lod1.Layout = Layout;
            yield return StartCoroutine(Lod1.Init());
        }
        Lod0.CleanUp();
        Utils.SetActive(Lod0.gameObject, false);
        MapCamera.transform.localPosition = CameraLocalPosFor(ground, Lod1Height);

        mState = LodState.Lod1;
        App.EventMgr.Post(EventId.SceneSwitchToLOD1, null);
        App.EventMgr.Post(EventId.OnFullMapShowStatusUpdate, true);
    }

    /// <summary>
    /// Lod1 to Lod0: the near view comes back above the tile and the camera comes down to Lod0's
    /// height over it.
    /// </summary>
    private IEnumerator SwitchToLod0(Coord c, Action onComplete)
    {
        Vector3 ground = Layout.HexCenter(c);
        mState = LodState.Lod1to0;
        Utils.SetActive(Lod1.gameObject, false);
        Utils.SetActive(Lod0.gameObject, true);
        MapCamera.transform.localPosition = CameraLocalPosFor(ground, Lod0MaxHeight);

        mState = LodState.GoingToLod0;
        Lod0.UpdateVisibleBlocks(true);
        bool moving = true;
        TweenCamera(CameraLocalPosFor(ground, Lod0Height), t => moving = false);
        while (moving)
        {
            yield return null;
        }

        mState = LodState.Lod0;
        UpdateShowState();
        App.EventMgr.Post(EventId.SceneSwitchToLOD0, null);
        App.EventMgr.Post(EventId.OnFullMapShowStatusUpdate, false);
        if (onComplete != null)
        {
            onComplete();
        }
    }

    // ---- tiles ----

    /// <summary>
    /// A tap on a tile: in Lod1 it marks the place; in Lod0 a tile with a battle on it opens the
    /// battle, any other tile is highlighted and handed to onClickHandler.
    /// </summary>
    public void DoClickOnTile(Coord c)
    {
        if (mState == LodState.Lod1)
        {
            Lod1.SetClickTarget(c);
            return;
        }
        if (mState != LodState.Lod0 || EditMode)
        {
            return;
        }
        if (App.ProxyMgr.MarchProxy.IsInBattle(c) && onClickBattlingHandler != null)
        {
            onClickBattlingHandler(c);
            return;
        }
        ShowHighLight(c);
        if (onClickHandler != null)
        {
            onClickHandler(c);
        }
    }

    public void ShowHighLight(Coord c)
    {
        if (mHighlight == null)
        {
            mHighlight = ObjectPoolManager.Instance().GetObject(MapPrefabDef.MAP_HIGHLIGHT);
            Utils.AddChild(gameObject, mHighlight, false);
        }
        mHighlightCoord = c;
        Utils.SetActive(mHighlight, true);
        mHighlight.transform.localPosition = Layout.HexCenter(c);
    }

    /// <summary>
    /// Hides the highlight if it stands on that tile; one on another tile stays.
    /// </summary>
    public void HideHighlight(Coord c)
    {
        if (mHighlight != null && mHighlightCoord == c)
        {
            Utils.SetActive(mHighlight, false);
        }
    }

    /// <summary>
    /// After the city moved: the tile is made again and shown lit for a moment.
    /// </summary>
    public IEnumerator RelocateEffectCor(Coord c)
    {
        Lod0.RefreshSingleTile(c);
        ShowHighLight(c);
        yield return new WaitForSeconds(1f);
        HideHighlight(c);
    }

    public void OnClickTargetSet(object param)
    {
        if (mLod1Inited)
        {
            Lod1.SetClickTarget((Coord)param);
        }
    }

    public void OnMapDataUpdateEvent(Coord blockCoord)
    {
        Lod0.OnMapDataUpdateEvent(blockCoord);
    }

    public void OnMapTileUpdate(Coord blockCoord, Coord tileCoord)
    {
        Lod0.OnMapTileUpdate(blockCoord, tileCoord);
    }

    public void OnCapitalWarOpenStateChange()
    {
        Lod0.OnCapitalWarOpenStateChange();
    }

    public void OnMapBombReceived(proto_structs.MapBomb bomb)
    {
        Lod0.OnMapBombRecieved(bomb);
    }

    public void OnTerritoryDataUpdate()
    {
        Lod0.UpdateTerritoryRenderData();
    }

    public void OnCityBroken(proto_structs.RpCityBroken data)
    {
        Lod0.ShowCityBrokenEffect(data);
    }

    public void RefreshTileMarches()
    {
        Lod0.RefreshTileMarches();
    }

    public void RefreshPVECooldown()
    {
        Lod0.RefreshPVECooldown();
    }

    public void RefreshSelfCity()
    {
        Lod0.RefreshSingleTile(App.ProxyMgr.CityProxy.city.Coord());
        if (mLod1Inited)
        {
            Lod1.SyncMyCityFlagPos();
        }
    }

    public void RefreshAllianceMembersPos()
    {
        if (mLod1Inited)
        {
            Lod1.SyncAllianceMembersPos();
        }
    }

    /// <summary>
    /// After logging in again every block is asked for anew.
    /// </summary>
    public void RefreshView()
    {
        Lod0.CleanUp();
        Lod0.UpdateVisibleBlocks(true);
        Lod0.OnCameraMove(CameraPos, CameraPos);
    }

    // ---- marches ----

    private static string GetMarchLinePrefabName(MarchVO vo)
    {
        switch (vo.GetMarchLineModel())
        {
            case MarchVO.eMarchLineModel.eMLM_BattleWin:
                return MapPrefabDef.BATTLE_WIN_MARCH_LINE;
            case MarchVO.eMarchLineModel.eMLM_ResourceFull:
                return MapPrefabDef.RESOURCE_FULL_MARCH_LINE;
            case MarchVO.eMarchLineModel.eMLM_ResourceEmpty:
                return MapPrefabDef.RESOURCE_EMPTY_MARCH_LINE;
            case MarchVO.eMarchLineModel.eMLM_MassMarch:
                return MapPrefabDef.MASS_MARCH_LINE;
            case MarchVO.eMarchLineModel.eMLM_TransportArmy:
                return MapPrefabDef.TRANSPORT_TROOP_MARCH_LINE;
            default:
                return MapPrefabDef.BATTLE_LOSE_MARCH_LINE;
        }
    }

    /// <summary>
    /// The march's path on the ground, tile centre by tile centre.
    /// </summary>
    private Vector3[] GetMarchCorners(MarchVO vo)
    {
        Vector3[] corners = new Vector3[vo.Paths.Count];
        for (int i = 0; i < corners.Length; i++)
        {
            corners[i] = Layout.HexCenter(vo.Paths[i]);
        }
        return corners;
    }

    /// <summary>
    /// A line with only its two ends draws the short mesh, a path with turns the whole one.
    /// </summary>
    public void CreateMarch(MarchVO vo)
    {
        string id = vo.MarchInfo.id;
        if (mMarchLines.ContainsKey(id))
        {
            FinishMarch(id);
        }
        GameObject go = ObjectPoolManager.Instance().GetObject(GetMarchLinePrefabName(vo));
        Utils.AddChild(gameObject, go, false);
        MarchLine line = go.GetComponent<MarchLine>();
        line.Arriving -= OnMarchArriving;
        line.Arriving += OnMarchArriving;
        line.InitMarchLine(vo, GetMarchCorners(vo), vo.Paths.Count > 2);
        proto_structs.RpPlayerInfo owner = vo.MarchInfo.playerInfo.rpPlayerInfo;
        line.setRelation(TempRelationFunc.GetRelation(owner.playerId, owner.allianceId, owner.camp), vo.MarchInfo);
        line.UpdateMarchState(vo.MarchInfo.jobParams.endAt, vo.MarchInfo.jobParams.duration, vo.MarchInfo.effectName);
        mMarchLines[id] = line;
    }

    public void OnCalcNewPath(MarchVO vo)
    {
        MarchLine line;
        if (mMarchLines.TryGetValue(vo.MarchInfo.id, out line))
        {
            line.SetMarchCorners(GetMarchCorners(vo));
        }
    }

    public void UpdateMarchState(string marchId, ulong endAt, ulong duration, string effectName)
    {
        MarchLine line;
        if (mMarchLines.TryGetValue(marchId, out line))
        {
            line.UpdateMarchState(endAt, duration, effectName);
        }
    }

    /// <summary>
    /// The line arrives at once: it goes back to its pool and leaves MarchLines.
    /// </summary>
    public void FinishMarch(string marchId)
    {
        MarchLine line;
        if (mMarchLines.TryGetValue(marchId, out line))
        {
            line.Arrive();
        }
    }

    private void OnMarchArriving(string marchId)
    {
        mMarchLines.Remove(marchId);
        if (mFocusMarchId == marchId)
        {
            mFocusMarchId = null;
        }
    }

    /// <summary>
    /// Marks the march the player looks at (null for none); with moveCamera the camera comes over
    /// its troops.
    /// </summary>
    public void SetFocusMarch(string marchId, bool moveCamera = false)
    {
        mFocusMarchId = marchId;
        MarchLine line;
        if (moveCamera && marchId != null && mMarchLines.TryGetValue(marchId, out line))
        {
            MoveCamera(CameraLocalPosFor(line.GetFocusPos(), CameraLocalPos.y));
        }
    }
}
