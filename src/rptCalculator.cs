using CrystalDecisions.CrystalReports.Engine;

namespace SolarCalculator
{
    /// <summary>
    /// The saving quote. Section4 holds one text object per year, in year order, that FrmPrint
    /// colours red while the project has not paid for itself.
    /// </summary>
    public class rptCalculator : ReportClass
    {
        public rptCalculator()
        {
            Section section4 = new Section();
            foreach (string name in new string[] { "Text107", "Text102", "Text112", "Text117", "Text122",
                "Text203", "Text198", "Text207", "Text212", "Text217", "Text228", "Text223", "Text232",
                "Text237", "Text242", "Text253", "Text248", "Text257", "Text262", "Text267", "Text278",
                "Text273", "Text282", "Text287", "Text292" })
            {
                section4.ReportObjects.Add(name, new TextObject());
            }
            this.ReportDefinition.Sections.Add("Section4", section4);
        }
    }
}
