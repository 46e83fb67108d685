// A stand-in for SAP Crystal Reports (its Windows-only report engine and viewer), with only the
// members that SolarCalculator calls. It renders nothing: the viewer lists the report's
// parameters as "name: value" on its face, and the report holds the text objects it is given.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CrystalDecisions.Shared
{
    public class ParameterDiscreteValue
    {
        public object Value { get; set; }
    }

    public class ParameterField
    {
        public string Name { get; set; }
        public List<ParameterDiscreteValue> CurrentValues { get; } = new List<ParameterDiscreteValue>();
    }

    public class ParameterFields : List<ParameterField>
    {
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public class TextObject
    {
        public Color Color { get; set; } = Color.Black;
    }

    public class Section
    {
        // A name that the section does not hold throws KeyNotFoundException.
        public Dictionary<string, TextObject> ReportObjects { get; } = new Dictionary<string, TextObject>();
    }

    public class ReportDefinition
    {
        public Dictionary<string, Section> Sections { get; } = new Dictionary<string, Section>();
    }

    public class ReportDocument
    {
        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();

        public void SetDataSource(DataTable dataTable)
        {
            // The stand-in has no database fields to bind: the table's values reach it as parameters.
        }
    }

    public class ReportClass : ReportDocument
    {
    }
}

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        private readonly ListBox list = new ListBox();

        public CrystalReportViewer()
        {
            this.list.Dock = DockStyle.Fill;
            this.Controls.Add(this.list);
        }

        public int ActiveViewIndex { get; set; }
        public string SelectionFormula { get; set; }
        public string ViewTimeSelectionFormula { get; set; }
        public object ReportSource { get; set; }
        public CrystalDecisions.Shared.ParameterFields ParameterFieldInfo { get; set; }

        public override void Refresh()
        {
            this.list.Items.Clear();
            foreach (CrystalDecisions.Shared.ParameterField field in this.ParameterFieldInfo)
            {
                this.list.Items.Add(field.Name + ": " + field.CurrentValues[0].Value);
            }
            base.Refresh();
        }
    }
}
