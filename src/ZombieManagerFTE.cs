using System.Collections;
using UnityEngine;

/// <summary>
/// The tutorial's zombie raid on the city (the "ZombieManagerFTE" prefab): the zombies come, die
/// under the wall's guns and drop a gift box that the player picks up when the tutorial allows it.
/// Told to wait, they raid the wall a moment later and die under its guns a moment after.
/// </summary>
public class ZombieManagerFTE : MonoBehaviour
{
    private const float WAIT_TIME = 1f;
    private const float RAID_TIME = 2f;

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
                zombies.SetActive(true);
                break;
            case ZombieRaidStateFte.Wait:
                zombies.SetActive(true);
                StartCoroutine(Raid());
                break;
            case ZombieRaidStateFte.Raid:
                zombies.SetActive(true);
                SetWallGunEffect(true);
                break;
            case ZombieRaidStateFte.ZombieDie:
                zombies.SetActive(false);
                SetWallGunEffect(false);
                giftBox.SetActive(true);
                App.EventMgr.Post(EventId.DropZombieGiftBox);
                break;
            default:
                zombies.SetActive(false);
                break;
        }
    }

    private IEnumerator Raid()
    {
        yield return new WaitForSeconds(WAIT_TIME);
        ChangeStatus(ZombieRaidStateFte.Raid);
        yield return new WaitForSeconds(RAID_TIME);
        ChangeStatus(ZombieRaidStateFte.ZombieDie);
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
        StopAllCoroutines();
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
