// Stands in for Syncfusion (Syncfusion Essential Studio): namespaces the project's files import but take no type from.
namespace Syncfusion.Grid { }
namespace Syncfusion.Runtime.Serialization { }
namespace Syncfusion.Globalization { }
namespace Syncfusion.Data { }
namespace Syncfusion.XlsIO.ChartSerialization { }
namespace Syncfusion.Windows.Forms.Grid.Grouping.Serializer { }
namespace Syncfusion.Grouping.Summary { }
namespace Syncfusion.Windows.Forms.Printing { }
