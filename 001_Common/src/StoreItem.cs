/*
 * CreditTransaction records an integer credit amount with a decimal money value, currency, payment
 * source, player, reference and timestamp. RedemptionCodeRequest carries only a code string.
 */
using System;

namespace Common
{
    public class CreditTransaction
    {
        public long Id { get; set; }
        public int BrameroCredits { get; set; }
        public decimal Value { get; set; }
        public string Currency { get; set; }
        public string PaymentSource { get; set; }
        public Guid PlayerId { get; set; }
        public string Reference { get; set; }
        public DateTime Timestamp { get; set; }
    }

    public class RedemptionCodeRequest
    {
        public string Code { get; set; }
    }
}
