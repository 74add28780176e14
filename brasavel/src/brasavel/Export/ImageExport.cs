/*
 * Saves a print document as one JPEG per page by swapping in PrintControllerEx for a single Print
 * call.
 */
using System.Drawing.Printing;
using System.Windows.Forms;

namespace brasavel.Export
{
  /// <summary>
  /// Экспорт отчета в изображения JPEG постранично из TaskReport
  /// </summary>
  public class ImageExport
  {
    public void Export(PrintDocument pd, string folder)
    {
      PrintController OldPrintController = pd.PrintController;
      PrintControllerEx pce = new PrintControllerEx();
      pce.Folder = folder;
      pd.PrintController = pce;

      try
      {
        pd.Print();
      }
      finally
      {
        // The caller's controller is restored after printing, so later ordinary printing from the
        // same document still goes to its original target.
        pd.PrintController = OldPrintController;
      }
    }
    public ImageExport() { }
  }
}
