/*
 * Works out solar quotations in a Windows Forms window from numbers typed into text boxes. Each
 * key released in an on-grid box reruns CalculateOngrid(), which reads every on-grid input,
 * derives the amounts, the 5% and 18% GST split and the grand total, and writes them back as
 * Indian-grouped text and words. Keys on the Saving & EMI tab and the fixed-EMI check box rerun
 * Calculation(), which fills the saving, loan and instalment boxes and rebuilds the shared dt
 * table. KeyPress handlers hold numeric boxes to digits and one point, and KeyDown handlers move
 * focus on Enter in a set order. btnPrint_Click recalculates, then hands the box texts and dt to
 * FrmPrint.
 */
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO.Ports;
using System.Security.Principal;
using System.Windows.Forms;

namespace SolarCalculator
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The yearly table of the last Calculation(), kept for the printed quote.
        /// </summary>
        DataTable dt = null;

        public Form1()
        {
            // InitializeComponent has to run first, since it creates the text boxes that each
            // handler below reads and writes.
            InitializeComponent();
        }

        private void txtOngridGstRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control keys such as Backspace pass, as do digits and '.'; any other key is
            // swallowed by setting Handled, so the box never receives it.
            if (!(char.IsControl(e.KeyChar)) && !(char.IsDigit(e.KeyChar)) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if ((e.KeyChar == '.') && ((sender as TextBox).Text.IndexOf('.') > -1))
            {
                // The test looks at the whole text before this key lands, so a second '.' is
                // refused wherever the caret sits.
                e.Handled = true;
            }
        }

        private void txtNetMeter_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same digit-and-single-point filter as txtOngridGstRate_KeyPress, here for the net
            // meter charge.
            if (!(char.IsControl(e.KeyChar)) && !(char.IsDigit(e.KeyChar)) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if ((e.KeyChar == '.') && ((sender as TextBox).Text.IndexOf('.') > -1))
            {
                e.Handled = true;
            }
        }

        private void txtUppcl_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter again, for txtUppcl.
            if (!(char.IsControl(e.KeyChar)) && !(char.IsDigit(e.KeyChar)) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if ((e.KeyChar == '.') && ((sender as TextBox).Text.IndexOf('.') > -1))
            {
                e.Handled = true;
            }
        }

        private void txtUpneda_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Same filter again, for txtUpneda.
            if (!(char.IsControl(e.KeyChar)) && !(char.IsDigit(e.KeyChar)) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if ((e.KeyChar == '.') && ((sender as TextBox).Text.IndexOf('.') > -1))
            {
                e.Handled = true;
            }
        }

        private void txtExportDevice_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter again, for the export device charge.
            if (!(char.IsControl(e.KeyChar)) && !(char.IsDigit(e.KeyChar)) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if ((e.KeyChar == '.') && ((sender as TextBox).Text.IndexOf('.') > -1))
            {
                e.Handled = true;
            }
        }




        private void button5_Click(object sender, EventArgs e)
        {
            // Clears the on-grid tab through RefreshControl5; no recalculation follows, so the
            // boxes stay blank until the next key is released in an input box.
            this.RefreshControl5();
        }

        private void RefreshControl5()
        {

            // Inputs first, then the amounts CalculateOngrid derives, then the tax-split boxes and
            // the NDCR row; each box gets an empty string.
            txtOnGridType.Text = "";
            txtMopQty.Text = "";
            txtMop.Text = "";
            txtOngridWatt.Text = "";
            txtOngridQty.Text = "";
            txtOngridRate.Text = "";
            txtNetMeter.Text = "";
            txtUppcl.Text = "";
            txtUpneda.Text = "";
            txtExportDevice.Text = "";

            txtMopAmount.Text = "";
            txtOngridAmt.Text = "";
            txtOngridTotalWatt.Text = "";
            txtOngridPreNetAmt.Text = "";
            txtOngridInstallationAmt.Text = "";
            txtOngridGstAmt.Text = "";
            txtOngridinstallationNetAmt.Text = "";
            txtAdditionalCost.Text = "";
            txtOngridNetAmt.Text = "";
            // The words label takes "-" rather than blank, so it shows that no total is present.
            OngridInWords.Text = "-";

            txtOngridBasic.Text = "";
            txtOnGridTaxValue.Text = "";
            txtOngridSubTotal1.Text = "";
            txtTotGstValueOnGrid.Text = "";
            txtOngridBasic18.Text = "";
            txtOnGridTaxValue18.Text = "";
            txt70PerBasicOnGrid.Text = "";
            txt30PerBasicOnGrid.Text = "";
            txtTotalOnGridbasic.Text = "";
            // Chained assignment: both subtotal boxes become "".
            txtOnGridSubTotal2.Text = txtOnGridSubTotal4.Text = "";

            txtOngridWattNDCR.Text ="" ;
            txtOngridQtyNDCR.Text ="" ;
            txtOngridTotalWattNDCR.Text = "";
            txtOngridRateNDCR.Text ="" ;
            txtOngridAmtNDCR.Text = "";
            txtOngridTotalWattTOTAL.Text = "";
        }


        private void txtOnGridType_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus along the entry order: txtOnGridType, txtMopQty, txtMop,
            // txtOngridWatt, txtOngridQty, txtOngridRate, then the NDCR row.
            if (e.KeyCode == Keys.Return)
            {
                txtMopQty.Focus();
            }
        }

        private void txtMopQty_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtMop.Focus();
            }
        }

        private void txtMop_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtOngridWatt.Focus();
            }
        }

        private void txtOngridWatt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtOngridQty.Focus();
            }
        }

        private void txtOngridQty_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtOngridRate.Focus();
            }
        }

        private void txtOngridRate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // After the rate, Enter goes to the NDCR watt box; txtOngridRateNDCR_KeyDown later
                // leads on to txtNetMeter.
                txtOngridWattNDCR.Focus();
            }

        }
        private void txtOngridInstallationRate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtOngridGstRate.Focus();
            }
        }

        private void txtOngridGstRate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // From the GST rate Enter returns to txtNetMeter, so the four charge boxes and the
                // two rates form a loop.
                txtNetMeter.Focus();
            }
        }
        private void txtNetMeter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtUppcl.Focus();
            }
        }
        private void txtUppcl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtUpneda.Focus();
            }
        }
        private void txtUpneda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtExportDevice.Focus();
            }
        }
        private void txtExportDevice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode== Keys.Return)
                { 
                // From the export device Enter goes on to the installation rate, then the GST
                // rate.
                txtOngridInstallationRate.Focus();
            }
        }

        /// <summary>
        /// Recomputes the whole on-grid quote on each call: it parses every input, keeps no state
        /// between calls and overwrites each result box. The material subtotal is divided by 1.05
        /// to a basic, the installation cost is added, and that sum is split 70/30 with 5% tax on
        /// the first part and 18% on the second.
        /// </summary>
        private void CalculateOngrid()
        {
            // A box that holds only a '.', as when ".5" is begun, counts as empty.
            double mop = string.IsNullOrEmpty(txtMop.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtMop.Text.Trim());
            // Each input follows the same pattern: an empty or point-only box reads as 0, so a
            // half-typed value does not stop the update.
            double mopqty = string.IsNullOrEmpty(txtMopQty.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtMopQty.Text.Trim());

            double ongridWatt = string.IsNullOrEmpty(txtOngridWatt.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtOngridWatt.Text.Trim());
            double ongridqty = string.IsNullOrEmpty(txtOngridQty.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtOngridQty.Text.Trim());
            double ongridrate = string.IsNullOrEmpty(txtOngridRate.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtOngridRate.Text.Trim());

            double ongridInstallRate = string.IsNullOrEmpty(txtOngridInstallationRate.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtOngridInstallationRate.Text.Trim());
            double ongridGstrate = string.IsNullOrEmpty(txtOngridGstRate.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtOngridGstRate.Text.Trim());

            double NetMeter = string.IsNullOrEmpty(txtNetMeter.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtNetMeter.Text.Trim());
            double Uppcl = string.IsNullOrEmpty(txtUppcl.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtUppcl.Text.Trim());
            double Upneda = string.IsNullOrEmpty(txtUpneda.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtUpneda.Text.Trim());
            double ExportDevice = string.IsNullOrEmpty(txtExportDevice.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtExportDevice.Text.Trim());

            double ongridWattNDCR = string.IsNullOrEmpty(txtOngridWattNDCR.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtOngridWattNDCR.Text.Trim());
            double ongridqtyNDCR = string.IsNullOrEmpty(txtOngridQtyNDCR.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtOngridQtyNDCR.Text.Trim());
            double ongridrateNDCR = string.IsNullOrEmpty(txtOngridRateNDCR.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtOngridRateNDCR.Text.Trim());

            // MOP amount is price times quantity; the first panel row is watt × quantity × rate,
            // e.g. 540 × 10 × 30 = 162,000.
            double mopamt = mop * mopqty;
            double ongridamt = ongridWatt * ongridqty * ongridrate;

            // Total watts of the first row, later used to price installation.
            double ongridtotwatt = ongridWatt * ongridqty;

            // The NDCR row is worked the same way and its boxes are filled at once.
            double ongridAmtNDCR = ongridWattNDCR * ongridqtyNDCR * ongridrateNDCR;
            double ongridTotalWattNDCR = ongridWattNDCR * ongridqtyNDCR;
            txtOngridAmtNDCR.Text = AmtInIndianFormat(ongridAmtNDCR.ToString());
            txtOngridTotalWattNDCR.Text = AmtInIndianFormat(ongridTotalWattNDCR.ToString());

            // Combined watts of both rows, the same base the installation charge uses.
            double onGridTotalWattTOTAL = ongridtotwatt + ongridTotalWattNDCR;
            txtOngridTotalWattTOTAL.Text = AmtInIndianFormat(onGridTotalWattTOTAL.ToString());


            // Sums the same terms as OnGridSubTotal1 below, so the two boxes show one value.
            double ongridPreNet = mopamt + ongridamt + NetMeter + Uppcl + Upneda + ExportDevice + ongridAmtNDCR ;

            // Installation is priced per watt over both rows, e.g. rate 5 on 3,000 W gives 15,000.
            double ongridinstallamt = ongridInstallRate * (ongridtotwatt + ongridTotalWattNDCR);
            // This percentage applies to the installation amount only; the result is shown in
            // txtOngridGstAmt, while the tax figures below come from the 70/30 split instead.
            double ongridGstAmt = ongridinstallamt * ongridGstrate / 100;
            // The four charges are entered as amounts, not rates, and are added as they stand.
            double AdditionalCost = NetMeter + Uppcl + Upneda + ExportDevice;

            txtMopAmount.Text = AmtInIndianFormat(mopamt.ToString());
            txtOngridAmt.Text = AmtInIndianFormat(ongridamt.ToString());
            txtOngridTotalWatt.Text = AmtInIndianFormat(ongridtotwatt.ToString());
            txtOngridPreNetAmt.Text = AmtInIndianFormat(ongridPreNet.ToString());
            txtOngridInstallationAmt.Text = AmtInIndianFormat(ongridinstallamt.ToString());
            txtOngridGstAmt.Text = AmtInIndianFormat(ongridGstAmt.ToString());
            txtAdditionalCost.Text = AmtInIndianFormat(AdditionalCost.ToString());

            // Overalal Sub Total for tax Sum
            double OnGridSubTotal1 = mopamt + ongridamt + AdditionalCost + ongridAmtNDCR;
            txtOngridSubTotal1.Text = AmtInIndianFormat(OnGridSubTotal1.ToString());

            // Divides out 5%: 105,000 / 1.05 = 100,000. It rounds to two decimals with halves away
            // from zero, as every rounded step below does.
            double onGridOverAllBasic = Math.Round(OnGridSubTotal1 / 1.05, 2, MidpointRounding.AwayFromZero);
            txtOngridBasic.Text = AmtInIndianFormat(onGridOverAllBasic.ToString());

            // Installation Cost Basic + INST cost is Tax18%
            double onGridFinalTax18 = Math.Round(onGridOverAllBasic + ongridinstallamt, 2, MidpointRounding.AwayFromZero);
            txtOngridBasic18.Text = AmtInIndianFormat(onGridFinalTax18.ToString());

            // The basic-plus-installation sum is split 70/30, e.g. 115,000 gives 80,500 and
            // 34,500; each part is rounded on its own, so for odd paise the two can sum to one
            // paisa more than the whole, as 0.05 gives 0.04 and 0.02.
            double onGridBasic70 = Math.Round((onGridFinalTax18 * 70 / 100), 2, MidpointRounding.AwayFromZero);
            txt70PerBasicOnGrid.Text = AmtInIndianFormat(onGridBasic70.ToString());

            double onGridKiflayatAndNdcr30 = Math.Round((onGridFinalTax18 * 30 / 100), 2, MidpointRounding.AwayFromZero);
            txt30PerBasicOnGrid.Text = AmtInIndianFormat(onGridKiflayatAndNdcr30.ToString());


            // 5% on the 70% part: 80,500 gives 4,025.
            double OnGridTax5 = Math.Round((onGridBasic70 * 5 / 100), 2, MidpointRounding.AwayFromZero);
            txtOnGridTaxValue.Text = AmtInIndianFormat(OnGridTax5.ToString());

            // 18% on the 30% part: 34,500 gives 6,210.
            double NDCROnGridTax18 = Math.Round((onGridKiflayatAndNdcr30 * 18 / 100), 2, MidpointRounding.AwayFromZero);
            txtOnGridTaxValue18.Text = AmtInIndianFormat(NDCROnGridTax18.ToString());

            // Total basic repeats the basic-plus-installation figure already shown in
            // txtOngridBasic18.
            txtTotalOnGridbasic.Text = AmtInIndianFormat(onGridFinalTax18.ToString());

            // Total GST: 4,025 + 6,210 = 10,235.
            double totGstValueOnGrid = OnGridTax5 + NDCROnGridTax18;

            totGstValueOnGrid = Math.Round(totGstValueOnGrid, 2, MidpointRounding.AwayFromZero);
            txtTotGstValueOnGrid.Text = AmtInIndianFormat(totGstValueOnGrid.ToString());

            // +Tax 5% + Tax 18% (30% kiflayet)

            double OnGridFinalBillingAmt = onGridFinalTax18 + totGstValueOnGrid;
            // Grand total: 115,000 + 10,235 = 125,235.
            OnGridFinalBillingAmt = Math.Round(OnGridFinalBillingAmt, 2, MidpointRounding.AwayFromZero);
            txtOngridinstallationNetAmt.Text = AmtInIndianFormat(OnGridFinalBillingAmt.ToString());

            // Passed as decimal so AmountInWords can split rupees and paise.
            OngridInWords.Text = AmountInWords(Convert.ToDecimal(OnGridFinalBillingAmt));



            // First part with its tax: 80,500 + 4,025 = 84,525.
            double subtotalTax = onGridBasic70 + OnGridTax5;
            subtotalTax = Math.Round(subtotalTax, 2, MidpointRounding.AwayFromZero);
            txtOnGridSubTotal2.Text = AmtInIndianFormat(subtotalTax.ToString());

            // Second part with its tax: 34,500 + 6,210 = 40,710; with 84,525 it adds back to the
            // grand total of 125,235.
            double subtotalTax4 = onGridKiflayatAndNdcr30 + NDCROnGridTax18;
            subtotalTax4 = Math.Round(subtotalTax4, 2, MidpointRounding.AwayFromZero);
            txtOnGridSubTotal4.Text = AmtInIndianFormat(subtotalTax4.ToString());
        }
        private void txtOnGridType_KeyUp(object sender, KeyEventArgs e)
        {
            // Each input box's KeyUp reruns the full calculation; KeyUp comes after the key has
            // changed the text, so results follow every keystroke, Backspace included.
            this.CalculateOngrid();
        }

        private void txtMopQty_KeyUp(object sender, KeyEventArgs e)
        {
            this.CalculateOngrid();
        }

        private void txtMop_KeyUp(object sender, KeyEventArgs e)
        {
            this.CalculateOngrid();
        }

        private void txtOngridWatt_KeyUp(object sender, KeyEventArgs e)
        {
            this.CalculateOngrid();
        }

        private void txtOngridQty_KeyUp(object sender, KeyEventArgs e)
        {
            this.CalculateOngrid();
        }

        private void txtOngridRate_KeyUp(object sender, KeyEventArgs e)
        {
            this.CalculateOngrid();
        }
        private void txtOngridInstallationRate_KeyUp(object sender, KeyEventArgs e)
        {
            this.CalculateOngrid();
        }
        private void txtOngridGstRate_KeyUp(object sender, KeyEventArgs e)
        {
            this.CalculateOngrid();
        }

        private void txtNetMeter_KeyUp(object sender, KeyEventArgs e)
        {
            this.CalculateOngrid();
        }
        private void txtUppcl_KeyUp(object sender, KeyEventArgs e)
        {
            this.CalculateOngrid();
        }
        private void txtUpneda_KeyUp(object sender, KeyEventArgs e)
        {
            this.CalculateOngrid();
        }
        private void txtExportDevice_KeyUp(object sender, KeyEventArgs e)
        {
            this.CalculateOngrid();
        }
        private void chkFixedEMI_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecked makes the EMI box read-only and lets Calculation fill it; checked lets the
            // user type an EMI that Calculation leaves untouched.
            txtEmi.ReadOnly = chkFixedEMI.Checked == false;
            // Recalculates at once, so unchecking puts the computed EMI back.
            this.Calculation();
        }

        /// <summary>
        /// The handlers from here through txtOngridinstallationNetAmt_TextChanged have empty
        /// bodies, so raising these events changes nothing.
        /// </summary>
        private void groupBox3_Enter(object sender, EventArgs e)
        {

        }

        private void label106_Click(object sender, EventArgs e)
        {

        }

        private void txtTaxValue_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtBasicValue_TextChanged(object sender, EventArgs e)
        {

        }

        private void label104_Click(object sender, EventArgs e)
        {

        }

        private void label105_Click(object sender, EventArgs e)
        {

        }

        private void txtSubTotal1_TextChanged(object sender, EventArgs e)
        {

        }

        private void tabPage6_Click(object sender, EventArgs e)
        {

        }

        private void tabPage4_Click(object sender, EventArgs e)
        {
                
        }

        private void txtOngridinstallationNetAmt_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtGstExtra_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves from the extra GST box to the GST percent box.
                txtEmiGstPer.Focus();
            }
        }
        private void txtGstExtra_KeyUp(object sender, KeyEventArgs e)
        {
            // Extra GST is added to the net cost in Calculation, so each key reruns it.
            this.Calculation();
        }

        private void txtGstExtra_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same digit-and-single-point filter as the on-grid boxes.
            if (!(char.IsControl(e.KeyChar)) && !(char.IsDigit(e.KeyChar)) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if ((e.KeyChar == '.') && ((sender as TextBox).Text.IndexOf('.') > -1))
            {
                e.Handled = true;
            }
        }

        private void txtEmiGstAmt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // From the GST amount box Enter moves to the rate of interest.
                txtRateofInterest.Focus();
            }
        }

        private void txtEmiGstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(char.IsControl(e.KeyChar)) && !(char.IsDigit(e.KeyChar)) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if ((e.KeyChar == '.') && ((sender as TextBox).Text.IndexOf('.') > -1))
            {
                e.Handled = true;
            }
        }

        private void txtEmiGstAmt_KeyUp(object sender, KeyEventArgs e)
        {
            // Calculation rewrites txtEmiGstAmt from the project cost and GST percent, so text
            // typed here is replaced when the key is released.
            this.Calculation();
        }

        private void txtOngridWattNDCR_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter for the NDCR watt box.
            if (!(char.IsControl(e.KeyChar)) && !(char.IsDigit(e.KeyChar)) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if ((e.KeyChar == '.') && ((sender as TextBox).Text.IndexOf('.') > -1))
            {
                e.Handled = true;
            }
        }

        private void txtOngridQtyNDCR_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter for the NDCR quantity box.
            if (!(char.IsControl(e.KeyChar)) && !(char.IsDigit(e.KeyChar)) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if ((e.KeyChar == '.') && ((sender as TextBox).Text.IndexOf('.') > -1))
            {
                e.Handled = true;
            }
        }

        private void txtOngridRateNDCR_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter for the NDCR rate box.
            if (!(char.IsControl(e.KeyChar)) && !(char.IsDigit(e.KeyChar)) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if ((e.KeyChar == '.') && ((sender as TextBox).Text.IndexOf('.') > -1))
            {
                e.Handled = true;
            }
        }

        private void txtOngridWattNDCR_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The NDCR row goes watt, quantity, rate, then on to txtNetMeter.
                txtOngridQtyNDCR.Focus();
            }
        }

        private void txtOngridQtyNDCR_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtOngridRateNDCR.Focus();
            }
        }

        private void txtOngridRateNDCR_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtNetMeter.Focus();
            }
        }

        private void txtOngridWattNDCR_KeyUp(object sender, KeyEventArgs e)
        {
            // NDCR boxes feed CalculateOngrid just as the first row does.
            this.CalculateOngrid();
        }

        private void txtOngridQtyNDCR_KeyUp(object sender, KeyEventArgs e)
        {
            this.CalculateOngrid();
        }

        private void txtOngridRateNDCR_KeyUp(object sender, KeyEventArgs e)
        {
            this.CalculateOngrid();
        }

        /// <summary>
        /// Formats a number with two decimals and Indian digit grouping: the last three digits,
        /// then groups of two. For example, "1234567.5" gives "12,34,567.50".
        /// </summary>
        private string AmtInIndianFormat(string amount)
        {
            // A new NumberFormatInfo starts culture-independent, so the separators are ',' and '.'
            // whatever the machine's culture. In NumberGroupSizes the last size repeats, so every
            // group above the first three digits has two.
            NumberFormatInfo indian = new NumberFormatInfo();
            indian.NumberGroupSizes = new int[] { 3, 2 };
            // The string is parsed back to a double first; callers pass double.ToString() results.
            return Convert.ToDouble(amount).ToString("N2", indian);
        }

        /// <summary>
        /// Writes an amount in Indian words. For example, 203811.02 gives "Two Lakh Three Thousand
        /// Eight Hundred Eleven Rupees and Two Paise Only".
        /// </summary>
        private string AmountInWords(decimal amount)
        {
            // Truncate drops the fraction, so 203811.02 gives 203811 rupees.
            long rupees = (long)Math.Truncate(amount);
            // 0.02 × 100 gives 2 paise; the int cast cuts any third decimal rather than rounding
            // it.
            int paise = (int)((amount - rupees) * 100);
            // NumberInWords yields an empty string for 0, so zero rupees are spelt out here.
            string words = (rupees == 0 ? "Zero" : this.NumberInWords(rupees)) + " Rupees";
            // Paise are added only when nonzero: 500.00 gives "Five Hundred Rupees Only".
            if (paise > 0)
            {
                words += " and " + this.NumberInWords(paise) + " Paise";
            }
            return words + " Only";
        }

        private string NumberInWords(long number)
        {
            // Index 0 is empty so a zero part adds no word; tens has blanks at 0 and 1 because
            // numbers below 20 come straight from ones.
            string[] ones = { "", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten", "Eleven",
                "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen" };
            string[] tens = { "", "", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety" };
            // Largest unit first: a crore is 1,00,00,000 and a lakh 1,00,000.
            long[] units = { 10000000, 100000, 1000, 100 };
            string[] unitNames = { "Crore", "Lakh", "Thousand", "Hundred" };
            // The first unit the number reaches splits it into a count and a remainder, each named
            // by recursion: 3,811 gives "Three" Thousand plus NumberInWords(811), "Eight Hundred
            // Eleven". Counts above 99 crore recurse too: 1,500,000,000 gives "One Hundred Fifty
            // Crore".
            for (int i = 0; i < units.Length; i++)
            {
                if (number >= units[i])
                {
                    // Trim removes the trailing space left when the remainder is zero, so 2,00,000
                    // gives "Two Lakh".
                    return (this.NumberInWords(number / units[i]) + " " + unitNames[i] + " " + this.NumberInWords(number % units[i])).Trim();
                }
            }
            // Below 20 the word comes straight from ones; otherwise tens plus ones, e.g. 45 gives
            // "Forty Five" and 40 gives "Forty" after Trim.
            return number < 20 ? ones[number] : (tens[number / 10] + " " + ones[number % 10]).Trim();
        }

        /// <summary>
        /// Works out the Saving & EMI tab: the monthly generation and saving, the cost with GST, the
        /// loan and its instalment, and the 25-year table of the printed quote.
        /// </summary>
        private void Calculation()
        {
            // A box that holds only a '.' counts as empty, as in CalculateOngrid().
            double planning = string.IsNullOrEmpty(txtPlanning.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtPlanning.Text.Trim());
            double unitGeneration = string.IsNullOrEmpty(txtUnitGeneration.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtUnitGeneration.Text.Trim());
            double dayofGeneration = string.IsNullOrEmpty(txtDayofGeneration.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtDayofGeneration.Text.Trim());
            double electricityRate = string.IsNullOrEmpty(txtElectricityRate.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtElectricityRate.Text.Trim());
            double costofProject = string.IsNullOrEmpty(txtCostofProject.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtCostofProject.Text.Trim());
            double gstExtra = string.IsNullOrEmpty(txtGstExtra.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtGstExtra.Text.Trim());
            double gstPer = string.IsNullOrEmpty(txtEmiGstPer.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtEmiGstPer.Text.Trim());
            double prePayPer = string.IsNullOrEmpty(txtPrePayPer.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtPrePayPer.Text.Trim());
            double rateofInterest = string.IsNullOrEmpty(txtRateofInterest.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtRateofInterest.Text.Trim());
            double periodInMonth = string.IsNullOrEmpty(txtPeriodInMonth.Text.Trim().Trim('.')) ? 0 : Convert.ToDouble(txtPeriodInMonth.Text.Trim());

            // Units a month, and what they save at the electricity rate.
            double totUnitGeneration = planning * unitGeneration * dayofGeneration;
            // The three inputs multiply, e.g. 3 × 4 × 30 = 360 units, and at a rate of 8 the month
            // saves 2,880.
            double monthlySaving = totUnitGeneration * electricityRate;
            txtTotUnitGeneration.Text = AmtInIndianFormat(totUnitGeneration.ToString());
            txtMonthlySaving.Text = AmtInIndianFormat(monthlySaving.ToString());

            // GST is a percentage of project cost, while extra GST is an amount added as is. Cost
            // 200,000 at 12% gives 24,000, net cost 224,000, a 20% prepayment of 44,800 and a loan
            // of 179,200.
            double gstAmt = costofProject * gstPer / 100;
            double netCost = costofProject + gstAmt + gstExtra;
            double prePayAmt = netCost * prePayPer / 100;
            double loan = netCost - prePayAmt;
            txtEmiGstAmt.Text = AmtInIndianFormat(gstAmt.ToString());
            txtNetCost.Text = AmtInIndianFormat(netCost.ToString());
            txtPrePayAmt.Text = AmtInIndianFormat(prePayAmt.ToString());
            txtLoan.Text = AmtInIndianFormat(loan.ToString());

            // The monthly rate is the yearly percentage over 12. A zero rate gives "NaN" and zero
            // months "Infinity"; FrmPrint prints both as blank. A fixed EMI is typed and kept.
            double r = rateofInterest / 12 / 100;
            // Annuity instalment loan × r × (1+r)^n / ((1+r)^n − 1): a loan of 100,000 at 12% over
            // 12 months has r = 0.01, (1.01)^12 ≈ 1.126825 and an EMI of about 8,884.88.
            double emi = loan * r * Math.Pow(1 + r, periodInMonth) / (Math.Pow(1 + r, periodInMonth) - 1);
            if (!chkFixedEMI.Checked)
            {
                // Math.Round with no mode rounds halves to even, and plain ToString gives no
                // Indian grouping here.
                txtEmi.Text = Math.Round(emi, 2).ToString();
            }

            // Year 1 is row 0. STATUS is "1" while the savings so far have not paid the net cost.
            dt = new DataTable();
            // Columns are added without a type, so they hold strings and each cell keeps formatted
            // text.
            dt.Columns.Add("UNITGENERATION");
            dt.Columns.Add("SAVING");
            dt.Columns.Add("PROJECTVALUE");
            dt.Columns.Add("STATUS");
            // Each row repeats the same yearly units and saving; only the project value changes
            // from year to year.
            double yearlySaving = monthlySaving * 12;
            string yearlyUnits = AmtInIndianFormat((totUnitGeneration * 12).ToString());
            for (int year = 1; year <= 25; year++)
            {
                // Cumulative saving less net cost: with a net cost of 300,000 and a yearly saving
                // of 60,000, year 4 gives −60,000 with STATUS "1" and year 5 gives 0 with STATUS
                // "0".
                double projectValue = yearlySaving * year - netCost;
                dt.Rows.Add(yearlyUnits, AmtInIndianFormat(yearlySaving.ToString()), AmtInIndianFormat(projectValue.ToString()),
                    projectValue < 0 ? "1" : "0");
            }
            // Total saving covers 25 years, the same span as the table.
            txtTotSaving.Text = AmtInIndianFormat((yearlySaving * 25).ToString());
        }

        /// <summary>
        /// Opens the printed quote with the values of the Saving & EMI tab as they stand.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Recalculates first so dt and the derived boxes match the current inputs even when no
            // key has been released since they last changed.
            this.Calculation();
            FrmPrint frmPrint = new FrmPrint();
            // Values go across as box text: inputs as typed, results already Indian-grouped.
            frmPrint.clientName = txtClientName.Text;
            frmPrint.ownnername = txtOwnerName.Text;
            frmPrint.location = txtLocation.Text;
            frmPrint.unitGeneration = txtUnitGeneration.Text;
            frmPrint.planning = txtPlanning.Text;
            frmPrint.totunitGeneration = txtTotUnitGeneration.Text;
            frmPrint.dayofGeneration = txtDayofGeneration.Text;
            frmPrint.electricityRate = txtElectricityRate.Text;
            frmPrint.monthlySaving = txtMonthlySaving.Text;
            frmPrint.costofProject = txtCostofProject.Text;
            frmPrint.gstPer = txtEmiGstPer.Text;
            frmPrint.gstAmt = txtEmiGstAmt.Text;
            frmPrint.netCost = txtNetCost.Text;
            frmPrint.prePayPer = txtPrePayPer.Text;
            frmPrint.prePayAmt = txtPrePayAmt.Text;
            frmPrint.loan = txtLoan.Text;
            frmPrint.rateofInterest = txtRateofInterest.Text;
            frmPrint.periodInMonth = txtPeriodInMonth.Text;
            // The check box state is sent as 1 or 0.
            frmPrint.isMonthlySaving = chkMonthlySaving.Checked ? 1 : 0;
            frmPrint.emi = txtEmi.Text;
            frmPrint.totSaving = txtTotSaving.Text;
            frmPrint.GSTExtra = txtGstExtra.Text;
            // FrmPrint gets the same table instance dt holds; a later Calculation builds a new
            // table and leaves this one as it is.
            frmPrint.dt = dt;
            // Show opens the print form without blocking, so this form stays usable while it is
            // open.
            frmPrint.Show();
        }
    }
}
