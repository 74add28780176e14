/*
 * Extends the standard print preview dialog so that printing and its zoom menu act on a
 * PrintReportAdv report. The constructor swaps the first two toolbar items for new ones. One is a
 * print button that opens a PrintDialog before printing. The other is a split button whose seven
 * drop-down entries, "+3" to "-3", each give the report a set of Times New Roman fonts. Each print
 * or size change first calls ResetPrintCounters on the report, then prints or redraws the preview.
 */
using System.Drawing;
using System.Windows.Forms;

namespace brasavel
{
    public class PrintPreviewDialogAdv : PrintPreviewDialog
    {
        /// <summary>
        /// Set once in the constructor and shared by every toolbar handler, which change its fonts
        /// and counters.
        /// </summary>
        private PrintReportAdv _printReportAdv;

        public PrintPreviewDialogAdv(PrintReportAdv printReportAdv)
        {
            _printReportAdv = printReportAdv;

            // Both modifiers rely on Controls[1] of the base dialog being its ToolStrip, with the
            // print button at index 0 and the zoom split button at index 1. Any other layout makes
            // the casts throw InvalidCastException.
            ModifyPrintButton();            
            ModifyZoomSplitButton();   
        }

        private void ModifyPrintButton()
        {
            ToolStripButton tsbPrint = new ToolStripButton();
            // Only the image and image index of the stock button are carried over. The stock
            // button is then removed and the new one inserted at the same index, so a click runs
            // tsbMyPrint_Click.
            tsbPrint.Image = ((ToolStripButton)((ToolStrip)Controls[1]).Items[0]).Image;
            tsbPrint.ImageIndex = ((ToolStripButton)((ToolStrip)Controls[1]).Items[0]).ImageIndex;
            tsbPrint.Click += new System.EventHandler(tsbMyPrint_Click);
            ((ToolStrip)Controls[1]).Items.Remove((ToolStripButton)((ToolStrip)Controls[1]).Items[0]);
            ((ToolStrip)Controls[1]).Items.Insert(0, tsbPrint);
        }

