namespace brasavel.Form
{
    partial class FormIxnomexParameters
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Grouping.GridGroupingStyleInfo gridGroupingStyleInfo1 = new Syncfusion.Grouping.GridGroupingStyleInfo();
            this.autoLabelTopStatus = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.groupPanel5 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.groupingGrid = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
            this.autoCompleteBasket = new System.Windows.Forms.AutoCompleteStringCollection();
            this.buttonGetValueFromDevice = new System.Windows.Forms.Button();
            this.buttonSetValueToDevice = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.groupPanel5)).BeginInit();
            this.groupPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupingGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // autoLabelTopStatus
            // 
            this.autoLabelTopStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.autoLabelTopStatus.AutoSize = true;
            this.autoLabelTopStatus.BackColor = System.Drawing.Color.Transparent;
            this.autoLabelTopStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.autoLabelTopStatus.ForeColor = System.Drawing.Color.Black;
            this.autoLabelTopStatus.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.autoLabelTopStatus.Location = new System.Drawing.Point(548, 8);
            this.autoLabelTopStatus.Name = "autoLabelTopStatus";
            this.autoLabelTopStatus.Size = new System.Drawing.Size(248, 17);
            this.autoLabelTopStatus.TabIndex = 28;
            this.autoLabelTopStatus.Text = "Состояния передачи связи не передавались";
            this.autoLabelTopStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 8.25F);
            this.buttonCancel.ForeColor = System.Drawing.Color.Black;
            this.buttonCancel.Image = global::brasavel.Properties.Resources.floppy;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(320, 664);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(221, 37);
            this.buttonCancel.TabIndex = 30;
            this.buttonCancel.TabStop = false;
            this.buttonCancel.Text = "     сохранить параметры";
            this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSave.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.buttonSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonSave.Font = new System.Drawing.Font("Arial", 8.25F);
            this.buttonSave.ForeColor = System.Drawing.Color.Black;
            this.buttonSave.Image = global::brasavel.Properties.Resources.find;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(22, 556);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(272, 37);
            this.buttonSave.TabIndex = 29;
            this.buttonSave.TabStop = false;
            this.buttonSave.Text = "     считать значения из устройства";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = false;
            // 
            // groupPanel5
            // 
            this.groupPanel5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanel5.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Gainsboro);
            this.groupPanel5.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.groupPanel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.groupPanel5.Controls.Add(this.groupingGrid);
            this.groupPanel5.Location = new System.Drawing.Point(11, 30);
            this.groupPanel5.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.groupPanel5.Name = "groupPanel5";
            this.groupPanel5.ShowCaption = false;
            this.groupPanel5.ShowGradient = false;
            this.groupPanel5.Size = new System.Drawing.Size(784, 515);
            this.groupPanel5.TabIndex = 27;
            this.groupPanel5.Text = "[Виртуальные каналы проекта]";
            // 
            // groupingGrid
            // 
            this.groupingGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupingGrid.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.groupingGrid.Location = new System.Drawing.Point(8, 10);
            this.groupingGrid.Name = "groupingGrid";
            gridGroupingStyleInfo1.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Gainsboro);
            this.groupingGrid.NestedTableGroupStyle = gridGroupingStyleInfo1;
            this.groupingGrid.ShowColumnHeaders = false;
            this.groupingGrid.ShowGroupCaptionsForNestedTableDetails = false;
            this.groupingGrid.ShowRowHeaders = false;
            this.groupingGrid.ShowToolTips = false;
            this.groupingGrid.ShowVerificationGlyphCell = false;
            this.groupingGrid.Size = new System.Drawing.Size(767, 497);
            this.groupingGrid.Style = ((Syncfusion.Windows.Forms.Grid.VisualStyle)(((((Syncfusion.Windows.Forms.Grid.VisualStyle.Blue | Syncfusion.Windows.Forms.Grid.VisualStyle.Royal) 
            | Syncfusion.Windows.Forms.Grid.VisualStyle.Custom) 
            | Syncfusion.Windows.Forms.Grid.VisualStyle.Custom) 
            | Syncfusion.Windows.Forms.Grid.VisualStyle.Custom) 
            | Syncfusion.Windows.Forms.Grid.VisualStyle.Custom));
            this.groupingGrid.TabIndex = 17;
            this.groupingGrid.Text = "gridGroupingControl1";
            this.groupingGrid.CaptionText = "Список параметров";
            this.groupingGrid.CurrentCellValidating += brasavel.ParametersGridControl.IxnomexParametersGridHandlers.GridGroupingControl_CurrentCellValidating;
            this.groupingGrid.QueryCellStyleInfo += brasavel.ParametersGridControl.IxnomexParametersGridHandlers.GridGroupingControl_QueryCellStyleInfo;
            // 
            // autoCompleteBasket
            // 
            this.autoCompleteBasket.Add("CModbus");
            this.autoCompleteBasket.Add("CPortCom");
            this.autoCompleteBasket.Add("CPortTcp");
            this.autoCompleteBasket.Add("CPortUdp");
            // 
            // buttonGetValueFromDevice
            // 
            this.buttonGetValueFromDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonGetValueFromDevice.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.buttonGetValueFromDevice.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonGetValueFromDevice.Font = new System.Drawing.Font("Arial", 8.25F);
            this.buttonGetValueFromDevice.ForeColor = System.Drawing.Color.Black;
            this.buttonGetValueFromDevice.Image = global::brasavel.Properties.Resources.find;
            this.buttonGetValueFromDevice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonGetValueFromDevice.Location = new System.Drawing.Point(21, 609);
            this.buttonGetValueFromDevice.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonGetValueFromDevice.Name = "buttonGetValueFromDevice";
            this.buttonGetValueFromDevice.Size = new System.Drawing.Size(272, 37);
            this.buttonGetValueFromDevice.TabIndex = 31;
            this.buttonGetValueFromDevice.TabStop = false;
            this.buttonGetValueFromDevice.Text = "     считать значения из устройства";
            this.buttonGetValueFromDevice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonGetValueFromDevice.UseVisualStyleBackColor = false;
            this.buttonGetValueFromDevice.Click += new System.EventHandler(this.Btn_GetValueFromDevice);
            // 
            // buttonSetValueToDevice
            // 
            this.buttonSetValueToDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSetValueToDevice.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.buttonSetValueToDevice.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonSetValueToDevice.Font = new System.Drawing.Font("Arial", 8.25F);
            this.buttonSetValueToDevice.ForeColor = System.Drawing.Color.Black;
            this.buttonSetValueToDevice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSetValueToDevice.Location = new System.Drawing.Point(527, 609);
            this.buttonSetValueToDevice.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonSetValueToDevice.Name = "buttonSetValueToDevice";
            this.buttonSetValueToDevice.Size = new System.Drawing.Size(272, 37);
            this.buttonSetValueToDevice.TabIndex = 29;
            this.buttonSetValueToDevice.TabStop = false;
            this.buttonSetValueToDevice.Text = "     передать значения в устройство";
            this.buttonSetValueToDevice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSetValueToDevice.UseVisualStyleBackColor = false;
            this.buttonSetValueToDevice.Click += new System.EventHandler(this.Btn_SendValuesToDevice);
            // 
            // FormIxnomexParameters
            // 
            this.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(809, 720);
            this.Controls.Add(this.buttonSetValueToDevice);
            this.Controls.Add(this.buttonGetValueFromDevice);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.autoLabelTopStatus);
            this.Controls.Add(this.groupPanel5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormIxnomexParameters";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormProject";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormIxnomexParameters_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.groupPanel5)).EndInit();
            this.groupPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupingGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label autoLabelTopStatus;
        private System.Windows.Forms.Button buttonSave;
        private Syncfusion.Windows.Forms.Tools.GradientPanel groupPanel5;
        private System.Windows.Forms.Button buttonCancel;
        private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl groupingGrid;
        private System.Windows.Forms.AutoCompleteStringCollection autoCompleteBasket;
        private System.Windows.Forms.Button buttonGetValueFromDevice;
        private System.Windows.Forms.Button buttonSetValueToDevice;
    }
}
