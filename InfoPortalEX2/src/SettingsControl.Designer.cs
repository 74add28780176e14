namespace InfoPortalEX2
{
    partial class SettingsControl
    {
        private System.ComponentModel.IContainer components;
        private brasavel.CustomGUIComponent.TabControlAdvEx _tabControlAdvEx;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._tabControlAdvEx = new brasavel.CustomGUIComponent.TabControlAdvEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._tabControlAdvEx)).BeginInit();
            this.SuspendLayout();
            // 
            // _tabControlAdvEx
            // 
            this._tabControlAdvEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabControlAdvEx.Location = new System.Drawing.Point(0, 0);
            this._tabControlAdvEx.Name = "_tabControlAdvEx";
            this._tabControlAdvEx.Size = new System.Drawing.Size(766, 707);
            this._tabControlAdvEx.TabIndex = 0;
            // 
            // SettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tabControlAdvEx);
            this.Name = "SettingsControl";
            this.Size = new System.Drawing.Size(766, 707);
            ((System.ComponentModel.ISupportInitialize)(this._tabControlAdvEx)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
