/*
 * Extends DataColumn with a flag telling whether the column is plotted on the chart, plus an OIS
 * tag and a DAN tag for naming the column in those exports. The constructors only set the column
 * name and type.
 */
using System;
using System.Data;

namespace brasavel.CustomStandartClasses
{
  /// <summary>
  /// Класс для идентификации столбца по отображаемым на графике кривым,
  /// и простановки соответствующих тегов OIS, DAN
  /// </summary>
  public class DataColumnEx : System.Data.DataColumn
  {
    #region Var
    #endregion

    #region Prop
    /// <summary>
    /// Столбец графика
    /// </summary>
    private bool _isGraph;
    /// <summary>
    /// This flag defaults to false, so a column is not treated as plotted until it is marked.
    /// </summary>
    public bool IsGraph
    {
      get { return _isGraph; }
      set { _isGraph = value; }
    }
    /// <summary>
    /// OIS тег
    /// </summary>
    private string _oisTag = String.Empty;
    /// <summary>
    /// Starts as an empty string rather than null, and a configuration without the tag (null)
    /// leaves it empty, so callers can compare or write it without a null check.
    /// </summary>
    public string OisTag
    {
      get { return _oisTag; }
      set { _oisTag = value ?? String.Empty; }
    }
    /// <summary>
    /// DAN тег
    /// </summary>
    private string _danTag = String.Empty;
    public string DanTag
    {
      get { return _danTag; }
      set { _danTag = value ?? String.Empty; }
    }
    #endregion

    #region Constructors
    public DataColumnEx() { }
    public DataColumnEx(string columnName)
    {
      this.ColumnName = columnName;
    }
    public DataColumnEx(string columnName, System.Type dataType)
    {
      this.ColumnName = columnName;
      this.DataType = dataType;
    }
    #endregion

    #region Methods
    #endregion
  }
}
