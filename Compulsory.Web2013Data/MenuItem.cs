/*
 * Entity for one menu entry; entries form a tree through ParentMenuItemId and ParentMenuItem, with
 * children in MenuItems and linked UserType rows in UserTypes.
 */
using System;
using System.Collections.Generic;

namespace Compulsory.Web2013Data
{
    public class MenuItem
    {
        public int Id { get; set; }
        public string PageCode { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Url { get; set; }
        public string Target { get; set; }
        public Nullable<int> ParentMenuItemId { get; set; }
        public bool Enable { get; set; }
    
        public virtual ICollection<UserType> UserTypes { get; set; }
        public virtual ICollection<MenuItem> MenuItems { get; set; }
        public virtual MenuItem ParentMenuItem { get; set; }
    
        public MenuItem()
        {
            // New entries start enabled, and both collections start empty rather than null, so
            // items can be added at once.
            this.Enable = true;
            this.UserTypes = new HashSet<UserType>();
            this.MenuItems = new HashSet<MenuItem>();
        }
    }
}
