namespace InfoPortalEX2.UserFilterMasterWindow
{
  partial class UserFiltersMasterForm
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

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserFiltersMasterForm));
      this.FiltersCheckedListBox = new System.Windows.Forms.CheckedListBox();
      this.CreateFilterButton = new System.Windows.Forms.Button();
      this.AddToMainFormButton = new System.Windows.Forms.Button();
      this.DeleteFiltersButton = new System.Windows.Forms.Button();
      this.DeleteFromMainFormButton = new System.Windows.Forms.Button();
      this.EditFilterButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // FiltersCheckedListBox
      // 
      this.FiltersCheckedListBox.FormattingEnabled = true;
      resources.ApplyResources(this.FiltersCheckedListBox, "FiltersCheckedListBox");
      this.FiltersCheckedListBox.Name = "FiltersCheckedListBox";
      // 
      // CreateFilterButton
      // 
      resources.ApplyResources(this.CreateFilterButton, "CreateFilterButton");
      this.CreateFilterButton.Name = "CreateFilterButton";
      this.CreateFilterButton.UseVisualStyleBackColor = true;
      this.CreateFilterButton.Click += new System.EventHandler(this.CreateFilterButton_Click);
      // 
      // AddToMainFormButton
      // 
      resources.ApplyResources(this.AddToMainFormButton, "AddToMainFormButton");
      this.AddToMainFormButton.Name = "AddToMainFormButton";
      this.AddToMainFormButton.UseVisualStyleBackColor = true;
      this.AddToMainFormButton.Click += new System.EventHandler(this.AddToMainFormButton_Click);
      // 
      // DeleteFiltersButton
      // 
      resources.ApplyResources(this.DeleteFiltersButton, "DeleteFiltersButton");
      this.DeleteFiltersButton.Name = "DeleteFiltersButton";
      this.DeleteFiltersButton.UseVisualStyleBackColor = true;
      this.DeleteFiltersButton.Click += new System.EventHandler(this.DeleteFiltersButton_Click);
      // 
      // DeleteFromMainFormButton
      // 
      resources.ApplyResources(this.DeleteFromMainFormButton, "DeleteFromMainFormButton");
      this.DeleteFromMainFormButton.Name = "DeleteFromMainFormButton";
      this.DeleteFromMainFormButton.UseVisualStyleBackColor = true;
      this.DeleteFromMainFormButton.Click += new System.EventHandler(this.DeleteFromMainFormButton_Click);
      // 
      // EditFilterButton
      // 
      resources.ApplyResources(this.EditFilterButton, "EditFilterButton");
      this.EditFilterButton.Name = "EditFilterButton";
      this.EditFilterButton.UseVisualStyleBackColor = true;
      this.EditFilterButton.Click += new System.EventHandler(this.EditFilterButton_Click);
      // 
      // UserFiltersMasterForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.EditFilterButton);
      this.Controls.Add(this.DeleteFromMainFormButton);
      this.Controls.Add(this.DeleteFiltersButton);
      this.Controls.Add(this.AddToMainFormButton);
      this.Controls.Add(this.CreateFilterButton);
      this.Controls.Add(this.FiltersCheckedListBox);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "UserFiltersMasterForm";
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.CheckedListBox FiltersCheckedListBox;
    private System.Windows.Forms.Button CreateFilterButton;
    private System.Windows.Forms.Button AddToMainFormButton;
    private System.Windows.Forms.Button DeleteFiltersButton;
    private System.Windows.Forms.Button DeleteFromMainFormButton;
    private System.Windows.Forms.Button EditFilterButton;
  }
}
