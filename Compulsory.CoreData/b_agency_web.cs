using System;

namespace Compulsory.CoreData {
  public class b_agency_web {
    public string i_ag { get; set; }//รหัสตัวแทน
    public string c_initial { get; set; }//คำนำหน้า
    public string c_ag_name { get; set; }//ชื่อ
    public string c_ag_lastname { get; set; }//สกุล
    public string c_add1 { get; set; }//ที่อยู่
    public string c_add2 { get; set; }//หมู่บ้าน
    public string c_tel { get; set; }//เบอร์โทร
    /// <summary>
    /// Dates in this class are nullable, so null means not recorded rather than a default date.
    /// </summary>
    public DateTime? d_born { get; set; }//วันเกิด
    public string c_idcard { get; set; }//รหัสบัตรประชาชน
    public string c_idcard_b { get; set; }//ออกที่อำเภอ
    public DateTime? d_idcard_st { get; set; }//วันที่ออก
    public DateTime? d_idcard_exp { get; set; }//วันหมดอายุ
    public string f_sale_prb { get; set; }//กรมธรรม์คุ้มครอง
    /// <summary>
    /// Money amounts are nullable decimals, so null means no amount given, which differs from zero.
    /// </summary>
    public decimal? m_cash { get; set; }//เงินสด
    public string i_cheque_no { get; set; }//เลขที่เช็ค
    public DateTime? d_cheque_due { get; set; }//วันที่เช็ค
    public decimal? m_cheque { get; set; }//มูลค่าเช็ค
    public string i_bank { get; set; }//รหัสธนาคาร
    public string i_branch { get; set; }//รหัสสาขา
    public string i_lg_code { get; set; }//LG Number
    public DateTime? d_lg { get; set; }//วันที่ออก LG
    public decimal? m_lg { get; set; }//จำนวนเงิน LG
    public DateTime? d_lg_due { get; set; }//วันหมดอายุ LG
    public string c_lg_bank { get; set; }//ธนาคาร LG ออกให้
    public string c_lg_branch { get; set; }//สาขาที่ LG ออกให้
    public string i_land_code { get; set; }//ูTitle Number
    public string i_land_no { get; set; }//เลขหน้าสำรวจ
    /// <summary>
    /// Land area is held as text, so it is not checked or summed as a number.
    /// </summary>
    public string c_land_area { get; set; }//เนื้อที่ดิน
    public string c_land_add { get; set; }//ที่ตั้ง
    public string c_subdistrict { get; set; }//ตำบล
    public string i_district { get; set; }//อำเภอ
    public string prov_id { get; set; }//จังหวัด
    public decimal? m_land { get; set; }//ราคาประเมิน
    public string c_pa_name { get; set; }//ชื่อผู้แทนรับสิทธิผลประโยชน์
    public DateTime? d_update { get; set; }//วันที่สัญญา
    /// <summary>
    /// Whole numbers only, so a fractional commission cannot be stored here.
    /// </summary>
    public int? n_ratio_m { get; set; }//Commission ของลูกค้าหลัก
    public int? n_ratio_o { get; set; }//Commission ของลูกค้ารอง
    public string c_ag_licence { get; set; }//ใบอนุญาติตัวแทน
    public string c_taxagen { get; set; }
    public string F_RecUserID { get; set; }
    public string F_RecClient { get; set; }
    /// <summary>
    /// Nullable here, unlike the record time in T_News and b_login_web.
    /// </summary>
    public DateTime? F_RecDateTime { get; set; }
    public string F_RecStatus { get; set; }
    public string F_ag_type { get; set; }
  }
}
