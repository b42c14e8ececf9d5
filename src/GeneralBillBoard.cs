/*
 * Keeps general head icons in the battle view from overlapping. Each head is linked by a line
 * sprite to its squad's screen position. Every frame the manager first applies any camera pan to
 * all boards. It then moves boards whose squad left BattleUIProxy.squadsInfo into a fading list.
 * Next it sets each board's target from three pulls: toward its squad, away from nearby boards,
 * and a bias by side. Finally each board steps toward its target at a speed that depends on
 * distance. Drawn positions are averaged over the last ten samples to damp jitter. Config
 * distances and strengths are multiplied by a screen-height scale.
 */
using UnityEngine;
using System.Collections.Generic;
using BattleV3;

/// <summary>
/// BattleView里面将军头像排斥处理用的
/// </summary>
public class GeneralBillBoard
{
    private GeneralHeadInBattle mGeneralHead;
    private Transform mCacheHeadTransform;
    private UISprite mLine;
    private Transform mCacheLineTransform;
    // 配置
    private GeneralBillBoardConfig mConfig;
    /// <summary>
    /// Frames counted since Dead was called; it drives the fade alpha and the finish check.
    /// </summary>
    private int mDeadFrame;
    /// <summary>
    /// Next write slot in the ten-entry ring of past positions; mHasOldScenePosFull turns true once
    /// the ring has wrapped.
    /// </summary>
    private int mCurOldScenePosIndex;
    private bool mHasOldScenePosFull;
    private Vector2[] mOldScenPos = new Vector2[10];     // 插值用的过去采样信息
    /// <summary>
    /// 将军头像相关的身份信息
    /// </summary>
    public int GeneralId { get; private set; }
    /// <summary>
    /// 要走向的目标场景坐标
    /// </summary>
    public Vector2 TargetScenePos { get; set; }
    /// <summary>
    /// 移动速度百分比
    /// </summary>
    public float SpeedPercent { get; set; }
    /// <summary>
    /// 当前场景坐标
    /// </summary>
    public Vector2 CurScenePos { get; private set; }
    /// <summary>
    /// Read live from squadsInfo by GeneralId. This is why the manager removes boards whose id has
    /// left the proxy before it updates positions.
    /// </summary>
    public bool IsAttacker
    {
        get { return App.ProxyMgr.BattleUIProxy.squadsInfo[GeneralId].isAttacker; }
    }
    public GeneralBillBoard(int id, GeneralHeadInBattle generalHead, UISprite sprLine, GeneralBillBoardConfig config)
    {
        GeneralId = id;
        mConfig = config;
        mGeneralHead = generalHead;
        mCacheHeadTransform = mGeneralHead.transform;
        mLine = sprLine;
        mCacheLineTransform = mLine.transform;
        mLine.gameObject.SetActive(true);
    }

    /// <summary>
    /// Snaps straight to the squad's screen position plus the scaled offset, with no stepping; the
    /// call still records a smoothing sample.
    /// </summary>
    public void SetInitPos()
    {
        SquadDisplayVO squadVO = App.ProxyMgr.BattleUIProxy.squadsInfo[GeneralId];
        SetCurScenePos(squadVO.screenPos + mConfig.BillBoardScenePosOffset);
    }

