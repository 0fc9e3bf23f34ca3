/*
 * Entity that pairs a TypeCode with one MenuItem, referenced by MenuItemId.
 */
using System;

namespace Compulsory.Web2013Data
{
    public class UserType
    {
        public string TypeCode { get; set; }
        public int MenuItemId { get; set; }
    
        public virtual MenuItem MenuItem { get; set; }
    }
}
