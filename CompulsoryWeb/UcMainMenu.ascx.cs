/*
 * Builds the main navigation as raw HTML on the first request. Top-level menu items linked to the
 * session user's type become links or dropdowns, and the item whose PageCode matches the host page
 * is marked active. A host that does not derive from SecuredPageBase gets a hidden, empty menu.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.UI;
using Compulsory.Management.Business;
using Compulsory.Management.Security;
using Compulsory.Web2013Data;
using UserType = Compulsory.Web2013Data.UserType;

namespace CompulsoryWeb
{
    public partial class UcMainMenuOld : UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack) return;
            // PassThrough writes the built markup unencoded, so the tags render as HTML.
            ltrMenuContainer.Mode = System.Web.UI.WebControls.LiteralMode.PassThrough;
            ltrMenuContainer.Text = ReadMenuData();
        }

        private string ReadMenuData()
        {
            var builder = new StringBuilder();
            using (var cm = new Web2013Entities())
            {
                var page = Page as SecuredPageBase;
                if (page == null)
                {
                    Visible = false;
                    return string.Empty;
                }

                // Each user-type row with the session user's type code contributes its menu item.
                // Only items with no parent become top-level entries.
                var types = cm.UserTypes.Where(i => i.TypeCode == page.SessionUser.UserType);

                var mainMenu = types.Select(
                    i => i.MenuItem).Where( i => i.ParentMenuItemId == null).ToList();
                var mainMenuIdx = 0;
                foreach (var mnu in mainMenu)
                {
                    var IsActive = page.PageCode == mnu.PageCode;
                    var hasSubMenu = mnu.MenuItems.Any();
                    // Example: an active item with sub-items gets the class active dropdown, and
                    // an item with neither flag gets no class attribute.
                    var menuCssClass = string.Concat((IsActive) ? " active" : string.Empty,
                                                    (hasSubMenu) ? " dropdown" : string.Empty).Trim();
                    var liCss = !string.IsNullOrEmpty(menuCssClass) ?
                        string.Format(" class= \"{0}\"", menuCssClass) : string.Empty;
                    var Description = (string.IsNullOrEmpty(mnu.Description)) ?
                        string.Empty : string.Format(" title=\"{0}\"", mnu.Description);
                    string menuText;
                    if (hasSubMenu)
                    {
                        // Only dropdown items advance the counter. The first dropdown gets the
                        // toggle id aDropdownMenuItem_001, and its list's aria-labelledby points
                        // to that id.
                        mainMenuIdx++;
                        var menuItemId = string.Format("aDropdownMenuItem_{0:000}", mainMenuIdx);

                        var subMenuBuilder = new StringBuilder();
                        subMenuBuilder.AppendFormat(
                            "<a id=\"{1}\" class=\"dropdown-toggle\" data-toggle=\"dropdown\" role=\"button\" href=\"#\">{0} <b class=\"caret\"></b></a>\n",
                            mnu.Title, menuItemId);

                        subMenuBuilder.AppendFormat(
                            "<ul class=\"dropdown-menu\" role=\"menu\" aria-labelledby=\"{0}\">\n", menuItemId);
                        foreach (var subMnu in mnu.MenuItems)
                        {
                            // Sub-items are checked against the user's type again, since a visible
                            // parent can hold children the user may not see.
                            if (subMnu.UserTypes.All(i => i.TypeCode != page.SessionUser.UserType)) continue;

                            var subDesc = (string.IsNullOrEmpty(subMnu.Description)) ?
                                string.Empty : string.Format(" title=\"{0}\"", subMnu.Description);
                            subMenuBuilder.AppendFormat(
                                 "<li role=\"presentation\"><a role=\"menuitem\" href=\"{0}\" target=\"{1}\" {2}>{3}</a></li>\n",
                                 subMnu.Url, subMnu.Target, subDesc, subMnu.Title);
                        }
                        subMenuBuilder.Append("</ul>\n");
                        menuText = subMenuBuilder.ToString();
                    }
                    else
                    {
                        // A leaf item links to its Url with its target and title tooltip; without
                        // a Url only its plain title is written.
                        menuText = (!string.IsNullOrEmpty(mnu.Url)) ?
                            string.Format("<a href=\"{0}\" target=\"{1}\" {2}>{3}</a>\n", mnu.Url, mnu.Target,
                                                                                          Description, mnu.Title) : mnu.Title;
                    }
                    builder.AppendFormat("<li{0}>{1}</li>\n", liCss, menuText);
                }
            }

            return builder.ToString();
        }

        protected void btnLogout_Click(object sender, EventArgs e)
        {
            // Logout works only from a SecuredPageBase host, and it passes an empty string to that
            // page's Logout.
            var page = Page as SecuredPageBase;
            if (page != null)
                page.Logout("");
        }
    }
}