    // 设置位置
    public void UpdatePosition()
    {
        // Step length is the max step beyond SpeedMaxDisSqr, the min step below SpeedMinDisSqr,
        // and interpolated between them. At scale 1 with the default config, a squared distance of
        // 100 gives (225-100)/(225-64)*(4-2)+2 ≈ 3.55.
        Vector2 curPos = TargetScenePos;
        Vector2 dis = TargetScenePos - CurScenePos;
        float curSqrDis = dis.sqrMagnitude;
        float movePercent = mConfig.MoveMinDisOneFrame;
        if (curSqrDis > mConfig.SpeedMaxDisSqr)
        {
            movePercent = mConfig.MoveMaxDisOneFrame;
        }
        else if (curSqrDis < mConfig.SpeedMinDisSqr)
        {
            movePercent = mConfig.MoveMinDisOneFrame;
        }
        else
        {
            movePercent = (mConfig.SpeedMaxDisSqr - curSqrDis) / (mConfig.SpeedMaxDisSqr - mConfig.SpeedMinDisSqr) *
                (mConfig.MoveMaxDisOneFrame - mConfig.MoveMinDisOneFrame) + mConfig.MoveMinDisOneFrame;
        }
        SquadDisplayVO squadVO = App.ProxyMgr.BattleUIProxy.squadsInfo[GeneralId];
        // A squad casting a skill moves at fightingSpeedPercent of the step (0.02 by default).
        if (squadVO.curState == FighterState.CastSkill)
        {
            movePercent *= mConfig.fightingSpeedPercent;
        }
        // SpeedPercent is the manager's start-of-battle ramp, from 0 up to 1.
        movePercent *= SpeedPercent;
        // Comparing squared lengths avoids a square root. If the step would reach or pass the
        // target, the board lands on the target exactly.
        if (curSqrDis > movePercent * movePercent)
        {
            float curDis = Mathf.Sqrt(curSqrDis);
            curPos = (dis / curDis) * movePercent + CurScenePos;
        }
        else
        {
            curPos = TargetScenePos;
        }
        SetCurScenePos(curPos);
    }

    /// <summary>
    /// Refreshes the head's HP bar, troop count and buff icon from this squad's entry.
    /// </summary>
    public void UpdateBillBoardData(BattleUIProxy dataProxy)
    {
        SquadDisplayVO squadData = dataProxy.squadsInfo[GeneralId];
        mGeneralHead.SetData(squadData);
    }

    /// <summary>
    /// 取得目标场景坐标加头像偏移
    /// </summary>
    public Vector2 GetTargetScenePos()
    {
        // The point the board is pulled toward: the squad's screen position plus the scaled
        // billboard offset.
        return App.ProxyMgr.BattleUIProxy.squadsInfo[GeneralId].screenPos + mConfig.BillBoardScenePosOffset;
    }

    /// <summary>
    /// On a camera pan, shifts the current position and every stored sample by the same amount, so
    /// the averaged position does not lag behind. It is skipped before any sample exists. The
    /// transform moves at the next SetCurScenePos.
    /// </summary>
    public void SetDragScreenOffset(Vector2 offset)
    {
        if (mCurOldScenePosIndex == 0 && !mHasOldScenePosFull)
        {
            return;
        }
        CurScenePos += offset;
        int calCount = mHasOldScenePosFull ? mOldScenPos.Length : (mCurOldScenePosIndex + 1);
        for (int index = 0; index < calCount; ++index )
        {
            mOldScenPos[index] += offset;
        }
    }

    /// <summary>
    /// Returns a push away from the other board that shrinks linearly between RepulsionMinDistance
    /// and RepulsionMaxDistance. At scale 1, a distance of 82.5 gives ratio (100-82.5)/35 = 0.5, so
    /// a same-side neighbor pushes with 80*0.5 = 40. Coincident boards produce no push, because a
    /// zero vector normalizes to zero.
    /// </summary>
    public Vector2 GetEffectOffsetByOther(GeneralBillBoard effectBoard)
    {
        // 算距离
        Vector2 dis = CurScenePos - effectBoard.CurScenePos;
        // 系数 [0,1]
        float vv = dis.magnitude;
        if (vv > mConfig.RepulsionMaxDistance)
        {
            return Vector2.zero;
        }
        float ratio = 1;
        if (vv > mConfig.RepulsionMinDistance)
        {
            ratio = (mConfig.RepulsionMaxDistance - vv) / (mConfig.RepulsionMaxDistance - mConfig.RepulsionMinDistance);
        }
        // 距离叠加系数
        float strength = IsAttacker == effectBoard.IsAttacker ? mConfig.RepulsionFriendStrength : mConfig.RepulsionEnemyStrength;
        float curStrength = strength * ratio;
        // 叠加向量
        Vector2 offsetVec = dis.normalized;
        return offsetVec * curStrength;
    }

