/*
 * Shows a solar calculator report in a Crystal Reports viewer that fills the form. The public
 * fields and the table dt are read only when the viewer raises its Load event, so they must be set
 * before the form is displayed. On Load the handler binds dt to a new rptCalculator report and
 * turns each scalar field into a named discrete parameter, passing most numeric strings through
 * getLastString to pad a trailing dot. It then adds four parameters for each of the first 25 table
 * rows. Last, it paints red the Section4 text object that belongs to each of those rows whose
 * STATUS is 1.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace SolarCalculator
{
    public partial class FrmPrint : Form
    {
        /// <summary>
        /// InitializeComponent wires crystalReportViewer1.Load to crystalReportViewer1_Load, so all
        /// report work happens there rather than in the constructor.
        /// </summary>
        public FrmPrint()
        {
            InitializeComponent();
        }
        ReportDocument reportDocument = new ReportDocument();

        /// <summary>
        /// Scratch objects: each parameter block assigns fresh instances to paramField and
        /// paramDiscreteValue before using them, so these initial values are replaced. paramFields
        /// instead collects every parameter and is handed to the viewer at the end of the Load
        /// handler.
        /// </summary>
        ParameterField paramField = new ParameterField();
        ParameterFields paramFields = new ParameterFields();
        ParameterDiscreteValue paramDiscreteValue = new ParameterDiscreteValue();
        /// <summary>
        /// The string fields below reach the report as text, some first passing through
        /// getLastString. The handler never parses them as numbers, so any rounding or formatting
        /// must already be done when they are set.
        /// </summary>
        public string clientName = "";
        public string ownnername = "";
        public string location = "";
        public string unitGeneration = "";
        public string planning = "";
        public string totunitGeneration = "";
        public string dayofGeneration = "";
        public string electricityRate = "";
        public string monthlySaving = "";
        public string costofProject = "";
        public string gstPer = "";
        public string gstAmt = "";
        public string netCost = "";
        public string prePayPer = "";
        public string prePayAmt = "";
        public string loan = "";
        public string rateofInterest = "";
        public string periodInMonth = "";
        /// <summary>
        /// Only the value 1 prints "YES"; 0 or any other number prints "NO".
        /// </summary>
        public int isMonthlySaving = 0;
        public string emi = "";
        public string totSaving = "";
        public string GSTExtra = "";
        /// <summary>
        /// Serves as the report's data source and must hold at least 25 rows, each with
        /// UNITGENERATION, SAVING, PROJECTVALUE and STATUS columns. STATUS must convert to an int.
        /// With fewer rows, dt.Rows[i - 1] throws inside the Load handler.
        /// </summary>
        public DataTable dt = null;
        /// <summary>
        /// Pads a value ending in a dot so it reads as a decimal, e.g. "250." becomes "250.0". Null
        /// and "" come back unchanged, as does any string whose last character is not ".".
        /// </summary>
        string getLastString(string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                // A substring of length 1 starting at Length - 1 is the last character. The empty
                // check above keeps that start index from being -1.
                string lastdigit = str.Substring(str.Length - 1, 1);
                if (lastdigit == ".")
                {
                    // Replace acts on every dot in the string. For a value like "7.", whose single
                    // dot is the trailing one, that yields exactly "7.0".
                    str = str.Replace(".", ".0");
                }
            }
            return str;
        }
        /// <summary>
        /// Runs when the viewer loads, which happens as the form is shown. The steps are ordered:
        /// the report gets its data source and becomes the viewer's source. All parameters are then
        /// gathered into paramFields and assigned in one go, and the viewer is refreshed. Only
        /// after that are the row highlights applied to the report's text objects.
        /// </summary>
        private void crystalReportViewer1_Load(object sender, EventArgs e)
        {
            // Binding dt here gives the report its detail data. The same rows are also read again
            // below to build the U, S, P and ST parameters.
            rptCalculator rptCalObj = new rptCalculator();
            rptCalObj.SetDataSource(dt);
            crystalReportViewer1.ReportSource = rptCalObj;

            // Each parameter takes the same four steps: a new ParameterField named after a report
            // parameter, a new discrete value holding the text, that value added to CurrentValues,
            // and the field added to paramFields. The Name string is how the viewer pairs a value
            // with a report parameter, so renaming one side without the other breaks the link.
            paramField = new ParameterField();
            paramField.Name = "clientName";
            paramDiscreteValue = new ParameterDiscreteValue();
            paramDiscreteValue.Value = clientName;
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            paramField = new ParameterField();
            paramField.Name = "ownnername";
            paramDiscreteValue = new ParameterDiscreteValue();
            paramDiscreteValue.Value = ownnername;
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            paramField = new ParameterField();
            paramField.Name = "location";
            paramDiscreteValue = new ParameterDiscreteValue();
            paramDiscreteValue.Value = location;
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            // From here on the numeric values go through getLastString, so "12." reaches the
            // report as "12.0". The three text fields above are passed as they are.
            paramField = new ParameterField();
            paramField.Name = "unitGeneration";
            paramDiscreteValue = new ParameterDiscreteValue();
            paramDiscreteValue.Value = getLastString(unitGeneration);
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            paramField = new ParameterField();
            paramField.Name = "planning";
            paramDiscreteValue = new ParameterDiscreteValue();
            paramDiscreteValue.Value = getLastString(planning);
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            paramField = new ParameterField();
            paramField.Name = "totunitGeneration";
            paramDiscreteValue = new ParameterDiscreteValue();
            paramDiscreteValue.Value = getLastString(totunitGeneration);
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            paramField = new ParameterField();
            paramField.Name = "dayofGeneration";
            paramDiscreteValue = new ParameterDiscreteValue();
            paramDiscreteValue.Value = getLastString(dayofGeneration);
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            paramField = new ParameterField();
            paramField.Name = "electricityRate";
            paramDiscreteValue = new ParameterDiscreteValue();
            paramDiscreteValue.Value = getLastString(electricityRate);
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            paramField = new ParameterField();
            paramField.Name = "monthlySaving";
            paramDiscreteValue = new ParameterDiscreteValue();
            paramDiscreteValue.Value = getLastString(monthlySaving);
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            paramField = new ParameterField();
            paramField.Name = "costofProject";
            paramDiscreteValue = new ParameterDiscreteValue();
            paramDiscreteValue.Value = getLastString(costofProject);
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            paramField = new ParameterField();
            paramField.Name = "gstPer";
            paramDiscreteValue = new ParameterDiscreteValue();
            paramDiscreteValue.Value = getLastString(gstPer);
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            paramField = new ParameterField();
            paramField.Name = "gstAmt";
            paramDiscreteValue = new ParameterDiscreteValue();
            paramDiscreteValue.Value = getLastString(gstAmt);
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            paramField = new ParameterField();
            paramField.Name = "netCost";
            paramDiscreteValue = new ParameterDiscreteValue();
            paramDiscreteValue.Value = getLastString(netCost);
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            paramField = new ParameterField();
            paramField.Name = "prePayPer";
            paramDiscreteValue = new ParameterDiscreteValue();
            paramDiscreteValue.Value = getLastString(prePayPer);
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            paramField = new ParameterField();
            paramField.Name = "prePayAmt";
            paramDiscreteValue = new ParameterDiscreteValue();
            paramDiscreteValue.Value = getLastString(prePayAmt);
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            paramField = new ParameterField();
            paramField.Name = "loan";
            paramDiscreteValue = new ParameterDiscreteValue();
            paramDiscreteValue.Value = getLastString(loan);
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            paramField = new ParameterField();
            paramField.Name = "rateofInterest";
            paramDiscreteValue = new ParameterDiscreteValue();
            paramDiscreteValue.Value = getLastString(rateofInterest);
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            paramField = new ParameterField();
            paramField.Name = "periodInMonth";
            paramDiscreteValue = new ParameterDiscreteValue();
            paramDiscreteValue.Value = getLastString(periodInMonth);
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            paramField = new ParameterField();
            paramField.Name = "isMonthlySaving";
            paramDiscreteValue = new ParameterDiscreteValue();
            // The integer flag becomes text, so the report receives "YES" or "NO" rather than a
            // number.
            paramDiscreteValue.Value = isMonthlySaving == 1 ? "YES" : "NO";
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            paramField = new ParameterField();
            paramField.Name = "emi";
            paramDiscreteValue = new ParameterDiscreteValue();
            // A zero-period or zero-rate loan can produce the strings "NaN" or "Infinity" from
            // double.ToString(); both print blank. The comparison is case-insensitive through
            // ToUpper, and emi must not be null or ToUpper throws.
            paramDiscreteValue.Value = emi.ToUpper() == "NAN" || emi.ToUpper() == "INFINITY" ? "" :getLastString(emi);
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            paramField = new ParameterField();
            // Built from the same emi field as the parameter above; the two differ only in what
            // NaN or Infinity turns into.
            paramField.Name = "emiForWord";
            paramDiscreteValue = new ParameterDiscreteValue();
            // The word form of the instalment gets "0" for both NaN and Infinity, so the report
            // always receives a number.
            paramDiscreteValue.Value = emi.ToUpper() == "NAN" || emi.ToUpper() == "INFINITY" ? "0" : getLastString(emi);
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            paramField = new ParameterField();
            paramField.Name = "totSaving";
            paramDiscreteValue = new ParameterDiscreteValue();
            paramDiscreteValue.Value = getLastString(totSaving);
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            // Adds four parameters for each of rows 0 to 24 of dt, named with a one-based suffix.
            // Row 0 feeds U1, S1, P1 and ST1, and row 24 feeds U25, S25, P25 and ST25, giving 100
            // parameters. The bound is fixed at 25, so rows past the 25th are not passed as
            // parameters.
            for (int i = 1; i <= 25; i++)
            {
                paramField = new ParameterField();
                paramField.Name = "U" + i.ToString();
                paramDiscreteValue = new ParameterDiscreteValue();
                // ToString passes each cell's stored value as text; a DBNull cell becomes "".
                paramDiscreteValue.Value = dt.Rows[i - 1]["UNITGENERATION"].ToString();
                paramField.CurrentValues.Add(paramDiscreteValue);
                paramFields.Add(paramField);

                paramField = new ParameterField();
                paramField.Name = "S" + i.ToString();
                paramDiscreteValue = new ParameterDiscreteValue();
                paramDiscreteValue.Value = dt.Rows[i - 1]["SAVING"].ToString();
                paramField.CurrentValues.Add(paramDiscreteValue);
                paramFields.Add(paramField);

                paramField = new ParameterField();
                paramField.Name = "P" + i.ToString();
                paramDiscreteValue = new ParameterDiscreteValue();
                paramDiscreteValue.Value = dt.Rows[i - 1]["PROJECTVALUE"].ToString();
                paramField.CurrentValues.Add(paramDiscreteValue);
                paramFields.Add(paramField);

                paramField = new ParameterField();
                paramField.Name = "ST" + i.ToString();
                paramDiscreteValue = new ParameterDiscreteValue();
                // STATUS goes to the report as text here and is parsed as an int again in the
                // highlight loop below.
                paramDiscreteValue.Value = dt.Rows[i - 1]["STATUS"].ToString();
                paramField.CurrentValues.Add(paramDiscreteValue);
                paramFields.Add(paramField);
            }
            // Assigned only after every parameter has been added, so the viewer receives the full
            // set at once. Refresh then redraws the report with these values.
            crystalReportViewer1.ParameterFieldInfo = paramFields;
            // Refresh crystal report viewer
            crystalReportViewer1.Refresh();

            // Each tN is the Section4 text object that belongs to row N. The Text numbers follow
            // the report layout and are not in sequence: t1 is Text107 while t2 is Text102. An
            // object renamed or removed in the report must be changed here as well.
            TextObject t1 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text107"];//t1
            TextObject t2 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text102"];//t2
            TextObject t3 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text112"];//t3
            TextObject t4 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text117"];//t4
            TextObject t5 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text122"];//t5
            TextObject t6 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text203"];//t6
            TextObject t7 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text198"];//t7
            TextObject t8 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text207"];//t8
            TextObject t9 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text212"];//t9
            TextObject t10 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text217"];//t10
            TextObject t11 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text228"];//t11
            TextObject t12 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text223"];//t12
            TextObject t13 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text232"];//t13
            TextObject t14 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text237"];//t14
            TextObject t15 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text242"];//t15
            TextObject t16 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text253"];//t16
            TextObject t17 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text248"];//t17
            TextObject t18 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text257"];//t18
            TextObject t19 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text262"];//t19
            TextObject t20 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text267"];//t20
            TextObject t21 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text278"];//t21
            TextObject t22 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text273"];//t22
            TextObject t23 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text282"];//t23
            TextObject t24 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text287"];//t24
            TextObject t25 = (TextObject)rptCalObj.ReportDefinition.Sections["Section4"].ReportObjects["Text292"];//t25

            // Walks the same 25 rows as the parameter loop, so row i - 1 pairs with text object
            // ti.
            for (int i = 1; i <= 25; i++)
            {
                // Converts the text form of the cell, so "1" gives 1. An empty string, as from a
                // DBNull cell, or any non-numeric text throws FormatException. That stops the
                // handler after the parameters have already been applied.
                int status = Convert.ToInt32(dt.Rows[i - 1]["STATUS"].ToString());
                // Only status 1 turns a row's text red; 0 or any other value leaves that object's
                // designed color. Example: STATUS "1" in the fourth row (i = 4) colors t4, which
                // is Text117.
                if (status == 1)
                {
                    if (i == 1)
                        t1.Color = Color.Red;
                    else if (i == 2)
                        t2.Color = Color.Red;
                    else if (i == 3)
                        t3.Color = Color.Red;
                    else if (i == 4)
                        t4.Color = Color.Red;
                    else if (i == 5)
                        t5.Color = Color.Red;
                    else if (i == 6)
                        t6.Color = Color.Red;
                    else if (i == 7)
                        t7.Color = Color.Red;
                    else if (i == 8)
                        t8.Color = Color.Red;
                    else if (i == 9)
                        t9.Color = Color.Red;
                    else if (i == 10)
                        t10.Color = Color.Red;
                    else if (i == 11)
                        t11.Color = Color.Red;
                    else if (i == 12)
                        t12.Color = Color.Red;
                    else if (i == 13)
                        t13.Color = Color.Red;
                    else if (i == 14)
                        t14.Color = Color.Red;
                    else if (i == 15)
                        t15.Color = Color.Red;
                    else if (i == 16)
                        t16.Color = Color.Red;
                    else if (i == 17)
                        t17.Color = Color.Red;
                    else if (i == 18)
                        t18.Color = Color.Red;
                    else if (i == 19)
                        t19.Color = Color.Red;
                    else if (i == 20)
                        t20.Color = Color.Red;
                    else if (i == 21)
                        t21.Color = Color.Red;
                    else if (i == 22)
                        t22.Color = Color.Red;
                    else if (i == 23)
                        t23.Color = Color.Red;
                    else if (i == 24)
                        t24.Color = Color.Red;
                    else if (i == 25)
                        t25.Color = Color.Red;
                }
            }
        }

    }
}
