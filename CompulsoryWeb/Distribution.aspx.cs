/*
 * Lets an agent allocate stickers of one vehicle type to a sub-agent, and look up or print earlier
 * allocations. Check tests the requested count against the agent's available stickers, previews
 * that many in the grid and reveals Save. Save creates the allocation through the agency object,
 * and Search reloads an allocation by number into the same controls. Each handler opens its own
 * CompulsoryManager and fetches the agency again from the session user's agent id, so only control
 * values carry over between postbacks.
 */
using System;
using System.Linq;
using Compulsory.Management.Security;
using Compulsory.Management.Business;
using Compulsory.Management.Models;
using Compulsory.Management.Enums;

namespace CompulsoryWeb
{
    public partial class Distribution : SecuredPageBase
    {
        public override string PageCode
        {
            get
            {
                return "MC1301";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The dropdown is bound only on the first request, so postbacks keep the chosen
            // sub-agent.
            if (!Page.IsPostBack)
                ShowSubAgent();
        }

        private void ShowSubAgent()
        {
            using (var cm = new CompulsoryManager())
            {
                var ag = cm.GetAgency(SessionUser.AgentId);

                var SubAgents = ag.GetSubAgents();

                ddlSubAgent.DataSource = SubAgents.ToList();
                // Username is both the text and the value. Save passes the selected value to
                // SaveDistribute, and Search selects by the stored sub-agent username.
                ddlSubAgent.DataTextField = "UserName";
                ddlSubAgent.DataValueField = "UserName";
                ddlSubAgent.DataBind();
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            SearchData();
            // Save stays hidden after a search; only a successful Check shows it again.
            btnSave.Visible = false;
        }

        private void SearchData()
        {
            using (var cm = new CompulsoryManager())
            {
                var DistNo = txtDistNo.Text.Trim();
                // An empty number does nothing: no alert and no clearing.
                if (DistNo != "")
                {
                    var ag = cm.GetAgency(SessionUser.AgentId);
                    var Stickers = ag.GetStickerDistribute(DistNo);
                    var Dist = ag.GetDistributionById(DistNo, ag.AgentId);
                    // Both the sticker list and the distribution record must be found. If either
                    // is missing, the form and the hidden marker are cleared.
                    if (Stickers != null && Dist != null)
                    {
                        gvStickers.DataSource = Stickers.ToList();
                        gvStickers.DataBind();

                        ddlSubAgent.SelectedValue = Dist.SubAgentUserName;
                        ddlVehicleType.SelectedValue = Dist.VehicleType;
                        txtPolDist.Text = Convert.ToString(Dist.PolicyCount);
                        // hdnDataChecking holds 1 while a found distribution is shown and is
                        // emptied when a search fails.
                        hdnDataChecking.Value = "1";
                    }
                    else
                    {
                        AlertWhenPageLoaded("ไม่พบข้อมูลการตัดจ่าย!!!");
                        ClearData();
                        hdnDataChecking.Value = string.Empty;
                    }
                }
            }
        }

        protected void btnCheck_Click(object sender, EventArgs e)
        {
            using (var cm = new CompulsoryManager())
            {
                if (ddlVehicleType.SelectedIndex != -1)
                {
                    var ag = cm.GetAgency(SessionUser.AgentId);

                    // The value 1 maps to Motorcycle; any other value is treated as Other.
                    var VehType = (ddlVehicleType.SelectedValue == "1")
                       ? EVehicleType.Motorcycle : EVehicleType.Other;

                    int iStickersCount = ag.GetStickersCount(VehType);

                    string txtPolQty = txtPolDist.Text.Trim();
                    int iPolQty;
                    if (int.TryParse(txtPolQty, out iPolQty))
                    {
                        // Example: with 5 stickers available, a request for 8 raises an alert and
                        // clears the quantity, while a request for 3 previews the first three
                        // stickers and shows Save.
                        if (iPolQty > iStickersCount)
                        {
                            AlertWhenPageLoaded("กรมธรรม์ไม่พอจ่าย");
                            txtPolDist.Text = "";
                        }
                        else
                        {
                            // Zero or negative quantities, like non-numeric ones, fall through
                            // without touching the grid or Save.
                            if (iPolQty > 0)
                            {
                                var Stickers = ag.GetSticker(VehType).Take(iPolQty);

                                gvStickers.DataSource = Stickers.ToList();
                                gvStickers.DataBind();

                                btnSave.Visible = true;
                            }
                        }
                    }
                }
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            using (var cm = new CompulsoryManager())
            {
                var ag = cm.GetAgency(SessionUser.AgentId);
                // A missing sub-agent gives null. That later skips SaveDistribute and ends in the
                // failure alert.
                var SubAg = (ddlSubAgent.SelectedIndex != -1)
                    ? ddlSubAgent.SelectedValue : null;

                string vehtype = (ddlVehicleType.SelectedIndex != -1)
                    ? ddlVehicleType.SelectedValue : ddlVehicleType.SelectedItem.Value;

                var VehType = (vehtype == "1")
                   ? EVehicleType.Motorcycle : EVehicleType.Other;

                int PolQty;
                // Non-numeric input becomes 0, which leads to the quantity prompt instead of a
                // save.
                if (!int.TryParse(txtPolDist.Text.Trim(), out PolQty))
                    PolQty = 0;

                if (PolQty > 0)
                {
                    var Dist = (SubAg != null) ? ag.SaveDistribute(SubAg, VehType, PolQty) : null;
                    // A null result or an empty DistributeId counts as a failed save.
                    if (Dist != null && Dist.DistributeId != "")
                    {
                        SearchData();
                        // The new number goes into the search box, where Print reads it.
                        txtDistNo.Text = Dist.DistributeId;
                        AlertWhenPageLoaded("Saved Successfully");
                    }
                    else
                    {
                        AlertWhenPageLoaded("ไม่สามารถบันทึกได้!!!");
                    }
                }
                else
                {
                    AlertWhenPageLoaded("กรุณาระบุจำนวนกรมธรรม์");
                }
            }
        }
        protected void gvStickers_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
        {
            // The new page index is set first. Check then runs again to rebind the grid from the
            // current type and quantity.
            gvStickers.PageIndex = e.NewPageIndex;
            btnCheck_Click(sender, e);
        }

        protected void btnClear_Click(object sender, EventArgs e)
        {
            // Clear also empties the distribution number, while a failed search calls ClearData
            // alone and keeps the typed number.
            txtDistNo.Text = "";
            ClearData();
        }

        private void ClearData()
        {
            // ClearSelection unselects every item, so each dropdown falls back to its first item;
            // binding null empties the grid.
            ddlSubAgent.ClearSelection();
            ddlVehicleType.ClearSelection();
            txtPolDist.Text = "";

            gvStickers.DataSource = null;
            gvStickers.DataBind();
        }

        protected void btnPrint_Click(object sender, EventArgs e)
        {
            using (var cm = new CompulsoryManager())
            {
                var agent = cm.GetAgency(SessionUser.AgentId);
                var distributeNo = txtDistNo.Text.Trim();
                // Print needs a distribution row with this number that belongs to the current
                // agent, queried directly on the entity set.
                bool hasData = cm.Entities.c_stick_distribute.Any(i => i.e_distribute_no == distributeNo
                   && i.i_ag == agent.AgentId);
                if (hasData)
                {
                    string scriptString = string.Format(
                            "window.open('ReportViewers/DistributionReportViewer.aspx?id={0}', " +
                                "'รายงานใบตัดจ่าย', " +
                                "'menubar=no,width=800,height=600,toolbar=no,resizable=yes,scrollbars=yes');"
                                    , distributeNo);
                    // The script opens the report viewer in a popup with the number as the id
                    // query value. The true flag wraps it in script tags, and the ShowReport key
                    // registers it once per request.
                    this.ClientScript.RegisterStartupScript(GetType(), "ShowReport",
                        scriptString, true);
                }
                else
                {
                    AlertWhenPageLoaded("ไม่พบข้อมูลการตัดจ่าย!!!");
                }
            }
        }
    }
}