    /// <summary>
    /// Hides the head and line objects and passes the head component and line sprite to
    /// GameObject.Destroy.
    /// </summary>
    public void Destroy()
    {
        mGeneralHead.gameObject.SetActive(false);
        GameObject.Destroy(mGeneralHead);
        mLine.gameObject.SetActive(false);
        GameObject.Destroy(mLine);
    }

    /// <summary>
    /// Restarts the fade counter; the manager calls this as the board moves into the dead list.
    /// </summary>
    public void Dead()
    {
        mDeadFrame = 0;
    }

    /// <summary>
    /// Alpha falls linearly with frames; with 30 stage frames, frame 15 gives alpha 0.5.
    /// </summary>
    public void DeadUpdate()
    {
        mDeadFrame++;
        float curAlpha = 1 - (float)mDeadFrame / (float)mConfig.deadStageFrameCount;
        mGeneralHead.SetAlpha(curAlpha);
        mLine.alpha = curAlpha;
    }

    public bool HasFinishDead()
    {
        return mDeadFrame >= mConfig.deadStageFrameCount;
    }

    // 设置当前场景坐标
    private void SetCurScenePos(Vector2 pos)
    {
        CurScenePos = pos;
        // 抗抖动
        mOldScenPos[mCurOldScenePosIndex] = pos;
        Vector2 fitPos = Vector2.zero;
        int calCount = mHasOldScenePosFull ? mOldScenPos.Length : (mCurOldScenePosIndex + 1);
        for (int index = 0; index < calCount; ++index)
        {
            fitPos += mOldScenPos[index];
        }
        fitPos /= calCount;
        // The head is drawn at the averaged position, not at the raw CurScenePos.
        Vector3 fitPosUI = GetUIPos(fitPos);
        mCacheHeadTransform.position = fitPosUI;
        mCurOldScenePosIndex++;
        if (mCurOldScenePosIndex >= mOldScenPos.Length)
        {
            mCurOldScenePosIndex = 0;
            mHasOldScenePosFull = true;
        }
        // 采样的位置作为连线起点
        mCacheLineTransform.position = fitPosUI;
  
        // 计算角度
        Vector2 end = App.ProxyMgr.BattleUIProxy.squadsInfo[GeneralId].screenPos;
        Vector2 vec = end - fitPos;
        float rot = Mathf.Atan2(vec.y, vec.x) * Mathf.Rad2Deg;
        mCacheLineTransform.localEulerAngles = new Vector3(0, 0, rot);

        // 计算长度 - UI局部坐标下欧几里得值
        Vector3 e = mCacheLineTransform.InverseTransformPoint(GetUIPos(end));
        Vector3 s = mCacheLineTransform.InverseTransformPoint(fitPosUI);
        Vector3 tmp = e - s;
        float length = Mathf.Sqrt(tmp.x * tmp.x + tmp.y * tmp.y);
        mLine.width = (int)length;
    }

    /// <summary>
    /// Converts a screen position to world space through the current GUI camera, with z set to 0.
    /// </summary>
    private Vector3 GetUIPos(Vector2 pos)
    {
        return App.GUIMgr.currentCamera.cachedCamera.ScreenToWorldPoint(new Vector3(pos.x, pos.y));
    }
}

/// <summary>
/// 将军头像不重叠配置
/// </summary>
[CreateAssetMenu(menuName = "Customed Configs/战斗将军头像不重叠配置")]
public class GeneralBillBoardConfig : ScriptableObject
{
    // (所有将军的面向有攻击性的势力)
    public float globalEffectStrength;
    /// <summary>
    /// float.MinValue means the scale is not computed yet. Until App.GUIMgr exists, Scale returns
    /// this value unchanged, and every scaled getter multiplies by it.
    /// </summary>
    private float scale = float.MinValue;
    // 像某个方向移动的强度
    public float moveOffsetWeight = 1.3f;
    // 排斥的强度
    public float repulsionOffsetWeight = 105;
    // 整体效果的强度
    public float globalEffectWeight = 2;

