using System;

namespace Compulsory.CoreData
{
    /// <summary>
    /// Plain property holder that does no checking of its own. e_pol_no_begin and e_pol_no_end are
    /// strings, so nothing here keeps begin at or below end. n_pol_dist is not derived from that
    /// pair and may disagree with it. n_pol_dist, s_type and d_distribute are nullable and stay
    /// null until assigned.
    /// </summary>
    public class c_stick_distribute
    {
        /// <summary>
        /// Gets or sets the e_distribute_no.
        /// </summary>
        /// <value>
        /// The e_distribute_no.
        /// </value>
        public string e_distribute_no { get; set; }

        /// <summary>
        /// Gets or sets the e_pol_no_begin.
        /// </summary>
        /// <value>
        /// The e_pol_no_begin.
        /// </value>
        public string e_pol_no_begin { get; set; }

        /// <summary>
        /// Gets or sets the e_pol_no_end.
        /// </summary>
        /// <value>
        /// The e_pol_no_end.
        /// </value>
        public string e_pol_no_end { get; set; }

        /// <summary>
        /// Gets or sets the i_ag.
        /// </summary>
        /// <value>
        /// The i_ag.
        /// </value>
        public string i_ag { get; set; }

        /// <summary>
        /// Gets or sets the i_ag_sub.
        /// </summary>
        /// <value>
        /// The i_ag_sub.
        /// </value>
        public string i_ag_sub { get; set; }

        /// <summary>
        /// Gets or sets the i_distribute.
        /// </summary>
        /// <value>
        /// The i_distribute.
        /// </value>
        public string i_distribute { get; set; }

        /// <summary>
        /// Gets or sets the d_distribute.
        /// </summary>
        /// <value>
        /// The d_distribute.
        /// </value>
        public DateTime? d_distribute { get; set; }

        /// <summary>
        /// Gets or sets the n_pol_dist.
        /// </summary>
        /// <value>
        /// The n_pol_dist.
        /// </value>
        public int? n_pol_dist { get; set; }

        /// <summary>
        /// Gets or sets the s_type.
        /// </summary>
        /// <value>
        /// The s_type.
        /// </value>
        public int? s_type { get; set; }
    }
}
