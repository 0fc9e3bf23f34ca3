/*
 * Holds one agent's credit figures as plain values: an agent id that is set once, plus a credit
 * amount, remaining credit, premium usage and temporary facility usage that callers may change
 * later; nothing here computes or checks them.
 */
namespace Compulsory.Management.Business
{
    public class AgencyCredit
    {
        public AgencyCredit(string agentId, decimal creditAmount, decimal creditRemain, decimal premium, decimal tmpFacility)
        {
            // AgentId has a private setter, so this constructor is the only place it is assigned.
            AgentId = agentId;
            CreditAmount = creditAmount;
            CreditRemain = creditRemain;
            Premium = premium;
            TmpFacility = tmpFacility;
        }

        /// <summary>
        /// 代理商帳號
        /// </summary>
        public string AgentId { get; private set; }

        /// <summary>
        /// 額度
        /// </summary>
        public decimal CreditAmount { get; set; }

        /// <summary>
        /// 額度剩餘
        /// </summary>
        public decimal CreditRemain { get; set; }
        
        /// <summary>
        /// 信用額度使用情形-保費
        /// </summary>
        public decimal Premium { get; set; }

        /// <summary>
        /// 信用額度使用情形-暫保金額
        /// </summary>
        public decimal TmpFacility { get; set; }
    }
}
