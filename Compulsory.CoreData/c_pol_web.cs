/*
 * A flat entity read through Entities.c_pol_web that holds codes, names, addresses, vehicle
 * details, amounts and status flags in one record. It has no methods or validation, so every rule
 * about valid values rests with the database and the calling code. Province, district and other
 * codes are plain strings, and no navigation property links them to ref_province or ref_district,
 * so callers must do any lookup or join themselves.
 */
namespace Compulsory.CoreData
{
    using System;
    
    public class c_pol_web
    {
        public string c_bun { get; set; }
        public string s_type { get; set; }
        public string e_pol_no { get; set; }
        public string e_barcode { get; set; }
        public string f_calc_type { get; set; }
        /// <summary>
        /// These dates are non-nullable, so an unset one holds DateTime.MinValue, and saving fails
        /// if the column uses SQL Server's datetime type.
        /// </summary>
        public System.DateTime d_begin { get; set; }
        public System.DateTime d_end { get; set; }
        public System.DateTime d_issue { get; set; }
        public System.DateTime d_agree { get; set; }
        public string f_agen_type { get; set; }
        public string i_ag { get; set; }
        public string c_ag_name { get; set; }
        public string c_ag_lastname { get; set; }
        public string c_ag_licence { get; set; }
        public string i_initial { get; set; }
        public string c_name { get; set; }
        public string c_lastname { get; set; }
        public string c_address1 { get; set; }
        public string c_address2 { get; set; }
        public string i_province { get; set; }
        public string i_zipcode { get; set; }
        public string c_licence { get; set; }
        public string i_prov_licence { get; set; }
        public string i_car_make { get; set; }
        public string i_car_model { get; set; }
        public string c_chassis { get; set; }
        public string c_body { get; set; }
        public string c_engine { get; set; }
        public string c_color { get; set; }
        public string i_veh { get; set; }
        public string i_usage { get; set; }
        public string i_veh_size { get; set; }
        /// <summary>
        /// q_disp, q_seat and q_gvw are non-nullable numbers, so an unset value reads as 0 rather
        /// than null.
        /// </summary>
        public int q_disp { get; set; }
        public int q_seat { get; set; }
        public decimal q_gvw { get; set; }
        /// <summary>
        /// The amounts and rates are all plain decimals and are not derived from one another here,
        /// so callers must compute and set m_gross and the other totals.
        /// </summary>
        public decimal m_pm { get; set; }
        public decimal p_disc_direct { get; set; }
        public decimal m_disc_direct { get; set; }
        public decimal m_duty { get; set; }
        public decimal p_vat { get; set; }
        public decimal m_tax { get; set; }
        public decimal m_gross { get; set; }
        public string e_bookno { get; set; }
        public string e_receipt { get; set; }
        /// <summary>
        /// f_status is an int, while f_transfer and f_Export are strings.
        /// </summary>
        public int f_status { get; set; }
        public System.DateTime d_key { get; set; }
        public string i_key { get; set; }
        public System.DateTime d_send_pol { get; set; }
        public string i_send_pol { get; set; }
        public string n_usage { get; set; }
        public string i_ag_main { get; set; }
        public string f_transfer { get; set; }
        public System.DateTime d_transfer { get; set; }
        public string f_Export { get; set; }
        /// <summary>
        /// d_Export is the only nullable date in the class, so it can stay null, unlike d_transfer,
        /// which always holds a value.
        /// </summary>
        public Nullable<System.DateTime> d_Export { get; set; }
        public string c_citizen_id { get; set; }
        public string i_district { get; set; }
        public string i_subdistrict { get; set; }
    }
}