    /// <summary>
    /// Number of frames the start-of-battle speed ramp takes to reach full speed; it is used
    /// unscaled.
    /// </summary>
    public int speedReachMaxFrame = 60;
    public float moveMinDisOneFrame = 2f;
    public float moveMaxDisOneFrame = 4f;
    /// <summary>
    /// Both speed thresholds are compared with squared distances, matching sqrMagnitude in
    /// UpdatePosition.
    /// </summary>
    public float speedMaxDisSqr = 225f;
    public float speedMinDisSqr = 64f;
    public float fightingSpeedPercent = 0.02f;
    public float repulsionMaxDistance = 100f;
    public float repulsionMinDistance = 65f;
    public float repulsionFriendStrength = 80f;
    public float repulsionEnemyStrength = 120f;
    /// <summary>
    /// Length of the death fade in frames; it is used unscaled.
    /// </summary>
    public int deadStageFrameCount = 30;
    public Vector2 billBoardScenePosOffset = new Vector2(15, 100);
    /// <summary>
    /// Ratio of NGUITools.screenSize height to App.GUIMgr.ScreenSize height; for example, 1080 over
    /// 720 gives 1.5. It is computed once and cached.
    /// </summary>
    public float Scale
    {
        get
        {
            if (scale == float.MinValue && null != App.GUIMgr)
            {
                scale = NGUITools.screenSize.y / App.GUIMgr.ScreenSize.y;
            }
            return scale;
        }
    }
    /// <summary>
    /// The getters return raw fields times Scale. The three weights, speedReachMaxFrame,
    /// fightingSpeedPercent and deadStageFrameCount are read from the fields directly and are not
    /// scaled.
    /// </summary>
    public float GlobalEffectStrength
    {
        get
        {
            return Scale * globalEffectStrength;
        }
    }

    public float MoveMinDisOneFrame
    {
        get {
            return Scale * moveMinDisOneFrame;
        }
    }
    public float MoveMaxDisOneFrame
    {
        get {
            return Scale * moveMaxDisOneFrame;
        }
    }

    public float SpeedMaxDisSqr
    {
        get {
            return Scale * speedMaxDisSqr;
        }
    }
    public float SpeedMinDisSqr
    {
        get {
            return Scale * speedMinDisSqr;
        }
    }
    public float RepulsionMaxDistance
    {
        get {
            return Scale * repulsionMaxDistance;
        }
    }
    public float RepulsionMinDistance
    {
        get
        {
            return Scale * repulsionMinDistance;
        }
    }
    public float RepulsionFriendStrength
    {
        get {
            return Scale * repulsionFriendStrength;
        }
    }
    public float RepulsionEnemyStrength
    {
        get {
            return Scale * repulsionEnemyStrength;
        }
    }
    public Vector2 BillBoardScenePosOffset
    {
        get
        {
            return Scale * billBoardScenePosOffset;
        }
    }
}

public class GeneralBillBoardManager
{
    /// <summary>
    /// Boards still in squadsInfo; a board moves to deadBillBoardList to fade, and is destroyed
    /// there when the fade finishes.
    /// </summary>
    List<GeneralBillBoard> billBoardList = new List<GeneralBillBoard>();
    List<GeneralBillBoard> deadBillBoardList = new List<GeneralBillBoard>();
    GeneralBillBoardConfig mConfig;
    /// <summary>
    /// Pan tracking: the screen position of ActorRoot last frame, and how far it moved since.
    /// </summary>
    Vector2 mDragScreenOffset = Vector2.zero;
    Vector2 mLastRootScreenPos = Vector2.zero;
    bool mHasSetRootPos;
    bool mHasInit;
    //是否启用战斗初期速度增加策略
    bool mIsOpenStartSpeedControl;
    /// <summary>
    /// Time.frameCount of the first frame after cheering; 0 means not recorded yet.
    /// </summary>
    int mBattleBeginFrameCount = 0;

    public GeneralBillBoardManager()
    {
    }

