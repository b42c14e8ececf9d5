/*
 * Moves a column of troop transforms along a timed, smoothed path and draws that path as a mesh.
 * InitMarchLine stores the march data and corners, and UpdateMarchState supplies the end time and
 * duration; until _endTime is nonzero, updateGeneral returns at once. Each frame, Update calls
 * updateGeneral, which turns server time into a progress rate, places every troop at its offset
 * from the column center along the path, and calls Arrive once the end time is reached. Arrive
 * clears the pooled slowdown effect, raises Arriving with the march id, deactivates the object and
 * returns it to the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class MarchLine : MonoBehaviour
{
    private const float CursorCount = 5; //光标数量，均匀分布
    private const float StartMargin = 4; //开始时的空闲距离，以光标个数计算
    private const float EndMargin = 4; //结尾时的空闲距离，以光标个数计算

    public List<Transform> troopList = new List<Transform>();
    public SpriteRenderer sprArrow;
    private List<sTroopNode> troopNodeList;
    public MeshFilter lineMeshFilter;
    public MeshRenderer lineMeshRenderer;

    public GameObject slowdownParent;
    private string slowdownEffectName;
    private GameObject mSlowdownEffect;

    public float MaxRotateDegreesDelta = 1.3f;

    private bool _isFirstUpdate = true;

    //======================
    public delegate void ArrivingCallback(string marchId);
    public event ArrivingCallback Arriving;

    private MarchLineMeshBase meshLine;

    //========动态线条专用变量==============
    bool RangeDisplay = false;
    ulong _endTime = 0;
    ulong _duration;
    private bool isFullLine { get; set; }
    Vector3[] _corners;
    float[] _segLength;
    float _totalLength;
    float _dispLength;

    public MarchVO marchVO = null;

    bool _arrived = false;

    /// <summary>
    /// Per-troop scratch state: a fixed offset from the column center, plus the remaining distance,
    /// the placed position and the heading, which are recomputed on each update.
    /// </summary>
    class sTroopNode {
        public Vector3 segment = new Vector3();
        public Vector3 position = new Vector3();
        public float disToMarchCenter = 0;
        public float disTemp = 0;
        public bool isFinish = false;
    }

    void Awake()
    {
        // One node per troop transform, matched by index, so troopList must be filled before Awake
        // and keep that size afterwards.
        troopNodeList = new List<sTroopNode>(troopList.Count);
        for(int i = 0;i < troopList.Count;i++){
            sTroopNode node = new sTroopNode();
            troopNodeList.Add(node);
        }

        //计算marchCenter的位置
        Vector2 preVec = Vector2.zero;
        Vector2 vec = Vector2.zero;
        Vector2 temp1 = Vector2.zero;
        Vector2 temp2 = Vector2.zero;
        float dis = 0;
        // Adds up XZ distance from the first troop, so node i holds the path length back to troop
        // 0, and node 0 keeps 0. The dot test only logs when two consecutive gaps point in
        // opposite directions.
        for(int i = 1;i < troopList.Count;i++){
            Transform trans1 = troopList[i];
            Transform trans2 = troopList[i - 1];
            temp1.x = trans1.position.x;
            temp1.y = trans1.position.z;
            temp2.x = trans2.position.x;
            temp2.y = trans2.position.z;
            dis += Vector2.Distance(temp1,temp2);
            troopNodeList[i].disToMarchCenter = dis;

            if(i == 1){
                continue;
            }
            vec = temp2 - temp1;
            if(Vector2.Dot(vec,preVec) < 0){
                Debug.LogError("MarchLine: Troop nodes is not in order line");
            }
            preVec = vec;
        }

        // Turns the cumulative distances into signed offsets from the midpoint. For three troops
        // spaced 2 apart, 0, 2, 4 become 2, 0, -2, so the first troop leads and the last trails.
        float half = dis / 2;
        for(int i = 0;i < troopNodeList.Count;i++){
            troopNodeList[i].disToMarchCenter = half - troopNodeList[i].disToMarchCenter;
        }

    }

    public Vector3 GetFocusPos()
    {
        if (troopList.Count == 0)
            return this.transform.position;
        return troopList[0].position;
    }

    /// <summary>
    /// isFullLine is set before SetMarchCorners because that method reads it to pick the mesh type.
    /// _endTime is reset to 0 here, so the updateGeneral call below does nothing until
    /// UpdateMarchState provides timing.
    /// </summary>
    public void InitMarchLine(MarchVO vo, Vector3[] corners, bool fullLine)
    {
        _arrived = false;
        _isFirstUpdate = true;
        RangeDisplay = false;
        _endTime = 0;
        marchVO = vo;
        isFullLine = fullLine;
        SetMarchCorners(corners);
        updateGeneral();

        //get the related values of slowdown effect
        slowdownEffectName = (null == vo.MarchInfo.effectName) ? string.Empty : vo.MarchInfo.effectName;
        ShowSlowdownEffect();
    }

    public void SetMarchCorners(Vector3[] corners)
    {
        // Rounds corners with radius 1 and 3 points per interior corner; the smoothed corners, not
        // the input ones, define segment lengths, troop placement and the mesh.
        _corners = MarchLineHelper.Smooth(corners, 1.0f, 3);
        _segLength = new float[_corners.Length - 1];
        _totalLength = 0;
        for (int i = 0; i < _corners.Length - 1; i++)
        {
            float len = (_corners[i + 1] - _corners[i]).magnitude;
            _segLength[i] = len;
            _totalLength += len;
        }
        if (isFullLine)
        {
            meshLine = new MarchLineMeshLong();
            meshLine.line = lineMeshFilter;
            meshLine.lineRender = lineMeshRenderer;
            meshLine.line.mesh = MarchLineHelper.CreateLineMesh(_corners, 0.1f);
        }
        else
        {
            meshLine = new MarchLineMeshShort();
            meshLine.line = lineMeshFilter;
            meshLine.lineRender = lineMeshRenderer;
            meshLine.line.mesh = MarchLineHelper.CreateLineMeshShort(_corners, 0.1f);
        }

        // Makes the next troop update snap rotations instead of easing toward them.
        _isFirstUpdate = true;
    }


    void Update()
    {
        if (marchVO != null && !_arrived)
            updateGeneral();
    }

    void OnDestroy()
    {
        _arrived = true;
    }

    public void UpdateMarchState(ulong endTime, ulong duration, string effName)
    {
        _endTime = endTime;
        _duration = duration;

        // A null or changed name replaces the effect. ClearSlowdownEffect runs first because it
        // returns the old object under the old name. With a null name the new name is empty, so no
        // effect is shown.
        if (null == effName || effName != slowdownEffectName)
        {
            //delete old slowdown effect first
            ClearSlowdownEffect();
            //show new slowdown effect
            slowdownEffectName = (null == effName) ? string.Empty : effName;
            ShowSlowdownEffect();
        }

        updateGeneral();
    }

    public void Arrive()
    {
        if (_arrived)
            return;

        ClearSlowdownEffect();

        // Listeners receive the march id before the object is deactivated and pooled.
        Arriving(marchVO.MarchInfo.id);
        _arrived = true;
        gameObject.SetActive(false);
        ObjectPoolManager.Instance().ReturnObject(gameObject.name, gameObject);
    }

    void updateLine(float rate)
    {
        if (RangeDisplay)
        {
            float x = rate * _totalLength * CursorCount;
            float start = x - _dispLength * CursorCount / 2;
            float end = x + _dispLength * CursorCount / 2;
        }
    }

    void updateTroopListPosition(float rate)
    {
        //将队伍均匀分布
        float dis = _totalLength * rate;//总距离
        for(int i = 0;i < troopNodeList.Count;i++){
            troopNodeList[i].disTemp = dis + troopNodeList[i].disToMarchCenter;
            troopNodeList[i].isFinish = false;
        }

        // Walks the segments in order: each unfinished node either uses up a whole segment and
        // carries the remainder, or is placed on that segment. The loop stops once no node carried
        // past the current segment. Example: with segments 3 and 5, a node at distance 4 carries 1
        // past segment 0 and lands 1 unit along segment 1.
        for(int i = 0;i < _segLength.Length;i++){
            float len = _segLength[i];
            bool finish = true;
            for(int j = 0;j < troopNodeList.Count;j++){
                sTroopNode node = troopNodeList[j];
                if(node.isFinish){
                    continue;
                }
                // On the last segment, nodes are placed by their remaining distance even when it
                // exceeds the segment, so leading troops can extend past the final corner. A
                // negative distance on the first segment likewise puts trailing troops before the
                // first corner.
                if(i == _segLength.Length - 1){
                    node.position = (_corners[i + 1] - _corners[i]).normalized * node.disTemp + _corners[i];
                    node.segment = (_corners[i + 1] - _corners[i]).normalized;
                    continue;
                }
                if(node.disTemp > len){
                    node.disTemp -= len;
                    finish = false;
                    continue;
                }
                node.position = (_corners[i + 1] - _corners[i]).normalized * node.disTemp + _corners[i];
                node.segment = (_corners[i + 1] - _corners[i]).normalized;
                node.isFinish = true;
            }
            if(finish){
                break;
            }
        }
        for(int i = 0;i < troopNodeList.Count;i++){
            sTroopNode node = troopNodeList[i];
            troopList[i].position = node.position;
            if (_isFirstUpdate)
            {
                troopList[i].rotation = Quaternion.LookRotation(node.segment, Vector3.up);
            }
            else
            {
                // After the first update, each call turns a troop at most MaxRotateDegreesDelta *
                // _totalLength / _duration degrees; for example, 1.3 * 100 / 10000 gives 0.013.
                Quaternion ori = troopList[i].rotation;
                Quaternion dest = Quaternion.LookRotation(node.segment, Vector3.up);
                troopList[i].rotation = Quaternion.RotateTowards(ori, dest,
                    MaxRotateDegreesDelta * _totalLength / _duration);
            }
        }

        _isFirstUpdate = false;
    }

    void updateGeneral()
    {
        if (_endTime == 0 || _arrived)
            return;
        if (App.ProxyMgr.ApplicationProxy.CurrentServerTime >= _endTime)
        {
            this.Arrive();
            return;
        }
        // Progress is the time elapsed since the start (end minus duration) divided by the
        // duration; for example, 2500 elapsed out of 10000 gives 0.25.
        float rate = App.ProxyMgr.ApplicationProxy.DurationSince(_endTime - _duration) / (float)_duration;
        this.updateTroopListPosition(rate);
        this.updateLine(rate);
    }

    void setDispLength(float r)
    {
        _dispLength = r;
        // Range display is on only for a length strictly between float.Epsilon and the whole path
        // length.
        RangeDisplay = r > float.Epsilon && r < _totalLength;
    }

    public void setRelation(RelationType _eRelation, proto_structs.MarchInfo marchInfo)
    {
        // Red with a visible arrow is the fallback for unlisted relations. The own relation hides
        // the arrow, and camp and otherCamp choose a hostile or non-hostile color through
        // TempRelationFunc.
        Color color = Color.red;
        bool isArrowShow = true;
        switch (_eRelation)
        {
            case RelationType.my:
                color = Utils.ParseColorStr("0075ffff");
                isArrowShow = false;
                break;
            case RelationType.guild:
                color = Utils.ParseColorStr("008a17ff");
                break;
            case RelationType.camp:
                if (TempRelationFunc.IsHostileMarch(marchInfo))
                {
                    color = Utils.ParseColorStr("c10000ff");
                }
                else
                {
                    color = Utils.ParseColorStr("a39212ff");
                }
                break;
            case RelationType.otherCamp:
                if (TempRelationFunc.IsHostileMarch(marchInfo))
                {
                    color = Utils.ParseColorStr("c10000ff");
                }
                else
                {
                    color = Utils.ParseColorStr("ff5900ff");
                }
                break;
            default:
                break;
        }

        Utils.SetActive(sprArrow.gameObject, isArrowShow);
        sprArrow.color = color;
        // 给部队模型设置替换颜色
        MeshRenderer[] tMeshRdrArr = base.gameObject.GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < tMeshRdrArr.Length; i++)
        {
            MeshRenderer tMeshRdr = tMeshRdrArr[i];
            if (null == tMeshRdr.material)
            {
                continue;
            }

            if (tMeshRdr.material.HasProperty("_ReplaceColor"))
            {
                tMeshRdr.material.SetColor("_ReplaceColor", color);
            }
        }
        meshLine.SetColor(color);
    }

    private void ShowSlowdownEffect()
    {
        // An empty name means no effect. An existing effect is reused and only shown again, so
        // repeated calls do not spawn duplicates.
        if (slowdownEffectName != string.Empty)
        {
            //create slowdown effect
            if (null == mSlowdownEffect)
            {
                mSlowdownEffect = ObjectPoolManager.Instance().GetObject(slowdownEffectName);
                Utils.AddChildAndReset(slowdownParent, mSlowdownEffect, false, false);
                Utils.SetActive(mSlowdownEffect, true);
            }
            Utils.ShowEffect(mSlowdownEffect, true);
        }
    }

    private void ClearSlowdownEffect()
    {
        if (null != mSlowdownEffect)
        {
            // Returns the object under the current name, so this must run before
            // slowdownEffectName changes; the name is then emptied so ShowSlowdownEffect stays
            // idle.
            ObjectPoolManager.Instance().ReturnObject(slowdownEffectName, mSlowdownEffect);
            mSlowdownEffect = null;
        }
        slowdownEffectName = string.Empty;
    }
}
