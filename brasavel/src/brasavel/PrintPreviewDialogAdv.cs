/*
 * Replaces two buttons on the standard print preview toolbar so that printing and sizing work
 * through the PrintReportAdv report builder that the dialog holds. The new print button shows a
 * printer dialog, resets the builder's print counters and prints the same PrintDocument the
 * preview shows. The new split button offers seven font steps. Each step assigns new fonts to the
 * builder, resets its counters and invalidates the preview, so the pages are generated again at
 * the new sizes. Both swaps rely on the toolbar being Controls[1], with print at item 0 and zoom
 * at item 1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace brasavel
{
    /// <summary>
    /// Расширенный диалог предпросмотра
    /// </summary>
    public class PrintPreviewDialogAdv : PrintPreviewDialog
    {
        /// <summary>
        /// Receives the font changes and counter resets. If it is null, the size steps throw, and
        /// the print handler's catch reports the failure, so nothing prints.
        /// </summary>
        private PrintReportAdv _printReportAdv=null;

        /// <summary>
        /// Конструктор диалога предпросмотра
        /// </summary>
        /// <param name="printReportAdv">Экземпляр построителя отчета</param>
        public PrintPreviewDialogAdv(PrintReportAdv printReportAdv)
        {
            _printReportAdv = printReportAdv;
            MoveMonoToolBarButtonsToToolStrip();
            // The print swap keeps index 0, so the zoom button is still at index 1 when the second
            // swap runs.
            ModifyPrintButton();
            ModifyZoomSplitButton();
        }

        /// <summary>
        /// Mono's dialog has an old-style ToolBar at Controls[0] instead of the ToolStrip at
        /// Controls[1]: its print and zoom buttons move onto a ToolStrip put at Controls[1], where
        /// the two swaps below find them; docked under the ToolBar, with the preview filling the rest.
        /// </summary>
        private void MoveMonoToolBarButtonsToToolStrip()
        {
            if (this.Controls[1] is ToolStrip || !(this.Controls[0] is ToolBar))
                return;
            ToolBar toolBar = (ToolBar)this.Controls[0];
            ToolStrip toolStrip = new ToolStrip { Dock = DockStyle.Top, ImageList = toolBar.ImageList };
            toolStrip.Items.Add(new ToolStripButton { ImageIndex = toolBar.Buttons[0].ImageIndex });
            toolStrip.Items.Add(new ToolStripSplitButton { ImageIndex = toolBar.Buttons[1].ImageIndex });
            toolBar.Buttons.RemoveAt(1);
            toolBar.Buttons.RemoveAt(0);
            this.Controls.Add(toolStrip);
            this.Controls.SetChildIndex(toolBar, 2);
            this.PrintPreviewControl.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Метод изменяющий стандартную кнопку печати
        /// </summary>
        private void ModifyPrintButton()
        {
            ToolStripButton tb = new ToolStripButton();
            // A different toolbar layout makes these casts throw InvalidCastException or
            // ArgumentOutOfRangeException. Only the image and image index are copied, so the new
            // button has no text or tooltip.
            tb.Image = ((ToolStripButton)((ToolStrip)this.Controls[1]).Items[0]).Image;
            tb.ImageIndex = ((ToolStripButton)((ToolStrip)this.Controls[1]).Items[0]).ImageIndex;
            tb.Click += new EventHandler(tsbMyPrint_Click);
            //Отключаем стандартную
            ((ToolStrip)this.Controls[1]).Items.Remove(((ToolStripButton)((ToolStrip)this.Controls[1]).Items[0]));
            //Добавляем собственную
            ((ToolStrip)this.Controls[1]).Items.Insert(0, tb);
            
        }

        /// <summary>
        /// Обработчик щелчка по клавише печати
        /// </summary>
        public void tsbMyPrint_Click(Object obj, EventArgs e)
        {
            // Mono's preview leaves its own controller in the document: outside Windows the print
            // goes through bitmaps, as the print wizard's, and the preview's controller comes back
            // after it.
            PrintController previewController = this.Document.PrintController;
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                this.Document.PrintController = new Export.BitmapPrintController();
            // Document is shared with the preview, so the printer, copies and page range picked
            // here apply to the same PrintDocument; AllowSomePages enables the page-range choice.
            if (new PrintDialog()
                {
                    AllowSomePages = true,
                    ShowHelp = true,
                    Document = this.Document
                }.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // Counters are reset before Print, as before every preview redraw in this
                    // class. Any printing exception is caught and its message is shown.
                    _printReportAdv.ResetPrintCounters();
                    this.Document.Print();
                }
                catch (Exception ex) { MessageBox.Show(this, ex.Message); }//Защита от исключения 
            }
            this.Document.PrintController = previewController;
        }
        
        /// <summary>
        /// Метод, добавляющий выпадающий список с видами масштабирования
        /// </summary>
        private void ModifyZoomSplitButton()
        {
            // The new split button copies only the zoom image. It gets no click handler and none
            // of the standard zoom entries, so only the seven dropdown items below act.
            ToolStripSplitButton tb = new ToolStripSplitButton();
            tb.Image = ((ToolStripSplitButton)((ToolStrip)this.Controls[1]).Items[1]).Image;
            tb.ImageIndex = ((ToolStripSplitButton)((ToolStrip)this.Controls[1]).Items[1]).ImageIndex;
            //Элемент 1
            ToolStripButton tsbHeight3 = new ToolStripButton();
            tsbHeight3.Text = "+3";
            // Items are added from +3 down to -3, so the dropdown lists the largest sizes first.
            tsbHeight3.Click +=new EventHandler(tsb_3H_Click);
            tb.DropDownItems.Add(tsbHeight3);
            //Элемент 2
            ToolStripButton tsbHeight2 = new ToolStripButton();
            tsbHeight2.Text = "+2";
            tsbHeight2.Click += new EventHandler(tsb_2H_Click);
            tb.DropDownItems.Add(tsbHeight2);
            //Элемент 3
            ToolStripButton tsbHeigh1 = new ToolStripButton();
            tsbHeigh1.Text = "+1";
            tsbHeigh1.Click += new EventHandler(tsb_1H_Click);
            tb.DropDownItems.Add(tsbHeigh1);
            //Элемент 4
            ToolStripButton tsbHeigh0 = new ToolStripButton();
            tsbHeigh0.Text = "0";
            tsbHeigh0.Click += new EventHandler(tsb_0_Click);
            tb.DropDownItems.Add(tsbHeigh0);
            //Элемент 5
            ToolStripButton tsbLosth1 = new ToolStripButton();
            tsbLosth1.Text = "-1";
            tsbLosth1.Click += new EventHandler(tsb_1L_Click);
            tb.DropDownItems.Add(tsbLosth1);
            //Элемент 6
            ToolStripButton tsbLosth2 = new ToolStripButton();
            tsbLosth2.Text = "-2";
            tsbLosth2.Click += new EventHandler(tsb_2L_Click);
            tb.DropDownItems.Add(tsbLosth2);
            //Элемент 7
            ToolStripButton tsbLosth3 = new ToolStripButton();
            tsbLosth3.Text = "-3";
            tsbLosth3.Click += new EventHandler(tsb_3L_Click);
            tb.DropDownItems.Add(tsbLosth3);

            //Отключаем стандартную
            ((ToolStrip)this.Controls[1]).Items.Remove(((ToolStripSplitButton)((ToolStrip)this.Controls[1]).Items[1]));
            //Добавляем собственную
            ((ToolStrip)this.Controls[1]).Items.Insert(1, tb);
        }

        //градация размеров печати

        /// <summary>
        /// Слой для масштабов
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        public void tsb_3H_Click(Object obj, EventArgs e)
        {
            // Largest step: table text and table heads 10 pt, table title 11, group title 12. The
            // info title stays 8 pt bold in every step.
            _printReportAdv.FontInfoTitle = new System.Drawing.Font("Times New Roman", 8, System.Drawing.FontStyle.Bold);
            _printReportAdv.FontGroupTitle = new System.Drawing.Font("Times New Roman", 12, System.Drawing.FontStyle.Bold);
            _printReportAdv.FontTableTitle = new System.Drawing.Font("Times New Roman", 11, System.Drawing.FontStyle.Bold);
            _printReportAdv.FontTableText = new System.Drawing.Font("Times New Roman", 10, System.Drawing.FontStyle.Regular);
            _printReportAdv.FontHeadTable = new System.Drawing.Font("Times New Roman", 10, System.Drawing.FontStyle.Regular);
            _printReportAdv.ResetPrintCounters();
            // Without InvalidatePreview the control keeps showing the pages it laid out with the
            // old fonts.
            this.PrintPreviewControl.InvalidatePreview();

        }
        /// <summary>
        /// Слой для масштабов
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        public void tsb_2H_Click(Object obj, EventArgs e)
        {
            // Step +2: text and heads 9 pt, table title 10, group title 11.
            _printReportAdv.FontInfoTitle = new System.Drawing.Font("Times New Roman", 8, System.Drawing.FontStyle.Bold);
            _printReportAdv.FontGroupTitle = new System.Drawing.Font("Times New Roman", 11, System.Drawing.FontStyle.Bold);
            _printReportAdv.FontTableTitle = new System.Drawing.Font("Times New Roman", 10, System.Drawing.FontStyle.Bold);
            _printReportAdv.FontTableText = new System.Drawing.Font("Times New Roman", 9, System.Drawing.FontStyle.Regular);
            _printReportAdv.FontHeadTable = new System.Drawing.Font("Times New Roman", 9, System.Drawing.FontStyle.Regular);
            _printReportAdv.ResetPrintCounters();
            this.PrintPreviewControl.InvalidatePreview();
        }
        /// <summary>
        /// Слой для масштабов
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        public void tsb_1H_Click(Object obj, EventArgs e)
        {
            // Step +1: text and heads 8 pt. From here down the titles stay at group 10 and table
            // 9, and only the text and head sizes drop by 1 pt per step.
            _printReportAdv.FontInfoTitle = new System.Drawing.Font("Times New Roman", 8, System.Drawing.FontStyle.Bold);
            _printReportAdv.FontGroupTitle =  new System.Drawing.Font("Times New Roman", 10, System.Drawing.FontStyle.Bold);
            _printReportAdv.FontTableTitle = new System.Drawing.Font("Times New Roman", 9, System.Drawing.FontStyle.Bold);
            _printReportAdv.FontTableText = new System.Drawing.Font("Times New Roman", 8, System.Drawing.FontStyle.Regular);
            _printReportAdv.FontHeadTable = new System.Drawing.Font("Times New Roman", 8, System.Drawing.FontStyle.Regular);
            _printReportAdv.ResetPrintCounters();
            this.PrintPreviewControl.InvalidatePreview();
        }
        /// <summary>
        /// Слой для масштабов
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        public void tsb_0_Click(Object obj, EventArgs e)
        {
            // Step 0: text and heads 7 pt, the middle of the 4 to 10 pt range.
            _printReportAdv.FontInfoTitle = new System.Drawing.Font("Times New Roman", 8, System.Drawing.FontStyle.Bold);
            _printReportAdv.FontGroupTitle = new System.Drawing.Font("Times New Roman", 10, System.Drawing.FontStyle.Bold);
            _printReportAdv.FontTableTitle = new System.Drawing.Font("Times New Roman", 9, System.Drawing.FontStyle.Bold);
            _printReportAdv.FontTableText = new System.Drawing.Font("Times New Roman", 7, System.Drawing.FontStyle.Regular);
            _printReportAdv.FontHeadTable = new System.Drawing.Font("Times New Roman", 7, System.Drawing.FontStyle.Regular);
            _printReportAdv.ResetPrintCounters();
            this.PrintPreviewControl.InvalidatePreview();
        }
        /// <summary>
        /// Слой для масштабов
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        public void tsb_1L_Click(Object obj, EventArgs e)
        {
            // Step -1: text and heads 6 pt.
            _printReportAdv.FontInfoTitle = new System.Drawing.Font("Times New Roman", 8, System.Drawing.FontStyle.Bold);
            _printReportAdv.FontGroupTitle = new System.Drawing.Font("Times New Roman", 10, System.Drawing.FontStyle.Bold);
            _printReportAdv.FontTableTitle = new System.Drawing.Font("Times New Roman", 9, System.Drawing.FontStyle.Bold);
            _printReportAdv.FontTableText = new System.Drawing.Font("Times New Roman", 6, System.Drawing.FontStyle.Regular);
            _printReportAdv.FontHeadTable = new System.Drawing.Font("Times New Roman", 6, System.Drawing.FontStyle.Regular);
            _printReportAdv.ResetPrintCounters();
            this.PrintPreviewControl.InvalidatePreview();
        }
        /// <summary>
        /// Слой для масштабов
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        public void tsb_2L_Click(Object obj, EventArgs e)
        {
            // Step -2: text and heads 5 pt.
            _printReportAdv.FontInfoTitle = new System.Drawing.Font("Times New Roman", 8, System.Drawing.FontStyle.Bold);
            _printReportAdv.FontGroupTitle = new System.Drawing.Font("Times New Roman", 10, System.Drawing.FontStyle.Bold);
            _printReportAdv.FontTableTitle = new System.Drawing.Font("Times New Roman", 9, System.Drawing.FontStyle.Bold);
            _printReportAdv.FontTableText = new System.Drawing.Font("Times New Roman", 5, System.Drawing.FontStyle.Regular);
            _printReportAdv.FontHeadTable = new System.Drawing.Font("Times New Roman", 5, System.Drawing.FontStyle.Regular);
            _printReportAdv.ResetPrintCounters();
            this.PrintPreviewControl.InvalidatePreview();
        }
        /// <summary>
        /// Слой для масштабов
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        public void tsb_3L_Click(Object obj, EventArgs e)
        {
            // Smallest step: text and heads 4 pt, titles as in step 0.
            _printReportAdv.FontInfoTitle = new System.Drawing.Font("Times New Roman", 8, System.Drawing.FontStyle.Bold);
            _printReportAdv.FontGroupTitle = new System.Drawing.Font("Times New Roman", 10, System.Drawing.FontStyle.Bold);
            _printReportAdv.FontTableTitle = new System.Drawing.Font("Times New Roman", 9, System.Drawing.FontStyle.Bold);
            _printReportAdv.FontTableText = new System.Drawing.Font("Times New Roman", 4, System.Drawing.FontStyle.Regular);
            _printReportAdv.FontHeadTable = new System.Drawing.Font("Times New Roman", 4, System.Drawing.FontStyle.Regular);
            _printReportAdv.ResetPrintCounters();
            this.PrintPreviewControl.InvalidatePreview();
        }
        
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }
    }
}
