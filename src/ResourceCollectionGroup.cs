using UnityEngine;

/// <summary>
/// The resources collected in the city flying to their counters: Play shows the resource's icon at
/// a point of the screen (viewport coordinates, 0 to 1) and moves it to the counter of its kind
/// (screen positions from SetTargetScreenPos), where it disappears.
/// </summary>
public class ResourceCollectionGroup : MonoBehaviour
{
    public GameObject foodIcon;
    public GameObject woodIcon;
    public GameObject silverIcon;
    public float duration = 0.6f;

    private Vector2 mFoodTarget;
    private Vector2 mWoodTarget;
    private Vector2 mSilverTarget;
    private GameObject mFlying;
    private Vector2 mFrom;
    private Vector2 mTo;
    private float mElapsed;

    public void SetTargetScreenPos(Vector2 food, Vector2 wood, Vector2 silver)
    {
        mFoodTarget = food;
        mWoodTarget = wood;
        mSilverTarget = silver;
    }

    public void Play(CityProxy.ResType res, Vector2 viewportPos)
    {
        GameObject icon = res == CityProxy.ResType.FOOD ? foodIcon : res == CityProxy.ResType.WOOD ? woodIcon : silverIcon;
        mTo = res == CityProxy.ResType.FOOD ? mFoodTarget : res == CityProxy.ResType.WOOD ? mWoodTarget : mSilverTarget;
        mFrom = new Vector2(viewportPos.x * Screen.width, viewportPos.y * Screen.height);
        mElapsed = 0f;
        mFlying = icon;
        mFlying.SetActive(true);
        mFlying.transform.position = mFrom;
    }

    void Update()
    {
        if (mFlying == null)
        {
            return;
        }
        mElapsed += Time.deltaTime;
        float t = Mathf.Clamp01(mElapsed / duration);
        mFlying.transform.position = Vector3.Lerp(mFrom, mTo, t);
        if (t >= 1f)
        {
            mFlying.SetActive(false);
            mFlying = null;
        }
    }
}
