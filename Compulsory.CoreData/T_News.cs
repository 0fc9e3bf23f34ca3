/*
 * Holds one news item as settable properties: number, headline, detail, picture path and page
 * link, plus record user, client, status and time.
 */
using System;

namespace Compulsory.CoreData {
  public class T_News {
    public string F_NewsID { get; set; }
    public int F_News_Number { get; set; }
    public string F_Head { get; set; }
    public string F_Detail { get; set; }
    public string F_Pic_Path { get; set; }
    public string F_Page_Link { get; set; }
    public string F_RecUserID { get; set; }
    public string F_RecClient { get; set; }
    public DateTime F_RecDateTime { get; set; }
    public string F_RecStatus { get; set; }
  }
}
