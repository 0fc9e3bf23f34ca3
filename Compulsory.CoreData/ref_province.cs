/*
 * Holds one province record: several ID fields, its name, region and country codes, and nullable
 * create and update dates.
 */
using System;

namespace Compulsory.CoreData {
  public class ref_province {
    public string Prov_Id { get; set; }
    public string Prov_Id_Motor { get; set; }
    public string Prov_Name { get; set; }
    public DateTime? Prov_Create_Date { get; set; }
    public DateTime? Prov_Update_Date { get; set; }
    public string Pro_Id_Risc { get; set; }
    public string i_region_doi { get; set; }
    public string i_country { get; set; }
  }
}
