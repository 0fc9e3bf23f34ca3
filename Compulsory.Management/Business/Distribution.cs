/*
 * Builds a read-only view of one sticker distribution row from c_stick_distribute, trimming its
 * text columns and replacing missing values with defaults. The vehicle type is stored only as
 * EVehicleType and is exposed as a string code through CompulsoryManager, so the string and enum
 * properties always agree.
 */
namespace Compulsory.Management.Business
{
    using Compulsory.CoreData;
    using Compulsory.Management.Enums;
    using System;

    public class Distribution
    {
        private string pDistributeId;
        private string pBeginPolicyNo;
        private string pEndpolicyNo;
        private string pAgentId;
        private string pDistributorUserName;
        private string pSubAgentUserName;
        private DateTime pDistributedDate;
        private int pPolicyCount;
        /// <summary>
        /// This is the only store for the vehicle type, and VehicleType reads and writes through
        /// it.
        /// </summary>
        private EVehicleType pEVehicleType;

        public string DistributeId
        {
            get { return this.pDistributeId; }
            private set { this.pDistributeId = value; }
        }

        public string BeginPolicyNo
        {
            get { return this.pBeginPolicyNo; }
            private set { this.pBeginPolicyNo = value; }
        }

        public string EndpolicyNo
        {
            get { return this.pEndpolicyNo; }
            private set { this.pEndpolicyNo = value; }
        }

        public string AgentId
        {
            get { return this.pAgentId; }
            private set { this.pAgentId = value; }
        }

        public string DistributorUserName
        {
            get { return this.pDistributorUserName; }
            private set { this.pDistributorUserName = value; }
        }

        public string SubAgentUserName
        {
            get { return this.pSubAgentUserName; }
            private set { this.pSubAgentUserName = value; }
        }

        public DateTime DistributedDate
        {
            get { return this.pDistributedDate; }
            private set { this.pDistributedDate = value; }
        }

        public int PolicyCount
        {
            get { return this.pPolicyCount; }
            private set { this.pPolicyCount = value; }
        }

        public EVehicleType EVehicleType
        {
            get { return this.pEVehicleType; }
            // This is the only public setter, so the type can be changed after construction,
            // either directly or through VehicleType.
            set { this.pEVehicleType = value; }
        }

        /// <summary>
        /// This is computed on each read from EVehicleType, and a value set here is kept only as
        /// the converted enum.
        /// </summary>
        public string VehicleType
        {
            get { return CompulsoryManager.GetVehicleTypeCodeFromEnum(this.EVehicleType); }
            set { this.EVehicleType = CompulsoryManager.GetEVehicleTypeFromCode(value); }
        }

        /// <summary>
        /// Each string column must be non-null because Trim is called on it directly. A null date
        /// becomes DateTime.MinValue and a null count becomes 0.
        /// </summary>
        public Distribution(c_stick_distribute cStickDistribute)
        {
            this.DistributeId = cStickDistribute.e_distribute_no.Trim();
            this.BeginPolicyNo = cStickDistribute.e_pol_no_begin.Trim();
            this.EndpolicyNo = cStickDistribute.e_pol_no_end.Trim();
            this.AgentId = cStickDistribute.i_ag.Trim();
            this.SubAgentUserName = cStickDistribute.i_ag_sub.Trim();
            this.DistributorUserName = cStickDistribute.i_distribute.Trim();
            this.DistributedDate = cStickDistribute.d_distribute.GetValueOrDefault();
            this.PolicyCount = cStickDistribute.n_pol_dist.GetValueOrDefault();
            // A null s_type falls back to Other, which is 2 because Motorcycle is 1, so "2" goes
            // through the VehicleType setter to set EVehicleType.
            this.VehicleType = Convert.ToString(cStickDistribute.s_type ?? (int)EVehicleType.Other);
        }
    }
}
