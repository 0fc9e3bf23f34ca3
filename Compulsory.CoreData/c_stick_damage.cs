using System;

namespace Compulsory.CoreData
{
    /// <summary>
    /// Plain property holder that does no checking of its own. Both dates are nullable, so a
    /// missing damage or confirm date is held as null rather than DateTime.MinValue. Nothing here
    /// ties d_confirm to i_confirm or f_confirm, so any of them may be set while the others stay
    /// null.
    /// </summary>
    public class c_stick_damage
    {
        /// <summary>
        /// Gets or sets the e_pol_no.
        /// </summary>
        /// <value>
        /// The e_pol_no.
        /// </value>
        public string e_pol_no { get; set; }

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
        /// Gets or sets the c_remark.
        /// </summary>
        /// <value>
        /// The c_remark.
        /// </value>
        public string c_remark { get; set; }
        
        /// <summary>
        /// Gets or sets the d_damage.
        /// </summary>
        /// <value>
        /// The d_damage.
        /// </value>
        public DateTime? d_damage { get; set; }

        /// <summary>
        /// Gets or sets the i_confirm.
        /// </summary>
        /// <value>
        /// The i_confirm.
        /// </value>
        public string i_confirm { get; set; }

        /// <summary>
        /// Gets or sets the f_confirm.
        /// </summary>
        /// <value>
        /// The f_confirm.
        /// </value>
        public string f_confirm { get; set; }

        /// <summary>
        /// Gets or sets the d_confirm.
        /// </summary>
        /// <value>
        /// The d_confirm.
        /// </value>
        public DateTime? d_confirm { get; set; }
    }
}
