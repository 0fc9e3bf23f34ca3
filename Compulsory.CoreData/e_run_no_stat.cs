/*
 * Holds the last-used number for one table name in one year and month.
 */
using System;

namespace Compulsory.CoreData {
  public class e_run_no_stat {
    public string c_table { get;  set; }
    public int s_year { get;  set; }
    public int s_month { get;  set; }
    public int n_last_no { get;  set; }

    private e_run_no_stat() { }
    public e_run_no_stat(DateTime today, string tableName) {
      s_year = today.Year;
      s_month = today.Month;
      c_table = tableName;
      // Starts n_last_no at 1 and takes only year and month from the date, so any day in March
      // gives s_month 3.
      n_last_no = 1;
    }
  }
}
