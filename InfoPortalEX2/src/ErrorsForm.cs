/*
 * Displays an ErrorList in a virtual Syncfusion grid. The constructor stores the list and wires
 * the QueryRowCount, QueryColCount and QueryCellInfo handlers, so the grid asks them for its size
 * and for each cell on demand instead of holding copies. Row 0 holds fixed header texts, and each
 * data row r shows Errors[r - 1] as a zero-padded number, a type icon, the description and any tag
 * data. The status strip shows per-type counts taken once at construction.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Drawing;
using Parser;

namespace InfoPortalEX2
{
    public class ErrorsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Read by every query handler, so it must be assigned before the grid first asks for
        /// counts or cells.
        /// </summary>
        private ErrorList _errorList;
        SourceGrid.Grid grid1;
        private Syncfusion.Windows.Forms.Grid.GridControl gridControlErrorsInfo;
        private System.Windows.Forms.ImageList imageListErrorsTypeImage;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsslNotes;
        private System.Windows.Forms.ToolStripStatusLabel tsslCaution;
        private System.Windows.Forms.ToolStripStatusLabel tsslStop;
        private System.ComponentModel.IContainer components = null;

        public ErrorsForm(ErrorList el)
        {
            InitializeComponent();
            
            GridBaseStyle baseStyle = new GridBaseStyle();
            GridBaseStyle columnHeaderCustomStyle = new GridBaseStyle();
            //baseStyle
            baseStyle.Name = "Row Header";
            baseStyle.StyleInfo.BaseStyle = "Header";
            baseStyle.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Left;
            // Diagonal gradient between two beige tones for cells that use the "Row Header" style.
            baseStyle.StyleInfo.Interior = new BrushInfo(GradientStyle.ForwardDiagonal, Color.FromArgb(203, 199, 184), Color.FromArgb(238, 234, 216));
            //columnHeaderCustomStyle
            columnHeaderCustomStyle.Name = "Column Header";
            columnHeaderCustomStyle.StyleInfo.BaseStyle = "Header";
            columnHeaderCustomStyle.StyleInfo.Font.Bold = false;
            columnHeaderCustomStyle.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Left;

            // Registers both styles by name so cells can refer to them as base styles.
            gridControlErrorsInfo.BaseStylesMap.AddRange(new GridBaseStyle[] { baseStyle, columnHeaderCustomStyle });

            // Order matters: indexes 0, 1 and 2 must match the ImageIndex values chosen in
            // GridQueryCellInfo for Notes, Caution and Stop.
            imageListErrorsTypeImage.Images.Add(global::InfoPortalEX2.Properties.Resources.notes);
            imageListErrorsTypeImage.Images.Add(global::InfoPortalEX2.Properties.Resources.caution);
            imageListErrorsTypeImage.Images.Add(global::InfoPortalEX2.Properties.Resources.stop);
            gridControlErrorsInfo.TableStyle.ImageList = imageListErrorsTypeImage;
            
            _errorList = el;
            // Clears cached cell data so the grid queries the handlers afresh once they are
            // attached.
            gridControlErrorsInfo.ResetVolatileData();
            gridControlErrorsInfo.QueryCellInfo += new GridQueryCellInfoEventHandler(GridQueryCellInfo);
            gridControlErrorsInfo.QueryRowCount += new GridRowColCountEventHandler(GridQueryRowCount);
            gridControlErrorsInfo.QueryColCount += new GridRowColCountEventHandler(GridQueryColCount);
            gridControlErrorsInfo.ColWidths.ResizeToFit(GridRangeInfo.Rows(0, 400));
            // Header texts go into row 0, which GridQueryCellInfo skips, so they are not
            // overwritten.
            gridControlErrorsInfo[0, 1].Text = "№";
            gridControlErrorsInfo[0, 2].Text = LocalizationStringsResources.ErrorsFormStrings.ColumnName_Type; 
            gridControlErrorsInfo[0, 3].Text = LocalizationStringsResources.ErrorsFormStrings.ColumnName_Description;
            gridControlErrorsInfo[0, 4].Text = LocalizationStringsResources.ErrorsFormStrings.ColumnName_Data;
            // These explicit widths for column 1 (50) and column 4 (1500) are added after the
            // fit-to-content resize.
            gridControlErrorsInfo.ColWidthEntries.Add(new GridColWidth(1, 50));
            gridControlErrorsInfo.ColWidthEntries.Add(new GridColWidth(4, 1500));
            // Produces text such as "<Messages> - 3", where the number is the count of Notes
            // entries in the list.
            tsslNotes.Text = String.Format(LocalizationStringsResources.ErrorsFormStrings.Messages + " - {0:d}", el.ContainCountErrors(ErrorDescription.ErrorType.Notes));
            tsslCaution.Text = String.Format(LocalizationStringsResources.ErrorsFormStrings.Warnings + " - {0:d}", el.ContainCountErrors(ErrorDescription.ErrorType.Caution));
            tsslStop.Text = String.Format(LocalizationStringsResources.ErrorsFormStrings.Errors + " - {0:d}", el.ContainCountErrors(ErrorDescription.ErrorType.Stop));
        }

        /// <summary>
        /// Reports one grid row per error. If Errors is null the count is left untouched, and
        /// Handled still tells the grid to use it.
        /// </summary>
        public void GridQueryRowCount(Object sender, GridRowColCountEventArgs e)
        {
            if (_errorList.Errors != null)
            {
                e.Count = _errorList.Errors.Count;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Fixes the grid at four data columns, number, type, description and data, whenever a list
        /// is present.
        /// </summary>
        public void GridQueryColCount(Object sender, GridRowColCountEventArgs e)
        {
            if (_errorList.Errors != null)
            {
                e.Count = 4;
            }
            e.Handled = true;
        }

        public void GridQueryCellInfo(Object sender, GridQueryCellInfoEventArgs e)
        {
            // Only data cells are filled; row 0 and column 0 keep their static content.
            if (e.RowIndex > 0 && e.ColIndex > 0)
            {
                if (_errorList.Errors != null)
                {
                    if (e.ColIndex == 1)
                    {
                        // Numbers from zero, padded to five digits: grid row 13 shows "00012".
                        e.Style.CellValue = String.Format("{0:D5}", (e.RowIndex - 1));
                    }
                    if (e.ColIndex == 2)
                    {
                        // Picks the icon from the image list; a type outside these three cases
                        // sets no image.
                        switch (_errorList.Errors[e.RowIndex - 1].TError)
                        {
                            case ErrorDescription.ErrorType.Notes: e.Style.ImageIndex = 0; break;
                            case ErrorDescription.ErrorType.Caution: e.Style.ImageIndex = 1; break;
                            case ErrorDescription.ErrorType.Stop: e.Style.ImageIndex = 2; break;
                        }
                        e.Style.CellValue = _errorList.Errors[e.RowIndex - 1].TError;
                        e.Style.ReadOnly = true;
                    }
                    if (e.ColIndex == 3)
                    {
                        e.Style.CellValue = _errorList.Errors[e.RowIndex - 1].Error;
                        e.Style.ReadOnly = true;
                    }
                    if (e.ColIndex == 4)
                    {
                        // A List<UInt16> tag becomes five-digit values each followed by a space,
                        // e.g. [7, 300] gives "00007 00300 ". A string tag is appended with a
                        // trailing space. A null or other tag leaves the cell empty.
                        StringBuilder dataString = new StringBuilder();
                        if (_errorList.Errors[e.RowIndex - 1].Tag != null)
                        {
                            if (_errorList.Errors[e.RowIndex - 1].Tag is List <UInt16>)
                            {
                                List<UInt16> data = (List<UInt16>)_errorList.Errors[e.RowIndex - 1].Tag;
                                foreach (UInt16 d in data)
                                {
                                    dataString.Append(String.Format("{0:d5} ", d));
                                }
                            }
                            if(_errorList.Errors[e.RowIndex - 1].Tag is String)
                            {
                                dataString.Append(String.Format("{0:s} ", (String)_errorList.Errors[e.RowIndex - 1].Tag));
                            }
                        }
                        e.Style.CellValue = dataString.ToString();
                        e.Style.ReadOnly = true;
                    }
                }
                // Marked handled for every data cell, even when Errors is null.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Disposes the components container, which owns the image list, before the base form
        /// releases its own resources.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// The image list is created with the components container, so it is disposed along with
		/// the form.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorsForm));
            this.grid1 = new SourceGrid.Grid();
            this.gridControlErrorsInfo = new Syncfusion.Windows.Forms.Grid.GridControl();
            this.imageListErrorsTypeImage = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslNotes = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslCaution = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslStop = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlErrorsInfo)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid1
            // 
            resources.ApplyResources(this.grid1, "grid1");
            this.grid1.Name = "grid1";
            this.grid1.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.grid1.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.grid1.TabStop = true;
            this.grid1.ToolTipText = "";
            // 
            // gridControlErrorsInfo
            // 
            this.gridControlErrorsInfo.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.None;
            this.gridControlErrorsInfo.AllowSelection = ((Syncfusion.Windows.Forms.Grid.GridSelectionFlags)((Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Row | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Table | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Multiple)));
            resources.ApplyResources(this.gridControlErrorsInfo, "gridControlErrorsInfo");
            this.gridControlErrorsInfo.HorizontalThumbTrack = true;
            this.gridControlErrorsInfo.HScrollPixel = true;
            this.gridControlErrorsInfo.ListBoxSelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.gridControlErrorsInfo.Name = "gridControlErrorsInfo";
            this.gridControlErrorsInfo.Properties.MarkColHeader = false;
            this.gridControlErrorsInfo.Properties.MarkRowHeader = false;
            this.gridControlErrorsInfo.Properties.RowHeaders = false;
            this.gridControlErrorsInfo.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeDataOnly;
            this.gridControlErrorsInfo.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.HideAlways;
            this.gridControlErrorsInfo.SmartSizeBox = false;
            this.gridControlErrorsInfo.SmoothMouseWheelScrolling = false;
            this.gridControlErrorsInfo.ThemesEnabled = true;
            this.gridControlErrorsInfo.UseRightToLeftCompatibleTextBox = true;
            this.gridControlErrorsInfo.VerticalThumbTrack = true;
            this.gridControlErrorsInfo.VScrollPixel = true;
            // 
            // imageListErrorsTypeImage
            // 
            this.imageListErrorsTypeImage.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            resources.ApplyResources(this.imageListErrorsTypeImage, "imageListErrorsTypeImage");
            this.imageListErrorsTypeImage.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslNotes,
            this.tsslCaution,
            this.tsslStop});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // tsslNotes
            // 
            this.tsslNotes.Image = global::InfoPortalEX2.Properties.Resources.notes;
            this.tsslNotes.Name = "tsslNotes";
            resources.ApplyResources(this.tsslNotes, "tsslNotes");
            // 
            // tsslCaution
            // 
            this.tsslCaution.Image = global::InfoPortalEX2.Properties.Resources.caution;
            this.tsslCaution.Name = "tsslCaution";
            resources.ApplyResources(this.tsslCaution, "tsslCaution");
            // 
            // tsslStop
            // 
            this.tsslStop.Image = global::InfoPortalEX2.Properties.Resources.stop;
            this.tsslStop.Name = "tsslStop";
            resources.ApplyResources(this.tsslStop, "tsslStop");
            // 
            // ErrorsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.gridControlErrorsInfo);
            this.Controls.Add(this.grid1);
            this.Name = "ErrorsForm";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.gridControlErrorsInfo)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