        /// <summary>
        /// Lets the user pick a printer and page range (AllowSomePages) for the preview's Document,
        /// then prints; Cancel does nothing. An exception from resetting or printing is shown in an
        /// error box titled with the dialog's Text instead of propagating.
        /// </summary>
        public void tsbMyPrint_Click(object obj, System.EventArgs e)
        {
            PrintDialog printDialog = new PrintDialog();
            printDialog.AllowSomePages = true;
            printDialog.ShowHelp = true;
            printDialog.Document = Document;

            if (printDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // Counters are reset right before Print, as the size handlers do before a
                    // redraw, so printing starts from reset counters.
                    _printReportAdv.ResetPrintCounters();
                    
                    Document.Print();
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The replacement keeps only the stock split button's image, not its drop-down entries.
        /// Its menu lists the seven presets from largest (+3) to smallest (-3).
        /// </summary>
        private void ModifyZoomSplitButton()
        {
            ToolStripSplitButton tsbZoomSplitHelper = new ToolStripSplitButton();
            tsbZoomSplitHelper.Image = ((ToolStripSplitButton)((ToolStrip)Controls[1]).Items[1]).Image;
            tsbZoomSplitHelper.ImageIndex = ((ToolStripSplitButton)((ToolStrip)Controls[1]).Items[1]).ImageIndex;

            ToolStripButton share31 = new ToolStripButton();
            share31.Text = "+3";
            share31.Click += new System.EventHandler(tsb_3H_Click);
            tsbZoomSplitHelper.DropDownItems.Add(share31);

            ToolStripButton share21 = new ToolStripButton();
            share21.Text = "+2";
            share21.Click += new System.EventHandler(tsb_2H_Click);
            tsbZoomSplitHelper.DropDownItems.Add(share21);

            ToolStripButton share11 = new ToolStripButton();
            share11.Text = "+1";
            share11.Click += new System.EventHandler(tsb_1H_Click);
            tsbZoomSplitHelper.DropDownItems.Add(share11);

            ToolStripButton share1_1 = new ToolStripButton();
            share1_1.Text = "0";
            share1_1.Click += new System.EventHandler(tsb_0_Click);
            tsbZoomSplitHelper.DropDownItems.Add(share1_1);

            ToolStripButton share1_2 = new ToolStripButton();
            share1_2.Text = "-1";
            share1_2.Click += new System.EventHandler(tsb_1L_Click);
            tsbZoomSplitHelper.DropDownItems.Add(share1_2);

            ToolStripButton share1_3 = new ToolStripButton();
            share1_3.Text = "-2";
            share1_3.Click += new System.EventHandler(tsb_2L_Click);
            tsbZoomSplitHelper.DropDownItems.Add(share1_3);

            ToolStripButton share1_4 = new ToolStripButton();
            share1_4.Text = "-3";
            share1_4.Click += new System.EventHandler(tsb_3L_Click);
            tsbZoomSplitHelper.DropDownItems.Add(share1_4);

            ((ToolStrip)Controls[1]).Items.Remove((ToolStripSplitButton)((ToolStrip)Controls[1]).Items[1]);
            ((ToolStrip)Controls[1]).Items.Insert(1, tsbZoomSplitHelper);

        }

        /// <summary>
        /// Preset +3: info title 8 pt bold, group title 12, table title 11, table text and table
        /// head 10 pt regular. The info title stays at 8 pt bold in every preset.
        /// </summary>
        public void tsb_3H_Click(object obj, System.EventArgs e)
        {
            _printReportAdv.FontInfoTitle = new System.Drawing.Font(@"Times New Roman", (float)8.0, FontStyle.Bold);
            _printReportAdv.FontGroupTitle = new System.Drawing.Font(@"Times New Roman", (float)12.0, FontStyle.Bold);
            _printReportAdv.FontTableTitle = new System.Drawing.Font(@"Times New Roman", (float)11.0, FontStyle.Bold);
            _printReportAdv.FontTableText = new Font(@"Times New Roman", (float)10.0, FontStyle.Regular);
            _printReportAdv.FontHeadTable = new Font(@"Times New Roman", (float)10.0, FontStyle.Regular);

            // Resetting counters before InvalidatePreview means the re-rendered preview starts
            // from reset counters with the new fonts.
            _printReportAdv.ResetPrintCounters();
            PrintPreviewControl.InvalidatePreview();
        }

        /// <summary>
        /// Preset +2 lowers every size except the info title by one point from +3: 11, 10, 9 and 9.
        /// </summary>
        public void tsb_2H_Click(object obj, System.EventArgs e)
        {
            _printReportAdv.FontInfoTitle = new Font(@"Times New Roman", (float)8.0, FontStyle.Bold);
            _printReportAdv.FontGroupTitle = new Font(@"Times New Roman", (float)11.0, FontStyle.Bold);
            _printReportAdv.FontTableTitle = new Font(@"Times New Roman", (float)10.0, FontStyle.Bold);
            _printReportAdv.FontTableText = new Font(@"Times New Roman", (float)9.0, FontStyle.Regular);
            _printReportAdv.FontHeadTable = new Font(@"Times New Roman", (float)9.0, FontStyle.Regular);

            _printReportAdv.ResetPrintCounters();
            PrintPreviewControl.InvalidatePreview();
        }

        /// <summary>
        /// Preset +1: group title 10, table title 9, table text and head 8 pt.
        /// </summary>
        public void tsb_1H_Click(object obj, System.EventArgs e)
        {
            _printReportAdv.FontInfoTitle = new Font(@"Times New Roman", (float)8.0, FontStyle.Bold);
            _printReportAdv.FontGroupTitle = new Font(@"Times New Roman", (float)10.0, FontStyle.Bold);
            _printReportAdv.FontTableTitle = new Font(@"Times New Roman", (float)9.0, FontStyle.Bold);
            _printReportAdv.FontTableText = new Font(@"Times New Roman", (float)8.0, FontStyle.Regular);
            _printReportAdv.FontHeadTable = new Font(@"Times New Roman", (float)8.0, FontStyle.Regular);

            _printReportAdv.ResetPrintCounters();
            PrintPreviewControl.InvalidatePreview();
        }

        /// <summary>
        /// From preset 0 downwards only table text and head shrink, here to 7 pt; the titles keep
        /// their +1 sizes.
        /// </summary>
        public void tsb_0_Click(object obj, System.EventArgs e)
        {
            _printReportAdv.FontInfoTitle = new Font(@"Times New Roman", (float)8.0, FontStyle.Bold);
            _printReportAdv.FontGroupTitle = new Font(@"Times New Roman", (float)10.0, FontStyle.Bold);
            _printReportAdv.FontTableTitle = new Font(@"Times New Roman", (float)9.0, FontStyle.Bold);
            _printReportAdv.FontTableText = new Font(@"Times New Roman", (float)7.0, FontStyle.Regular);
            _printReportAdv.FontHeadTable = new Font(@"Times New Roman", (float)7.0, FontStyle.Regular);

            _printReportAdv.ResetPrintCounters();
            PrintPreviewControl.InvalidatePreview();
        }

        /// <summary>
        /// Preset -1: table text and head at 6 pt.
        /// </summary>
        public void tsb_1L_Click(object obj, System.EventArgs e)
        {
            _printReportAdv.FontInfoTitle = new Font(@"Times New Roman", (float)8.0, FontStyle.Bold);
            _printReportAdv.FontGroupTitle = new Font(@"Times New Roman", (float)10.0, FontStyle.Bold);
            _printReportAdv.FontTableTitle = new Font(@"Times New Roman", (float)9.0, FontStyle.Bold);
            _printReportAdv.FontTableText = new Font(@"Times New Roman", (float)6.0, FontStyle.Regular);
            _printReportAdv.FontHeadTable = new Font(@"Times New Roman", (float)6.0, FontStyle.Regular);

            _printReportAdv.ResetPrintCounters();
            PrintPreviewControl.InvalidatePreview();
        }

        /// <summary>
        /// Preset -2: table text and head at 5 pt.
        /// </summary>
        public void tsb_2L_Click(object obj, System.EventArgs e)
        {
            _printReportAdv.FontInfoTitle = new Font(@"Times New Roman", (float)8.0, FontStyle.Bold);
            _printReportAdv.FontGroupTitle = new Font(@"Times New Roman", (float)10.0, FontStyle.Bold);
            _printReportAdv.FontTableTitle = new Font(@"Times New Roman", (float)9.0, FontStyle.Bold);
            _printReportAdv.FontTableText = new Font(@"Times New Roman", (float)5.0, FontStyle.Regular);
            _printReportAdv.FontHeadTable = new Font(@"Times New Roman", (float)5.0, FontStyle.Regular);

            _printReportAdv.ResetPrintCounters();
            PrintPreviewControl.InvalidatePreview();
        }

        /// <summary>
        /// Preset -3, the smallest: table text and head at 4 pt.
        /// </summary>
        public void tsb_3L_Click(object obj, System.EventArgs e)
        {
            _printReportAdv.FontInfoTitle = new Font(@"Times New Roman", (float)8.0, FontStyle.Bold);
            _printReportAdv.FontGroupTitle = new Font(@"Times New Roman", (float)10.0, FontStyle.Bold);
            _printReportAdv.FontTableTitle = new Font(@"Times New Roman", (float)9.0, FontStyle.Bold);
            _printReportAdv.FontTableText = new Font(@"Times New Roman", (float)4.0, FontStyle.Regular);
            _printReportAdv.FontHeadTable = new Font(@"Times New Roman", (float)4.0, FontStyle.Regular);

            _printReportAdv.ResetPrintCounters();
            PrintPreviewControl.InvalidatePreview();
        }


        protected override void OnClosed(System.EventArgs e)
        {
            base.OnClosed(e);
        }
    }
}
