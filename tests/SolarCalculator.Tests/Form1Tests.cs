/*
 * Drives Form1 through its controls as a user would: each test opens a shown form, types into
 * named boxes one key at a time through the protected key handlers reached by reflection, and
 * compares box texts with worked figures. Most expected amounts follow from the shared inputs by
 * plain arithmetic and use Indian digit grouping. The print test clicks btnPrint and then reads
 * the FrmPrint viewer's parameters and the colours of the report's yearly text objects.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using SolarCalculator;
using Xunit;

public class Form1Tests
{
    /// <summary>
    /// Name and text pairs, typed in order. For example, txtMopQty 10 × txtMop 1500 gives
    /// 15,000.00; 540 W × 10 × 25 gives 1,35,000.00; total watts 540×10 + 330×4 = 6,720; additional
    /// cost 3000+1500+1000+500 = 6,000; installation 6,720×2 = 13,440 and GST 13,440×18% =
    /// 2,419.20.
    /// </summary>
    static readonly string[] OnGridExample = { "txtMopQty", "10", "txtMop", "1500", "txtOngridWatt", "540", "txtOngridQty", "10",
        "txtOngridRate", "25", "txtOngridWattNDCR", "330", "txtOngridQtyNDCR", "4", "txtOngridRateNDCR", "20", "txtNetMeter", "3000",
        "txtUppcl", "1500", "txtUpneda", "1000", "txtExportDevice", "500", "txtOngridInstallationRate", "2", "txtOngridGstRate", "18" };

    /// <summary>
    /// The form is shown so its controls are created and can take focus, which the Enter-order
    /// checks depend on.
    /// </summary>
    static Form1 Open()
    {
        Form1 form = new Form1();
        form.Show();
        return form;
    }

    /// <summary>
    /// The recursive search reaches boxes inside tab pages; Single fails the test if a name is
    /// missing or used twice.
    /// </summary>
    static Control Find(Form form, string name)
    {
        return form.Controls.Find(name, true).Single();
    }

    static void Raise(Control control, string method, object args)
    {
        // OnKeyPress, OnKeyUp and OnKeyDown are protected on Control, so they are invoked by
        // reflection; this raises the matching events that the form handles.
        typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new[] { args });
    }

    // Types each text into its box key by key, as the keyboard does: a key the box refuses adds nothing.
    static void Type(Form form, params string[] namesAndTexts)
    {
        for (int i = 0; i < namesAndTexts.Length; i += 2)
        {
            Control box = Find(form, namesAndTexts[i]);
            foreach (char key in namesAndTexts[i + 1])
            {
                KeyPressEventArgs press = new KeyPressEventArgs(key);
                Raise(box, "OnKeyPress", press);
                // A handler that sets Handled refuses the key, so it never reaches the text.
                box.Text += press.Handled ? "" : key.ToString();
                // Key up follows every key, so handlers listening on it see each new text.
                Raise(box, "OnKeyUp", new KeyEventArgs(Keys.None));
            }
        }
    }

    static void AssertTexts(Form form, params string[] namesAndTexts)
    {
        for (int i = 0; i < namesAndTexts.Length; i += 2)
        {
            // Joining the name into both sides makes a failure message say which box differs.
            Assert.Equal(namesAndTexts[i] + "=" + namesAndTexts[i + 1], namesAndTexts[i] + "=" + Find(form, namesAndTexts[i]).Text);
        }
    }

    [Fact]
    public void OnGridWorkedExample()
    {
        using (Form1 form = Open())
        {
            Type(form, OnGridExample);
            AssertTexts(form, "txtMopAmount", "15,000.00", "txtOngridAmt", "1,35,000.00", "txtOngridAmtNDCR", "26,400.00",
                "txtOngridTotalWattTOTAL", "6,720.00", "txtAdditionalCost", "6,000.00", "txtOngridInstallationAmt", "13,440.00",
                "txtOngridGstAmt", "2,419.20", "txtOngridBasic", "1,73,714.29", "txtOngridBasic18", "1,87,154.29",
                "txt70PerBasicOnGrid", "1,31,008.00", "txt30PerBasicOnGrid", "56,146.29", "txtOnGridTaxValue", "6,550.40",
                "txtOnGridTaxValue18", "10,106.33", "txtTotGstValueOnGrid", "16,656.73", "txtOngridinstallationNetAmt", "2,03,811.02",
                "txtOnGridSubTotal2", "1,37,558.40", "txtOnGridSubTotal4", "66,252.62",
                "OngridInWords", "Two Lakh Three Thousand Eight Hundred Eleven Rupees and Two Paise Only");
        }
    }

    [Fact]
    public void ResetClearsTheOnGridTabButTheRates()
    {
        using (Form1 form = Open())
        {
            Type(form, OnGridExample);
            ((Button)Find(form, "button5")).PerformClick();
            // Reset empties inputs and results and sets the words label to "-", but the
            // installation and GST rates keep 2 and 18.
            AssertTexts(form, "txtMopQty", "", "txtOngridRateNDCR", "", "txtExportDevice", "", "txtMopAmount", "",
                "txtOngridTotalWattTOTAL", "", "txtOnGridSubTotal4", "", "txtOngridinstallationNetAmt", "", "OngridInWords", "-",
                "txtOngridInstallationRate", "2", "txtOngridGstRate", "18");
        }
    }

    [Fact]
    public void EntryRules()
    {
        using (Form1 form = Open())
        {
            // Keys 3,a,0,.,0,.,5: the letter and the second point are refused, leaving "30.05",
            // which alone makes up the additional cost.
            Type(form, "txtNetMeter", "3a0.0.5");
            AssertTexts(form, "txtNetMeter", "30.05", "txtAdditionalCost", "30.05");
            Type(form, "txtMopQty", "2", "txtMop", ".a5", "txtPlanning", ".a5");
            // A leading point is accepted, so 2 × .5 gives 1.00.
            AssertTexts(form, "txtMop", ".5", "txtMopAmount", "1.00", "txtPlanning", ".5");

            // Enter moves focus along this order; after the GST rate it returns to txtNetMeter.
            string[] order = { "txtOnGridType", "txtMopQty", "txtMop", "txtOngridWatt", "txtOngridQty", "txtOngridRate",
                "txtOngridWattNDCR", "txtOngridQtyNDCR", "txtOngridRateNDCR", "txtNetMeter", "txtUppcl", "txtUpneda",
                "txtExportDevice", "txtOngridInstallationRate", "txtOngridGstRate", "txtNetMeter" };
            for (int i = 0; i + 1 < order.Length; i++)
            {
                Raise(Find(form, order[i]), "OnKeyDown", new KeyEventArgs(Keys.Return));
                Assert.True(Find(form, order[i + 1]).Focused, order[i] + " -> " + order[i + 1]);
            }
        }
    }

    [Theory]
    [InlineData("10000000", "1,00,00,000.00", "1,03,71,428.56",
        "One Crore Three Lakh Seventy One Thousand Four Hundred Twenty Eight Rupees and Fifty Six Paise Only")]
    [InlineData("0", "0.00", "0.00", "Zero Rupees Only")]
    public void AmountsInIndianGroupingAndWords(string mounting, string mountingAmount, string finalAmount, string words)
    {
        using (Form1 form = Open())
        {
            Type(form, "txtMopQty", "1", "txtMop", mounting);
            AssertTexts(form, "txtMopAmount", mountingAmount, "txtOngridinstallationNetAmt", finalAmount, "OngridInWords", words);
        }
    }

    static Form1 SavingExample(string rate, string months)
    {
        Form1 form = Open();
        ((TabControl)Find(form, "tabControl1")).SelectedIndex = 1;
        Type(form, "txtClientName", "Ram Kumar", "txtOwnerName", "Shyam Solar", "txtLocation", "Lucknow", "txtPlanning", "5",
            "txtUnitGeneration", "4", "txtDayofGeneration", "30", "txtElectricityRate", "7", "txtCostofProject", "300000",
            "txtGstExtra", "1000", "txtEmiGstPer", "13.8", "txtPrePayPer", "20", "txtRateofInterest", rate, "txtPeriodInMonth", months);
        return form;
    }

    [Theory]
    [InlineData("10", "60", "5819.99")]
    [InlineData("", "60", "NaN")]
    [InlineData("10", "0", "Infinity")]
    public void SavingAndEmi(string rate, string months, string emi)
    {
        using (Form1 form = SavingExample(rate, months))
        {
            // 4 units × 30 days × 5 = 600; × 7 = 4,200 a month; 13.8% of 300,000 = 41,400; net
            // cost 300,000+41,400+1,000 = 3,42,400; 20% prepay 68,480 leaves a loan of 2,73,920;
            // total saving 4,200 × 12 × 25. The EMI appears unformatted, including NaN and
            // Infinity.
            AssertTexts(form, "txtTotUnitGeneration", "600.00", "txtMonthlySaving", "4,200.00", "txtEmiGstAmt", "41,400.00",
                "txtNetCost", "3,42,400.00", "txtPrePayAmt", "68,480.00", "txtLoan", "2,73,920.00", "txtEmi", emi,
                "txtTotSaving", "12,60,000.00");
        }
    }

    [Theory]
    [InlineData("10", "60", null, "5819.99", "5819.99")]
    [InlineData("", "60", null, "", "0")]
    [InlineData("10", "0", null, "", "0")]
    [InlineData("10", "60", "6000.", "6000.0", "6000.0")]
    public void PrintShowsTheQuote(string rate, string months, string fixedEmi, string emi, string emiForWord)
    {
        using (Form1 form = SavingExample(rate, months))
        {
            ((CheckBox)Find(form, "chkMonthlySaving")).Checked = true;
            // With chkFixedEMI checked the typed EMI is used instead of the computed one; "6000."
            // is expected back as "6000.0".
            if (fixedEmi != null)
            {
                ((CheckBox)Find(form, "chkFixedEMI")).Checked = true;
                Find(form, "txtEmi").Text = fixedEmi;
            }
            ((Button)Find(form, "btnPrint")).PerformClick();
            // Exactly one FrmPrint must be open, which is why it is closed afterwards.
            FrmPrint print = Application.OpenForms.OfType<FrmPrint>().Single();
            try
            {
                CrystalReportViewer viewer = (CrystalReportViewer)Find(print, "crystalReportViewer1");
                var values = viewer.ParameterFieldInfo.ToDictionary(field => field.Name, field => field.CurrentValues.Single().Value);
                // U1 = 600 × 12; S1 = 7,200 × 7; P1 = 50,400 − 3,42,400. The running balance turns
                // positive in year 7, where 7 × 50,400 − 3,42,400 = 10,400, and reaches 9,17,600
                // by year 25.
                Assert.Equal(new object[] { "Ram Kumar", "Shyam Solar", "Lucknow", "13.8", "41,400.00", "YES", emi, emiForWord,
                    "12,60,000.00", "7,200.00", "50,400.00", "-2,92,000.00", "1", "10,400.00", "0", "9,17,600.00" },
                    new[] { "clientName", "ownnername", "location", "gstPer", "gstAmt", "isMonthlySaving", "emi", "emiForWord",
                    "totSaving", "U1", "S1", "P1", "ST6", "P7", "ST7", "P25" }.Select(name => values[name]));
                var years = ((ReportDocument)viewer.ReportSource).ReportDefinition.Sections["Section4"].ReportObjects.Values;
                // The first six yearly text objects are expected in red, matching the years whose
                // balance is still negative.
                Assert.Equal(Enumerable.Range(1, 25).Select(year => year <= 6), years.Select(text => text.Color == Color.Red));
            }
            finally
            {
                // Closing in finally keeps a failed assertion from leaving the print form open.
                print.Close();
            }
        }
    }
}