    /// <summary>
    /// Loads the config on the first call, then creates one head and one side-colored line per
    /// squad under parentGo.
    /// </summary>
    public void Init(BattleUIProxy dataProxy, GameObject generalHeadPrefab, 
        UISprite linePrefab, GameObject parentGo) 
    {
        if (null == mConfig)
        {
            mConfig = App.ResMgr.LoadSync<GeneralBillBoardConfig>("GeneralBillBoardConfig");
        }
        foreach (KeyValuePair<int, SquadDisplayVO> st in dataProxy.squadsInfo)
        {
            GameObject headGO = GameObject.Instantiate(generalHeadPrefab) as GameObject;
            Utils.AddChildAndReset(parentGo, headGO, true, true);
            GeneralHeadInBattle head = headGO.GetComponent<GeneralHeadInBattle>();
            // 势力红蓝色区分
            Color color = BattleUtil.SquadUIColor(st.Value.isAttacker);
            head.Init(st.Value, color);
            UISprite line = GameObject.Instantiate(linePrefab) as UISprite;
            line.color = color;
            Utils.AddChildAndReset(parentGo, line.gameObject, true, true);
            GeneralBillBoard billBoard = new GeneralBillBoard(st.Key, head, line, mConfig);
            billBoardList.Add(billBoard);
        }
    }

    /// <summary>
    /// Order matters. The pan is applied first. Absent squads are then pulled out before any board
    /// reads squadsInfo. During cheering, heads snap to their squads every frame and the speed ramp
    /// is armed. Afterwards the first frame is recorded, and the heads then move by force each
    /// frame.
    /// </summary>
    public void UpdateGeneralHeads(BattleUIProxy dataProxy)
    {
        UpdateDragScreenOffset();
        removeUnusedBillBoard(dataProxy);
        // 欢呼阶段强制初始化位置
        if (BattlePlayer.Instance.CurrentState != PlayerState.End && 
            BattlePlayer.Instance.IsCheering && 
            !BattlePlayer.Instance.IsForwarding)
        {
            InitBillBoardsPos();
            mIsOpenStartSpeedControl = true;
        }
        else
        {
            if (mBattleBeginFrameCount == 0)
            {
                mBattleBeginFrameCount = Time.frameCount;
            }

            // If cheering never ran, the first frame after it still snaps all heads into place
            // before forces apply.
            if (!mHasInit)
            {
                InitBillBoardsPos();
            }
            else
            {
                UpdateBillBoardsPos();
                // The fade advances only on frames where positions update by force, not during
                // cheering or on the snapping frame.
                updateDeadStateBillBoard();
            }
        }
        
        UpdateBillBoardData(dataProxy);
    }

    /// <summary>
    /// Destroys the objects of both the active and the fading boards.
    /// </summary>
    public void Destroy()
    {
        for (int index = 0; index < billBoardList.Count; ++index)
        {
            billBoardList[index].Destroy();
        }
        for (int index = 0; index < deadBillBoardList.Count; ++index)
        {
            deadBillBoardList[index].Destroy();
        }
        billBoardList.Clear();
    }

    private void InitBillBoardsPos()
    {
        for (int index = 0; index < billBoardList.Count; ++index )
        {
            billBoardList[index].SetInitPos();
        }
        mHasInit = true;
    }

    /// <summary>
    /// On the first call, only the baseline screen position of ActorRoot is recorded. On later
    /// calls, a nonzero change is passed to each active board.
    /// </summary>
    private void UpdateDragScreenOffset()
    {
        // 设置RootTransform起始坐标
        if (!mHasSetRootPos)
        {
            mHasSetRootPos = true;
            mLastRootScreenPos = (Vector2)SceneCameraMgr.Current.camera.WorldToScreenPoint(BattleViewNew.Instance.ActorRoot.position);
            mDragScreenOffset = Vector2.zero;
            return;
        }
        Vector2 curScreenPos = (Vector2)SceneCameraMgr.Current.camera.WorldToScreenPoint(BattleViewNew.Instance.ActorRoot.position);
        mDragScreenOffset = curScreenPos - mLastRootScreenPos;
        mLastRootScreenPos = curScreenPos;
        for (int index = 0; index < billBoardList.Count; ++index)
        {
            GeneralBillBoard billBoard = billBoardList[index];
            if (mDragScreenOffset != Vector2.zero)
            {
                billBoard.SetDragScreenOffset(mDragScreenOffset);
            }
        }
    }

