/*
 * A plain entity with i_district, c_district and Prov_id strings. Its four other columns,
 * including i_create and i_status, are all nullable DateTime values.
 */
namespace Compulsory.CoreData
{
    using System;
    
    public class ref_district
    {
        public string i_district { get; set; }
        public string c_district { get; set; }
        public string Prov_id { get; set; }
        public Nullable<System.DateTime> i_create { get; set; }
        public Nullable<System.DateTime> i_status { get; set; }
        public Nullable<System.DateTime> d_create { get; set; }
        public Nullable<System.DateTime> d_status { get; set; }
    }
}
