/*
 * Prints each page through a bitmap. Outside Windows, Mono's printer Graphics (libgdiplus on a
 * PostScript surface) clips every DrawString to its layout rectangle without converting that
 * rectangle from page units to points, so text drawn in a rectangle never reaches the paper. Here
 * the page handler draws on a white bitmap of three pixels per page unit, as PrintControllerEx does
 * for the picture export, and the standard controller prints that bitmap on the page.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace brasavel.Export
{
  /// <summary>
  /// Печать страниц через растровое изображение
  /// </summary>
  public class BitmapPrintController : PrintController
  {
    private readonly PrintController printer = new StandardPrintController();
    private Graphics printerGraphics = null;
    private Bitmap surf = null;
    private Graphics surfGraphics = null;

    public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
    {
      printer.OnStartPrint(document, e);
    }

    public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
    {
      printerGraphics = printer.OnStartPage(document, e);
      surf = new Bitmap(e.PageBounds.Width * 3, e.PageBounds.Height * 3);
      surfGraphics = Graphics.FromImage(surf);
      surfGraphics.Clear(Color.White);
      surfGraphics.ScaleTransform(3, 3);
      return surfGraphics;
    }

    public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
    {
      printerGraphics.DrawImage(surf, e.PageBounds);
      printer.OnEndPage(document, e);
      surfGraphics.Dispose();
      surf.Dispose();
    }

    public override void OnEndPrint(PrintDocument document, PrintEventArgs e)
    {
      printer.OnEndPrint(document, e);
    }
  }
}