    /// <summary>
    /// Example of the ramp: with speedReachMaxFrame 60, thirty frames after the begin frame the
    /// speed is 0.5. All targets are computed from current positions in the first pass, before any
    /// board moves in the second pass.
    /// </summary>
    private void UpdateBillBoardsPos()
    {
        float speedPercent = 1;
        if (mIsOpenStartSpeedControl && Time.frameCount < mBattleBeginFrameCount +
            mConfig.speedReachMaxFrame)
        {
            speedPercent = (float)(Time.frameCount - mBattleBeginFrameCount) / (float)mConfig.speedReachMaxFrame;
        }
        for (int index = 0; index < billBoardList.Count; ++index)
        {
            GeneralBillBoard billBoard = billBoardList[index];
            billBoard.SpeedPercent = speedPercent;
            Vector2 otherForce = Vector2.zero;
            for (int otherIndex = 0; otherIndex < billBoardList.Count; ++otherIndex )
            {
                if (index == otherIndex)
                {
                    continue;
                }
                GeneralBillBoard otherBillBoard = billBoardList[otherIndex];
                otherForce += billBoard.GetEffectOffsetByOther(otherBillBoard);
            }
            Vector2 globalForce = Vector2.zero;
            // Attackers get a screen-space bias toward (-1,-1) and defenders toward (+1,+1).
            if (billBoard.IsAttacker)
            {
                globalForce = -Vector2.one;
            }
            else
            {
                globalForce = Vector2.one;
            }
            // The target is a weighted average of the three pulls. With the defaults (weights
            // summing to 108.3), a 108.3 px gap to the squad, and no other pull, the target moves
            // only 1.3 px. Repulsion therefore dominates.
            Vector2 moveForce = billBoard.GetTargetScenePos() - billBoard.CurScenePos;
            // 算距离
            Vector2 targetOffset = 
                (moveForce * mConfig.moveOffsetWeight + otherForce * mConfig.repulsionOffsetWeight + globalForce *
                    mConfig.GlobalEffectStrength * mConfig.globalEffectWeight) 
                    / (mConfig.moveOffsetWeight + mConfig.repulsionOffsetWeight + mConfig.globalEffectWeight);
            billBoard.TargetScenePos = billBoard.CurScenePos + targetOffset;
        }
        // 更新当前位置
        for (int index = 0; index < billBoardList.Count; ++index)
        {
            GeneralBillBoard billBoard = billBoardList[index];
            billBoard.UpdatePosition();
        }
    }

    private void updateDeadStateBillBoard()
    {
        for (int index = 0; index < deadBillBoardList.Count; ++index)
        {
            deadBillBoardList[index].DeadUpdate();
        }
    }

    private void removeUnusedBillBoard(BattleUIProxy dataProxy)
    {
        // Searching is skipped while the board count equals the squad count. The loop runs
        // backward so that RemoveAt does not skip entries.
        if (billBoardList.Count != dataProxy.squadsInfo.Count)
        {
            for (int billBoardIndex = billBoardList.Count - 1; billBoardIndex >= 0; --billBoardIndex)
            {
                GeneralBillBoard billBoard = billBoardList[billBoardIndex];
                if (!dataProxy.squadsInfo.ContainsKey(billBoard.GeneralId))
                {
                    billBoard.Dead();
                    deadBillBoardList.Add(billBoard);
                    billBoardList.RemoveAt(billBoardIndex);
                }
            }
        }

        // Fades that have finished are destroyed and dropped from the list.
        for (int index = deadBillBoardList.Count - 1; index >= 0; --index)
        {
            GeneralBillBoard billBoard = deadBillBoardList[index];
            if (billBoard.HasFinishDead())
            {
                billBoard.Destroy();
                deadBillBoardList.RemoveAt(index);
            }
        }
    }

    private void UpdateBillBoardData(BattleUIProxy dataProxy)
    {
        for (int index = billBoardList.Count - 1; index >= 0; --index)
        {
            GeneralBillBoard billBoard = billBoardList[index];
            billBoard.UpdateBillBoardData(dataProxy);
        }
    }
}
