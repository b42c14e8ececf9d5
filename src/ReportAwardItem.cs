using UnityEngine;

/// <summary>
/// A reward a battle report lists, as a drop tile made from the template it is given once.
/// </summary>
public class ReportAwardItem : MonoBehaviour
{
    private DropItem mDrop;

    public void SetData(DropItemVO vo, GameObject dropTemplate)
    {
        if (mDrop == null)
        {
            GameObject go = Instantiate(dropTemplate) as GameObject;
            Utils.AddChildAndReset(gameObject, go);
            go.SetActive(true);
            mDrop = go.GetComponent<DropItem>();
        }
        mDrop.SetData(vo);
    }
}
