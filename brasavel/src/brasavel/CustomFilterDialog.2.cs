/*
 * Lets the user build a one- or two-condition filter on a single column of a grid grouping
 * control, and returns both a RecordFilterDescriptor and a readable filter string. The caller
 * fills the operator and value lists through SetupFilterOptions and SetupColumnsValues, sets
 * GroupingGrid, and puts the column name into the group box text before showing the form. On OK,
 * each row whose operator and value boxes both hold text becomes a text clause and a filter
 * condition. GetFilter and GetFilterCompareOperator decode the same operator index for this. The
 * grid caption is then set to the text, and the dialog closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Grouping;
namespace brasavel
{
	/// <summary>
	/// Description of CustomFilterDialog.
	/// </summary>
	public class CustomFilterDialog : System.Windows.Forms.Form
	{

		/// <summary>
		/// OkButton_Click dereferences this whenever a row is filled, so GroupingGrid must be set
		/// before the user presses OK.
		/// </summary>
		private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl groupingGrid;//<-GridGroupingControl from the main form
		private System.Windows.Forms.Button OkButton;
		private System.Windows.Forms.Button CancelButton;
		private System.Windows.Forms.ComboBox SecondValuesClmnComboBox;
		private System.Windows.Forms.ComboBox FirstValuesClmnComboBox;
		private System.Windows.Forms.ComboBox SecondConditionComboBox;
		private System.Windows.Forms.ComboBox FirstConditionComboBox;
		private System.Windows.Forms.RadioButton OR_RadioButton;
		private System.Windows.Forms.RadioButton AND_RradioButton;

		
		/// <summary>
		/// OkButton_Click fills this: Name gets the group box caption, each filled row adds one
		/// condition, and LogicalOperator is set only when the second row is filled. The textual
		/// form of the same filter goes into FilterString below.
		/// </summary>
		internal Syncfusion.Grouping.RecordFilterDescriptor RecordFilter = new Syncfusion.Grouping.RecordFilterDescriptor();
		//Filter string representation
		internal string FilterString = "";
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Its Text doubles as the filtered column's name: it becomes RecordFilter.Name and the
		/// bracketed name in FilterString, so the caller must set it before OK is pressed.
		/// </summary>
		public System.Windows.Forms.GroupBox CoumnNameGroupBox;
		
		/// <summary>
		/// Constructs CustomFilterDialog. />
		/// </summary>
		public CustomFilterDialog()
		{
			InitializeComponent();
			// With OR checked at start, the AND test in OkButton_Click stays false unless the user
			// switches, so two conditions are joined with OR by default.
			OR_RadioButton.Checked = true;
		}
		/// <summary>
		/// Returns assiciated GridGroupingControl/>.
		/// </summary>
		public GridGroupingControl GroupingGrid
		{
			get
			{
				return this.groupingGrid;
			}
			set
			{
				this.groupingGrid = value;
			}
		}


		/// <summary>
		/// Set's up filter options in combobox controls
		/// </summary>
		/// <param name="filteroptions">filter options string collections/>.</param>
		public void SetupFilterOptions(string[] filteroptions)
		{
			// Both operator boxes get the same list because their SelectedIndex is decoded by
			// GetFilter and GetFilterCompareOperator, whose cases 0 to 5 expect the options in the
			// order equal, not equal, greater, greater or equal, less, less or equal.
			this.FirstConditionComboBox.Items.AddRange(filteroptions);
			this.SecondConditionComboBox.Items.AddRange(filteroptions);
		}
		/// <summary>
		/// Set up column values in combobox controls.
		/// </summary>
		/// <param name="values">column values string collections</param>
		public void SetupColumnsValues(string[] values){
			this.FirstValuesClmnComboBox.Items.AddRange(values);
			this.SecondValuesClmnComboBox.Items.AddRange(values);
			// Both value boxes share one drop-down width equal to the widest value in pixels, so
			// long entries show in full in the open list while the closed box keeps its laid-out
			// size.
			int dropDownWidth = DropDownWidth(values);
			this.FirstValuesClmnComboBox.DropDownWidth = dropDownWidth;
			this.SecondValuesClmnComboBox.DropDownWidth = dropDownWidth;
		}
        /// <summary>
        /// Выбираем размер выпадающего поля. Ищет самую длинную строчку.
        /// </summary>
        /// <param name="values">Строки</param>
		private int DropDownWidth(string[] values){
			// Keeps a running maximum of rendered text widths; an empty array returns 0.
			int width = 0;
			int tmp = 0;
            for (int i = 0; i < values.Length; i++)
            {
                tmp = System.Windows.Forms.TextRenderer.MeasureText(values[i], FirstValuesClmnComboBox.Font).Width;
                if (tmp > width)
                {
                    width = tmp;
                }
            }
			return width;
		}
        /// <summary>
        /// Обработка нажатия кнопки ОК
        /// </summary>
        void OkButton_Click(object sender, EventArgs e)
        {

            //Проверяется наличие первого условия
            if ((FirstConditionComboBox.Text.Length > 0) && (FirstValuesClmnComboBox.Text.Length > 0))
            {

                // With group box text Speed, operator index 2 and value 10, this gives "[Speed] >
                // '10'"; the value is always wrapped in quotes, whatever the column type.
                FilterString = "[" + CoumnNameGroupBox.Text + "]" + GetFilter(FirstConditionComboBox.SelectedIndex, FirstValuesClmnComboBox.Text);
                //Сразу же грузитнем в грид текст релевантный для Русских
                groupingGrid.TopLevelGroupOptions.CaptionText = CoumnNameGroupBox.Text + ": " + GetFilter(FirstConditionComboBox.SelectedIndex, FirstValuesClmnComboBox.Text);
                //А пока грузим для совместимости для английских заголовков
                groupingGrid.TopLevelGroupOptions.CaptionText = FilterString;

                //Устанавливаем имя столбца для фильтра
                RecordFilter.Name = CoumnNameGroupBox.Text;//<-Coz I don't use grid headers
                // If the operator was typed rather than picked, SelectedIndex is -1: the condition
                // then falls back to Equals while GetFilter adds nothing, so the text holds only
                // the bracketed column name.
                RecordFilter.Conditions.Add(GetFilterCompareOperator(FirstConditionComboBox.SelectedIndex), FirstValuesClmnComboBox.Text);
            }
            
            //Проверяется наличие второего условия
            if ((SecondConditionComboBox.Text.Length > 0) && (SecondValuesClmnComboBox.Text.Length > 0))
            {
                // The joiner is added only when the first row produced text, so a lone second
                // condition gets no leading AND or OR. First row > 10 and second row <= 50 with
                // AND give "[Speed] > '10' AND [Speed] <= '50'".
                if (FilterString.Length > 0) FilterString = FilterString + (AND_RradioButton.Checked ? " AND " : " OR ");
                FilterString = FilterString + "[" + CoumnNameGroupBox.Text + "]" + GetFilter(SecondConditionComboBox.SelectedIndex, SecondValuesClmnComboBox.Text);
                //Выводим текст в заголовок группы
                groupingGrid.TopLevelGroupOptions.CaptionText += AND_RradioButton.Checked ? " И " : " ИЛИ " + GetFilter(SecondConditionComboBox.SelectedIndex, SecondValuesClmnComboBox.Text);
                groupingGrid.TopLevelGroupOptions.CaptionText = FilterString;
                // LogicalOperator is set only here, so with a single condition the descriptor
                // keeps its previous operator.
                if (AND_RradioButton.Checked)
                {
                    RecordFilter.LogicalOperator = Syncfusion.Grouping.FilterLogicalOperator.And;
                }
                else
                {
                    RecordFilter.LogicalOperator = Syncfusion.Grouping.FilterLogicalOperator.Or;
                }

                RecordFilter.Name = CoumnNameGroupBox.Text;
                RecordFilter.Conditions.Add(GetFilterCompareOperator(SecondConditionComboBox.SelectedIndex), SecondValuesClmnComboBox.Text);
            }

            //Close up
            DialogResult = DialogResult.OK;
            // Setting DialogResult before closing lets a ShowDialog caller see OK and then read
            // RecordFilter and FilterString.
            Close();
        }
        /// <summary>
        /// Получить строчковый тыпичный вид фильтра.
        /// </summary>
        /// <param name="index">Номер позиции в списке условий фильтрации</param>
        private string GetFilter(int index, string text)
        {
            string filter = "";
            // Any index outside 0 to 5, including -1 for no selection, leaves the result empty.
            switch (index)
            {
                case 0:
                    {
                        filter = " = '" + text + "'";
                        break;
                    }
                case 1:
                    {
                        filter = " <> '" + text + "'";
                        break;
                    }
                case 2:
                    {
                        filter = " > '" + text + "'";
                        break;
                    }
                case 3:
                    {
                        filter = " >= '" + text + "'";
                        break;
                    }
                case 4:
                    {
                        filter = " < '" + text + "'";
                        break;
                    }
                case 5:
                    {
                        filter = " <= '" + text + "'";
                        break;
                    }
                default:
                    { break; }
            }
            return filter;
        }
        /// <summary>
        /// Получить логический оператор фильтрации.
        /// </summary>
        /// <param name="index">Номер позиции в списке условий фильтрации</param>
        private FilterCompareOperator GetFilterCompareOperator(int index)
        {
            // Must stay in step with GetFilter case by case, since both decode the same
            // SelectedIndex; unlike GetFilter, an unknown index maps to Equals rather than to
            // nothing.
            switch (index)
            {
                case 0:
                    {

                        return FilterCompareOperator.Equals;
                    }
                case 1:
                    {
                        return FilterCompareOperator.NotEquals;
                    }
                case 2:
                    {
                        return FilterCompareOperator.GreaterThan;
                    }
                case 3:
                    {
                        return FilterCompareOperator.GreaterThanOrEqualTo;
                    }
                case 4:
                    {
                        return FilterCompareOperator.LessThan;
                    }
                case 5:
                    {
                        return FilterCompareOperator.LessThanOrEqualTo;
                    }
                default:
                    {
                        return FilterCompareOperator.Equals;
                    }
            }
        }

		
		void CancelButton_Click(object sender, EventArgs e)
		{
			// No DialogResult is set here, and a modal form closed this way reports Cancel to
			// ShowDialog; RecordFilter is left untouched.
			Close();
		}
		/// <summary>
		/// Text, position and size of each control come from the form's resources through
		/// ApplyResources, so labels such as the radio button captions are not set in code.
		/// </summary>
		private void InitializeComponent(){
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(CustomFilterDialog));
			this.CoumnNameGroupBox = new System.Windows.Forms.GroupBox();
			this.OR_RadioButton = new System.Windows.Forms.RadioButton();
			this.AND_RradioButton = new System.Windows.Forms.RadioButton();
			this.SecondValuesClmnComboBox = new System.Windows.Forms.ComboBox();
			this.FirstValuesClmnComboBox = new System.Windows.Forms.ComboBox();
			this.SecondConditionComboBox = new System.Windows.Forms.ComboBox();
			this.FirstConditionComboBox = new System.Windows.Forms.ComboBox();
			this.OkButton = new System.Windows.Forms.Button();
			this.CancelButton = new System.Windows.Forms.Button();
			this.CoumnNameGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// CoumnNameGroupBox
			// 
			resources.ApplyResources(this.CoumnNameGroupBox, "CoumnNameGroupBox");
			this.CoumnNameGroupBox.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.CoumnNameGroupBox.Controls.Add(this.OR_RadioButton);
			this.CoumnNameGroupBox.Controls.Add(this.AND_RradioButton);
			this.CoumnNameGroupBox.Controls.Add(this.SecondValuesClmnComboBox);
			this.CoumnNameGroupBox.Controls.Add(this.FirstValuesClmnComboBox);
			this.CoumnNameGroupBox.Controls.Add(this.SecondConditionComboBox);
			this.CoumnNameGroupBox.Controls.Add(this.FirstConditionComboBox);
			this.CoumnNameGroupBox.Name = "CoumnNameGroupBox";
			this.CoumnNameGroupBox.TabStop = false;
			// 
			// OR_RadioButton
			// 
			resources.ApplyResources(this.OR_RadioButton, "OR_RadioButton");
			this.OR_RadioButton.Name = "OR_RadioButton";
			this.OR_RadioButton.TabStop = true;
			this.OR_RadioButton.UseVisualStyleBackColor = true;
			// 
			// AND_RradioButton
			// 
			resources.ApplyResources(this.AND_RradioButton, "AND_RradioButton");
			this.AND_RradioButton.Name = "AND_RradioButton";
			this.AND_RradioButton.TabStop = true;
			this.AND_RradioButton.UseVisualStyleBackColor = true;
			// 
			// SecondValuesClmnComboBox
			// 
			resources.ApplyResources(this.SecondValuesClmnComboBox, "SecondValuesClmnComboBox");
			this.SecondValuesClmnComboBox.FormattingEnabled = true;
			this.SecondValuesClmnComboBox.Name = "SecondValuesClmnComboBox";
			// 
			// FirstValuesClmnComboBox
			// 
			resources.ApplyResources(this.FirstValuesClmnComboBox, "FirstValuesClmnComboBox");
			this.FirstValuesClmnComboBox.FormattingEnabled = true;
			this.FirstValuesClmnComboBox.Name = "FirstValuesClmnComboBox";
			// 
			// SecondConditionComboBox
			// 
			resources.ApplyResources(this.SecondConditionComboBox, "SecondConditionComboBox");
			this.SecondConditionComboBox.FormattingEnabled = true;
			this.SecondConditionComboBox.Name = "SecondConditionComboBox";
			// 
			// FirstConditionComboBox
			// 
			resources.ApplyResources(this.FirstConditionComboBox, "FirstConditionComboBox");
			this.FirstConditionComboBox.FormattingEnabled = true;
			this.FirstConditionComboBox.Name = "FirstConditionComboBox";
			// 
			// OkButton
			// 
			resources.ApplyResources(this.OkButton, "OkButton");
			this.OkButton.Name = "OkButton";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// CancelButton
			// 
			resources.ApplyResources(this.CancelButton, "CancelButton");
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.UseVisualStyleBackColor = true;
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// CustomFilterDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.CoumnNameGroupBox);
			this.Name = "CustomFilterDialog";
			this.CoumnNameGroupBox.ResumeLayout(false);
			this.CoumnNameGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
