using System;

namespace Compulsory.CoreData {
  public class c_stick_web {
    /// <summary>
    /// The year is held as a string, so comparisons and sorting are textual, not numeric.
    /// </summary>
    public string c_year { get; set; }//ปี ค.ศ.
    public string s_type { get; set; }//รถสาธารณะ
    public string e_pol_no { get; set; }//สติกเกอร์ เลขที่
    public string i_ag { get; set; }//รหัสตัวแทน
    public string e_barcode { get; set; }//เบอร์บาร์โค้ด
    public string e_bookno { get; set; }//เล่มที่
    public string e_receipt { get; set; }//เลขที่ใบเสร็จ
    /// <summary>
    /// Dates here are nullable, and null means the event has not been recorded.
    /// </summary>
    public DateTime? d_approve_withdraw { get; set; }//วันที่ยกเลิก
    public string i_approve_withdraw { get; set; }//ผู้อนุมัติยกเลิก
    public string f_status { get; set; }//สถานะ
    public DateTime? d_status { get; set; }//วันเวลาที่เปลี่ยนสถานะ
    public string i_status { get; set; }//ผู้เปลี่ยนสถานะ
    public string i_control { get; set; }//ผู้ตรวจเช็ก
    public string i_ag_sub { get; set; }//รหัสตัวแทนที่ย่อย
    public string f_transfer { get; set; }//นำเข้าข้อมูล
    public DateTime? d_transfer { get; set; }//วันเวลาที่ Get Data เข้าเมื่อไหร่
    public DateTime? d_upload_stick { get; set; }//วันที่ Upload
    public string i_agen_code { get; set; }//รหัสตัวแทน ที่ติดต่อ
    public string c_agen_codename { get; set; }//ชื่อตัวแทน ที่ติดต่อ
    /// <summary>
    /// The trailing underscore keeps this name apart from i_agen_code.
    /// </summary>
    public string i_agen_code_ { get; set; }//สาขา
    public string f_receive_copy { get; set; }//รับกรมธรรม์ฉบับจริงกลับ
    public string i_receive_copy { get; set; }
    public DateTime? d_receive_copy { get; set; }//วันที่รับกรมธรรม์ฉบับจริง
    public string f_sticker_type { get; set; }//สติกเกอร์แบบเดี่ยว
    public string f_pol_ctl { get; set; }
    public string e_order_no { get; set; }//เลขที่สั่งสติกเกอร์
    public string e_distribute_no { get; set; }//เลขที่ส่ง
  }
}
