using UnityEngine;

/// <summary>
/// The tutorial's zombie raid on the city (the "ZombieManagerFTE" prefab): the zombies come, die
/// under the wall's guns and drop a gift box that the player picks up when the tutorial allows it.
/// </summary>
public class ZombieManagerFTE : MonoBehaviour
{
    public GameObject zombies;
    public GameObject giftBox;
    public GameObject wallGunEffect;

    private ZombieRaidStateFte mState = ZombieRaidStateFte.None;
    private bool mCanPickUpGiftBox;

    void Awake()
    {
        UIEventListener.Get(giftBox).onClick = OnGiftBoxClick;
        Clean();
    }

    public void CreatZombieFte()
    {
        ChangeStatus(ZombieRaidStateFte.CreatZombie);
    }

    /// <summary>
    /// Created zombies show; dead ones go and leave the gift box, which DropZombieGiftBox announces;
    /// waiting or raiding zombies stay on show.
    /// </summary>
    public void ChangeStatus(ZombieRaidStateFte newState)
    {
        mState = newState;
        switch (mState)
        {
            case ZombieRaidStateFte.CreatZombie:
            case ZombieRaidStateFte.Wait:
            case ZombieRaidStateFte.Raid:
                zombies.SetActive(true);
                break;
            case ZombieRaidStateFte.ZombieDie:
                zombies.SetActive(false);
                giftBox.SetActive(true);
                App.EventMgr.Post(EventId.DropZombieGiftBox);
                break;
            default:
                zombies.SetActive(false);
                break;
        }
    }

    public GameObject GetGiftBox()
    {
        return giftBox;
    }

    public void SetCanPickUpGiftBox(bool isCan)
    {
        mCanPickUpGiftBox = isCan;
    }

    public void SetWallGunEffect(bool isShow)
    {
        wallGunEffect.SetActive(isShow);
    }

    public void Clean()
    {
        mCanPickUpGiftBox = false;
        ChangeStatus(ZombieRaidStateFte.None);
        giftBox.SetActive(false);
        wallGunEffect.SetActive(false);
    }

    private void OnGiftBoxClick(GameObject go)
    {
        if (!mCanPickUpGiftBox)
        {
            return;
        }
        mCanPickUpGiftBox = false;
        giftBox.SetActive(false);
        App.EventMgr.Post(EventId.PickUpZombieGiftBox);
    }
}
