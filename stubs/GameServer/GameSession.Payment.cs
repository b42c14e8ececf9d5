// Stand-in for the game server: payment, which it refuses. An order gets an id that nothing pays:
// the fake payment the client pays it with fails, as does each claim a payment gates (the first
// recharge gift, the growth fund and its quests, the monthly card's gold, the recharge quests);
// nothing is credited.
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [Answers(RequestId.H_GENERATE_PAYMENT_ORDERID)]
        private void OnPaymentOrderId(RqGeneratePaymentOrderId rq)
        {
            Send(ResponseId.GENERATE_PAYMENT_ORDERID, new RpGeneratePaymentOrderId { orderId = mServer.State.NextId("order") });
        }

        [Answers(RequestId.H_PUT_FAKE_PAYMENT)]
        private void OnFakePayment(RqFakePayment rq)
        {
            throw new Refusal(null, "no payment is taken: order " + rq.orderId + " stays unpaid");
        }

        [Answers(RequestId.H_PUT_CLAIME_FIRST_RECHARGE_GIFT, RequestId.H_POST_ACTIVATE_GROWTH_FUND, RequestId.H_POST_CLAIM_GROWTH_FUND_QUEST,
            RequestId.H_PUT_CLAIME_GOLDMINE, RequestId.H_POST_CLAIM_CONTINUOUS_RECHARGE_QUEST, RequestId.H_PUT_CLAIM_SUMRECHARGE)]
        private void OnPaidClaim(object rq)
        {
            throw new Refusal(null, "nothing was paid for this claim");
        }
    }
}
