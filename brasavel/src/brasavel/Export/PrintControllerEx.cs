/*
 * Redirects printing into bitmaps: each page is drawn onto a white in-memory image, and that image
 * is saved as a numbered JPEG in Folder. The framework calls the overrides in the order
 * OnStartPrint, then OnStartPage and OnEndPage for each page, then OnEndPrint. A small borderless
 * progress window is created at the start, updated per page and disposed at the end, and the
 * bitmap field carries each page from OnStartPage to OnEndPage.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Drawing.Printing;
using System.Windows.Forms;
namespace brasavel.Export
{
  /// <summary>
  /// Расширенный контроллер для переопределения методов,
  /// необходимых для сохранения каждой страницы в файл любого 
  /// из форматов GDI+
  /// </summary>
  public class PrintControllerEx : PrintController
  {
    #region Var
    // для формы прогресса
    private Form repForm = null;
    private Label l = null;

    private Bitmap surf = null;
    /// <summary>
    /// Reset to zero when each print job starts, so file numbering restarts at 1 for every export.
    /// </summary>
    private int countPages = 0;
    private string folder = "";
    #endregion

    #region Prop
    public string Folder
    {
      set
      {
        folder = value;
      }
      get
      {
        return folder;
      }
    }
    #endregion

    // переопределение окончания вывода страницы
    public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
    {
      // The count is raised before the name is built, so the first page is saved as Page_001.jpg,
      // and any page past 999 gets four digits.
      countPages++;
      // отображая номер записываемого файла
      l.Text = string.Format("Page processing  {0:d3}...", countPages);
      repForm.Refresh();
      string fileName = Path.Combine(folder, string.Format("Page_{0:d3}.jpg", countPages));
      surf.Save(fileName, ImageFormat.Jpeg);
      e.Graphics.Dispose();
      surf.Dispose();
      surf = null;
      // Pumps pending window messages so the progress window can repaint between pages.
      Application.DoEvents();
    }

    // переопределение начала вывода страницы
    public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
    {
      int width = e.PageBounds.Width;
      int height = e.PageBounds.Height;

      // создаём графику для сохранения страниц в файлы
      surf = new Bitmap(width, height);
      // The page bounds, which are in hundredths of an inch, are used directly as pixel
      // dimensions. For an A4 page this gives a bitmap of about 827×1169 pixels. The document's
      // page handler draws onto the Graphics returned here.
      var graphics = Graphics.FromImage(surf);

      // заливаем белым фоном!
      graphics.FillRectangle(Brushes.White, e.PageBounds);
      // With smoothing turned off, lines are drawn without anti-aliasing.
      graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
      return graphics;
    }

    // переопределение начала задания на печать
    public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
    {
      // Zeroing here keeps numbering per job when one controller instance is reused.
      countPages = 0;

      // The progress window must exist before the first OnEndPage, which writes to its label.
      repForm = new Form();
      repForm.StartPosition = FormStartPosition.CenterScreen;
      repForm.Text = "Запись...";
      repForm.FormBorderStyle = FormBorderStyle.None;
      repForm.Size = new Size(200, 100);
      repForm.ShowInTaskbar = false;
      repForm.TopMost = true;

      l = new Label();
      repForm.Controls.Add(l);
      l.Size = new Size(repForm.ClientSize.Width, 20);
      l.BorderStyle = BorderStyle.Fixed3D;
      l.TextAlign = ContentAlignment.MiddleCenter;
      l.Dock = DockStyle.Fill;

      repForm.Show();
    }

    // переопределение окончания задания на печать
    public override void OnEndPrint(PrintDocument document, PrintEventArgs e)
    {
      // The window is hidden, closed and disposed together, so a later job creates a fresh one in
      // OnStartPrint.
      repForm.Hide();
      repForm.Close();
      repForm.Dispose();
    }
  }
}
