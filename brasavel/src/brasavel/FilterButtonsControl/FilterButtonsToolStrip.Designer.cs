namespace brasavel.FilterButtonsControl
{
    partial class FilterButtonsToolStrip
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl;
        public System.Windows.Forms.ToolStrip FBToolStrip;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        private void InitializeComponent()
        {
            this.FBToolStrip = new System.Windows.Forms.ToolStrip();
            this.SuspendLayout();
            // 
            // FBToolStrip
            // 
            this.FBToolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FBToolStrip.Location = new System.Drawing.Point(0, 0);
            this.FBToolStrip.Name = "FBToolStrip";
            this.FBToolStrip.Size = new System.Drawing.Size(503, 28);
            this.FBToolStrip.TabIndex = 0;
            this.FBToolStrip.Text = "toolStrip1";
            // 
            // FilterButtonsToolStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FBToolStrip);
            this.Name = "FilterButtonsToolStrip";
            this.Size = new System.Drawing.Size(503, 28);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
