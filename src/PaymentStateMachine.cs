using UnityEngine;

/// <summary>
/// The purchase of one product on a store that locks it while paying: asking to pay locks it,
/// the store's payment keeps it locked until the server's result, a cancel or failure frees it,
/// and a lock the store never answers ends after the lock time (parameter payment_lock_time,
/// seconds). Each change of the lock posts PaymentLockState with the product id.
/// </summary>
public class PaymentStateMachine
{
    private enum State
    {
        Idle,
        Requesting,
        Paid,
        Done,
    }

    private const float DEFAULT_LOCK_TIME = 300;
    private static float sLockTime = DEFAULT_LOCK_TIME;

    private string mProductId;
    private State mState = State.Idle;
    private float mLockedAt;

    public PaymentStateMachine(string productId)
    {
        mProductId = productId;
    }

    public static void InitParam()
    {
        sLockTime = GDSKit.parameter.HasInstance("payment_lock_time")
            ? float.Parse(GDSKit.parameter.GetInstance("payment_lock_time").parameter_value)
            : DEFAULT_LOCK_TIME;
    }

    public bool IsLocked()
    {
        return mState == State.Requesting || mState == State.Paid;
    }

    /// <summary>
    /// A purchase that ended, or was never asked for, needs no machine any more.
    /// </summary>
    public bool IsInvalid()
    {
        return mState == State.Done || mState == State.Idle;
    }

    public void Reset()
    {
        mState = State.Idle;
    }

    public void RequestPay()
    {
        mLockedAt = Time.realtimeSinceStartup;
        SetState(State.Requesting);
    }

    public void PayFinish()
    {
        if (IsLocked())
        {
            SetState(State.Paid);
        }
    }

    public void PayCancelOrFail()
    {
        SetState(State.Idle);
    }

    public void ServerResult()
    {
        SetState(State.Done);
    }

    public void Update()
    {
        if (IsLocked() && Time.realtimeSinceStartup - mLockedAt > sLockTime)
        {
            SetState(State.Done);
        }
    }

    private void SetState(State state)
    {
        bool wasLocked = IsLocked();
        mState = state;
        if (wasLocked != IsLocked())
        {
            App.EventMgr.Post(EventId.PaymentLockState, mProductId);
        }
    }
}
