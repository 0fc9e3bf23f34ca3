/*
 * Builds the site's top navigation bar as an HTML string when the hosting page first loads, and
 * provides a logout action. Page_Load calls ReadMenuData. ReadMenuData reads the signed-in user's
 * permission rows and the enabled menu rows through Entities, joins them by menu ID, and writes
 * one list item for each root menu, ordered by its code. A root with children becomes a dropdown
 * of links, and a root without children becomes a single link or plain text. GetMenuNodeClass
 * supplies each item's CSS classes and GetRealAddress supplies its link target. The control hides
 * itself when the hosting page is not a SecuredPageBase.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Compulsory.CoreData;
using Compulsory.Management.Security;
using System.Text;

namespace CompulsoryWeb
{
    public class UcMainMenu : System.Web.UI.UserControl
    {
        /// <summary>
        /// 菜单项
        /// </summary>
        private class MenuItem
        {
            public string PageCode { get; set; }
            public bool IsRoot { get; set; }
            public string ParentCode { get; set; }
            public string Title { get; set; }
            public string Address { get; set; }
            public string AuthorizeCode { get; set; }
            public bool Is2013Version { get; set; }
        }

        /// <summary>
        /// Record-status value that both the permission query and the menu query require.
        /// </summary>
        private const string CEnableStatus = "1";

        protected Literal ltrMenuContainer;
        protected LinkButton btnLogout;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The menu is built only on the first request, so on postbacks the literal keeps its
            // text through view state.
            if (IsPostBack) return;

            //读取菜单数据
            ltrMenuContainer.Text = ReadMenuData();
        }

        /// <summary>
        /// 读取菜单数据
        /// </summary>
        /// <returns></returns>
        private string ReadMenuData()
        {
            StringBuilder menuBuilder = new StringBuilder();

            //读取菜单数据
            using (Entities ents = new Entities())
            {
                //- 获取当前用户
                var page = this.Page as SecuredPageBase;
                // Without a SecuredPageBase there is no session user whose permissions can be
                // read, so the control hides itself and returns an empty menu.
                if (null == page)
                {
                    this.Visible = false;
                    return string.Empty;
                }
                var user = page.SessionUser;

                //- 查询用户的权限
                var query1 = from i in ents.T_AuthorizeUser
                             where i.F_AgentID == user.AgentId
                                && i.F_UserName == user.UserName
                                && ConfigsManager.AllowAuthCodes.Contains(i.F_Auth_Status)
                                && i.F_RecStatus == CEnableStatus
                             select i;

                //- 查询有效菜单
                var query2 = from i in ents.T_Menu
                             where i.F_RecStatus == CEnableStatus
                             select i;

                //- 联合
                var query3 = from i in query1
                             join j in query2
                             on i.F_Menu_ID equals j.F_Menu_ID
                             select new MenuItem
                             {
                                 // Is2013Version is true only when the menu status is "13", and
                                 // GetRealAddress uses that flag to decide whether to rewrite the
                                 // address.
                                 PageCode = j.F_Menu_ID,
                                 IsRoot = string.IsNullOrEmpty(j.F_Menu_Group),
                                 ParentCode = j.F_Menu_Group,
                                 Title = j.F_Menu_Name,
                                 Address = j.F_PageName,
                                 AuthorizeCode = i.F_Auth_Status,
                                 Is2013Version = j.F_Menu_Status == "13",
                             };

                // These queries are deferred. rootMenus and each subMenus run against the database
                // only when they are enumerated, which happens inside the using block while ents
                // is still open.
                var rootMenus = from i in query3
                                where i.IsRoot
                                orderby i.PageCode
                                select i;

                // Counts only roots that have children, giving each dropdown toggle a unique id.
                // For example, the second such root gets aDropdownMenuItem_002.
                int indexDropdown = 0;

                //- 循环根目录节点
                foreach (var rootMember in rootMenus)
                {
                    // A root is marked active only when the hosting page's PageCode equals the
                    // root's own code.
                    bool subActive = page.PageCode == rootMember.PageCode;

                    //将此根目录的循环变量放入闭包
                    string rootCode = rootMember.PageCode;

                    var subMenus = from i in query3
                                   where i.ParentCode == rootCode
                                   select i;

                    // Any runs one query and the foreach below runs another, both for this root's
                    // children, which are not explicitly ordered.
                    bool hasSub = subMenus.Any();
                    string subClass = GetMenuNodeClass(subActive, hasSub);

                    // The class attribute is left out entirely when empty. An active root with
                    // children gets class= "active dropdown", while a root with neither gets no
                    // attribute.
                    string subPageClass = !string.IsNullOrEmpty(subClass)
                        ? string.Format(" class= \"{0}\"", subClass)
                        : string.Empty;


                    //- 如果有子节点
                    string content;
                    // With children, the root title becomes a dropdown toggle with href "#".
                    // Otherwise the root links directly, or appears as plain text when it has no
                    // address.
                    if (hasSub)
                    {
                        indexDropdown = indexDropdown + 1;
                        string menuItemId = string.Format("aDropdownMenuItem_{0:000}", indexDropdown);

                        var subNodeCode = new StringBuilder();
                        // The toggle's id is repeated in the list's aria-labelledby, which ties
                        // the submenu to its root title.
                        subNodeCode.AppendFormat("<a id=\"{1}\" class=\"dropdown-toggle\" data-toggle=\"dropdown\" role=\"button\" href=\"#\">{0} <b class=\"caret\"></b></a>\n", rootMember.Title, menuItemId);
                        subNodeCode.AppendFormat("<ul class=\"dropdown-menu\" role=\"menu\" aria-labelledby=\"{0}\">\n", menuItemId);
                        foreach (var subMember in subMenus)
                        {
                            subNodeCode.AppendFormat("<li role=\"presentation\"><a role=\"menuitem\" href=\"{0}\" target=\"_self\">{1}</a></li>\n", GetRealAddress(page, subMember), subMember.Title);
                        }
                        subNodeCode.Append("</ul>\n");
                        content = subNodeCode.ToString();
                    }
                    else
                    {
                        //- 如果没有真实路径，不显示超链接
                        content = string.IsNullOrEmpty(rootMember.Address)
                                ? rootMember.Title
                                : string.Format("<a href=\"{0}\" target=\"_self\" >{1}</a>\n", GetRealAddress(page, rootMember), rootMember.Title);
                    }

                    // Each root yields exactly one li, whichever branch produced its content.
                    menuBuilder.AppendFormat("<li{0}>{1}</li>\n", subPageClass, content);
                }
            }

            return menuBuilder.ToString();
        }

        /// <summary>
        /// 获取菜单节点样式
        /// </summary>
        /// <param name="isActive">是否当前页面</param>
        /// <param name="isDropdown">是否带有下拉页面</param>
        /// <returns></returns>
        private string GetMenuNodeClass(bool isActive, bool isDropdown)
        {
            // Example: active with a dropdown gives " active dropdown", trimmed to "active
            // dropdown". Neither gives an empty string, which ReadMenuData treats as no class
            // attribute.
            return (
                (isActive ? " active" : string.Empty) +
                (isDropdown ? " dropdown" : string.Empty))
                .Trim();
        }

        /// <summary>
        /// 获取真实地址
        /// </summary>
        /// <param name="page"></param>
        /// <param name="menuItem"></param>
        /// <returns></returns>
        private string GetRealAddress(WebPageBase page, MenuItem menuItem)
        {
            // An address not flagged with status "13" is passed to the page's GetOtherSystemUrl
            // together with the configured old-system path name. A flagged address is used exactly
            // as stored.
            if (!menuItem.Is2013Version)
            {
                return page.GetOtherSystemUrl(ConfigsManager.OldSystemPathName, menuItem.Address);
            }
            else
            {
                return menuItem.Address;
            }

        }

        #region 响应控件事件

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnLogout_Click(object sender, EventArgs e)
        {
            // Logout runs only on a SecuredPageBase, and it is given the old-system URL built with
            // an empty page name.
            var page = this.Page as SecuredPageBase;
            if (null == page) return;


            string address = page.GetOtherSystemUrl(ConfigsManager.OldSystemPathName, "");
            page.Logout(address);
        }

        #endregion


    }
}
