/*
 * A plain entity with a c_agency string and four money amounts stored as nullable decimals, so
 * absent values stay null, not zero.
 */
namespace Compulsory.CoreData
{
    using System;
    
    public class b_agency_credit
    {
        public string c_agency { get; set; }
        public Nullable<decimal> m_cash { get; set; }
        public Nullable<decimal> m_premium { get; set; }
        public Nullable<decimal> m_tmpfacility { get; set; }
        public Nullable<decimal> m_cash_remain { get; set; }
    }
}
