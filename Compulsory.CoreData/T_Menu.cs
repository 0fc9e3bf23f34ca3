using System;

namespace Compulsory.CoreData
{
    /// <summary>
    /// Plain property holder with no validation, so every string stays null until it is set.
    /// F_RecDateTime is the only non-nullable member: a record built without setting it carries
    /// DateTime.MinValue rather than null, so code reading it cannot tell "unset" from a real value
    /// by a null check.
    /// </summary>
    public class T_Menu
    {
        /// <summary>
        /// Gets or sets the F_ menu ID.
        /// </summary>
        /// <value>
        /// The F_ menu ID.
        /// </value>
        public string F_Menu_ID { get; set; }

        /// <summary>
        /// Gets or sets the name of the F_ menu.
        /// </summary>
        /// <value>
        /// The name of the F_ menu.
        /// </value>
        public string F_Menu_Name { get; set; }

        /// <summary>
        /// Gets or sets the F_ menu group.
        /// </summary>
        /// <value>
        /// The F_ menu group.
        /// </value>
        public string F_Menu_Group { get; set; }

        /// <summary>
        /// Gets or sets the F_ menu status.
        /// </summary>
        /// <value>
        /// The F_ menu status.
        /// </value>
        public string F_Menu_Status { get; set; }

        /// <summary>
        /// Gets or sets the name of the F_ page.
        /// </summary>
        /// <value>
        /// The name of the F_ page.
        /// </value>
        public string F_PageName { get; set; }

        /// <summary>
        /// Gets or sets the F_ rec user ID.
        /// </summary>
        /// <value>
        /// The F_ rec user ID.
        /// </value>
        public string F_RecUserID { get; set; }

        /// <summary>
        /// Gets or sets the F_ rec client.
        /// </summary>
        /// <value>
        /// The F_ rec client.
        /// </value>
        public string F_RecClient { get; set; }

        /// <summary>
        /// Gets or sets the F_ rec date time.
        /// </summary>
        /// <value>
        /// The F_ rec date time.
        /// </value>
        public DateTime F_RecDateTime { get; set; }

        /// <summary>
        /// Gets or sets the F_ rec status.
        /// </summary>
        /// <value>
        /// The F_ rec status.
        /// </value>
        public string F_RecStatus { get; set; }
    }
}
