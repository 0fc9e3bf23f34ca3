/*
 * Typed Crystal Reports class for the embedded Distribution.rpt report. It names the resource to
 * load and exposes the report's sections and its distribute id parameter as properties. Each
 * section property reads ReportDefinition.Sections at a fixed index, so the properties stay
 * correct only while the report keeps the same section order.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CompulsoryWeb.Reports
{
    public partial class Distribution : ReportClass
    {
        public Distribution() {}


        public override string ResourceName
        {
            get { return "Distribution.rpt"; }
            // The empty setter ignores assignments, so the resource name is fixed.
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            // Fully qualified embedded resource name, namespace plus file name, from which the
            // report loads.
            get { return "CompulsoryWeb.Reports.Distribution.rpt"; }
            set { }
        }
        
        /// <summary>
        /// Hidden from the property grid and from designer serialization, since the value is read
        /// from the loaded report and never set.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get { return ReportDefinition.Sections[0]; }
        }

        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get { return ReportDefinition.Sections[1]; }
        }

        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            // Index 2 is the group header; indexes 0 through 6 follow the report's own section
            // order.
            get { return ReportDefinition.Sections[2]; }
        }

        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get { return ReportDefinition.Sections[3]; }
        }

        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get { return ReportDefinition.Sections[4]; }
        }

        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get { return ReportDefinition.Sections[5]; }
        }

        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get { return ReportDefinition.Sections[6]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DistributeId
        {
            // First parameter field of the report, through which a distribute id is passed.
            get { return DataDefinition.ParameterFields[0]; }
        }
    }
}
