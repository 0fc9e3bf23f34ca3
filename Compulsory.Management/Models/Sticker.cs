/*
 * Holds one sticker row from c_stick_web as a mutable model, copying its columns unchanged. The
 * vehicle type is kept only as EVehicleType, and the string VehicleType converts to and from it
 * through CompulsoryManager.
 */
namespace Compulsory.Management.Models
{
    using Compulsory.CoreData;
    using Compulsory.Management.Business;
    using Compulsory.Management.Enums;

    public class Sticker
    {
        private string pAgentId;
        private string pUserName;
        private EVehicleType pEVehicleType;
        private string pBarcode;
        private string pPolicyNo;
        private string pStatus;

        public string AgentId
        {
            get { return this.pAgentId; }
            set { this.pAgentId = value; }
        }

        public string UserName
        {
            get { return this.pUserName; }
            set { this.pUserName = value; }
        }

        public EVehicleType EVehicleType
        {
            get { return this.pEVehicleType; }
            set { this.pEVehicleType = value; }
        }

        public string Barcode
        {
            get { return this.pBarcode; }
            set { this.pBarcode = value; }
        }

        public string PolicyNo
        {
            get { return this.pPolicyNo; }
            set { this.pPolicyNo = value; }
        }

        /// <summary>
        /// This is recomputed from EVehicleType on every read, so assigning EVehicleType directly
        /// also changes this value.
        /// </summary>
        public string VehicleType
        {
            get { return CompulsoryManager.GetVehicleTypeCodeFromEnum(this.EVehicleType); }
            set { this.EVehicleType = CompulsoryManager.GetEVehicleTypeFromCode(value); }
        }

        public string Status
        {
            get { return this.pStatus; }
            set { this.pStatus = value; }
        }

        /// <summary>
        /// It is internal, so only this assembly builds stickers from rows. Columns are copied as
        /// they are, without the trimming Distribution applies, and a null column stays null.
        /// </summary>
        internal Sticker(c_stick_web cStickWeb)
        {
            this.AgentId = cStickWeb.i_ag;
            this.UserName = cStickWeb.i_ag_sub;
            this.Barcode = cStickWeb.e_barcode;
            this.PolicyNo = cStickWeb.e_pol_no;
            // This goes through the VehicleType setter, so the row's code is converted to
            // EVehicleType here rather than kept as text.
            this.VehicleType = cStickWeb.s_type;
            this.Status = cStickWeb.f_status;
        }
    }
}
