namespace InfoPortalEX2.ExportToOISWindow
{
    partial class OisExportTestForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.tbWebServiceUrl = new System.Windows.Forms.TextBox();
            this.TestWebExportButton = new System.Windows.Forms.Button();
            this.tbContent = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbWebServiceUrl
            // 
            this.tbWebServiceUrl.Location = new System.Drawing.Point(58, 209);
            this.tbWebServiceUrl.Name = "tbWebServiceUrl";
            this.tbWebServiceUrl.Size = new System.Drawing.Size(592, 20);
            this.tbWebServiceUrl.TabIndex = 0;
            // 
            // TestWebExportButton
            // 
            this.TestWebExportButton.Location = new System.Drawing.Point(480, 235);
            this.TestWebExportButton.Name = "TestWebExportButton";
            this.TestWebExportButton.Size = new System.Drawing.Size(170, 23);
            this.TestWebExportButton.TabIndex = 1;
            this.TestWebExportButton.Text = "Экспорт тестовой строки";
            this.TestWebExportButton.UseVisualStyleBackColor = true;
            this.TestWebExportButton.Click += new System.EventHandler(this.TestWebExportButton_Click);
            // 
            // tbContent
            // 
            this.tbContent.Location = new System.Drawing.Point(2, 24);
            this.tbContent.Multiline = true;
            this.tbContent.Name = "tbContent";
            this.tbContent.Size = new System.Drawing.Size(648, 179);
            this.tbContent.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-1, 212);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "WS URL:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(-1, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Текст в Base64:";
            // 
            // OisExportTestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(654, 264);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbContent);
            this.Controls.Add(this.TestWebExportButton);
            this.Controls.Add(this.tbWebServiceUrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "OisExportTestForm";
            this.Text = "OisExportTestForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OisExportTestForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox tbWebServiceUrl;
        private System.Windows.Forms.Button TestWebExportButton;
        private System.Windows.Forms.TextBox tbContent;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
