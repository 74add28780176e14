/*
 * Saves each page of a PrintDocument as a JPEG file instead of sending it to a printer. Export
 * swaps the document's PrintController for PrintControllerEx, runs Print, and then puts the
 * previous controller back. During Print the framework calls OnStartPrint once, then OnStartPage
 * and OnEndPage for every page, then OnEndPrint. The first opens a small progress form, each
 * OnStartPage gives the page handler a white bitmap to draw on, each OnEndPage saves that bitmap,
 * and the last closes the form. The bitmap, page counter and label are fields shared between these
 * calls.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;


namespace brasavel.Export
{
    //=======================================================
    //       Сохранение в формате Jpeg                      |
    //                                                      |
    //                                                      |
    //=======================================================
    public class ImageExport
    {

        //====Экспорт документа в виде набора рисунков (по одному рисунку для страница)=
        //После вызова   смотрите в папку папку с рисунками
        public void Export(PrintDocument pd, string folder)
        {
            // сохраняем настройки драйвера
            PrintController oldController = pd.PrintController;

            // here we create an instance of our special driver
            PrintControllerEx exc = new PrintControllerEx();
            // Folder must be set before Print runs, because each page's file name is built from it
            // when that page ends.
            exc.Folder = folder;

            // replace a default driver with out own one
            pd.PrintController = exc;

            // and safely launch the document
            try
            {
                pd.Print();
            }
            finally
            {
                // crucial reset the driver back to default
                pd.PrintController = oldController;
            }
        }
    }

    //=======================================================
    //       Контроллер, для сохранения в рисунок           |
    //                                                      |
    //                                                      |
    //=======================================================
    // Класс драйвера для печати. Класс PrintController является базовым
    // для выполнения конвертации в графические файлы
    public class PrintControllerEx : PrintController
    {
        // Форма, которая будет отражать текущий статус.
        private Form repForm = null;

        // Bitmap, в который строится текущая страница
        private Bitmap surf = null;

        // Папка для файлов
        string folder = "";
        public string Folder
        {
            get
            {
                return this.folder;
            }
            set
            {
                this.folder = value;
            }
        }

        // счетчик страниц
        private int countPages = 0;

        // переменная для Визуального отображения номера текущей страницы
        private Label l;

        // Код, вызываемый после формирования страницы. Здесь мы используем код,
        // аналогичный коду стандартного драйвера, сохраняющего страницу в графический буфер,
        // но впоследствии сохраняем его в графический файл.
        public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
        {
            // The counter is reset in OnStartPrint, so pages are numbered from 1 in every run. It
            // is padded to three digits: with folder C:\out, page 3 is saved as
            // C:\out\Page_003.jpg, while page 1000 becomes Page_1000.jpg.
            countPages++;
            
            // обновляем строку состояния
            l.Text = string.Format("Page processing  {0:d3}...", countPages);
            // Refresh repaints the form at once, so the new page number shows while printing is
            // still running.
            repForm.Refresh();

            // Формируем имя файла
            string filename = string.Format(@"{0:s}\Page_{1:d3}.jpg", folder, countPages);

            // Сохроняем рисунок в файл
            surf.Save(filename, System.Drawing.Imaging.ImageFormat.Jpeg);

            // DoEvents lets the progress form and the rest of the application process pending
            // messages between pages.
            Application.DoEvents();
        }

        // Код, вызываемый при формировании Графического буфера, куда строится
        // очередная страница
        //
        // Этот метод следует модифицировать для изменения параметров графического буфера
        // Например, можно изменять его размеры, для получения станиц как большего,
        // так и меньшего размера
        public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
        {
            // PageBounds - это размер страницы, заложенный в PrintDocument,
            // соотвествует листу бумаги
            int Width = e.PageBounds.Width;
            // PageBounds is measured in hundredths of an inch, and the bitmap uses one pixel per
            // unit. A Letter page of 850 by 1100 therefore gives an 850 x 1100 image.
            int Height = e.PageBounds.Height;

            // Создаем буфер графики
            if (surf != null) surf.Dispose();
            surf = new Bitmap(Width, Height);

            // Создаем графический объект для рисования в буфере и заполнения фона
            Graphics surfGraph = Graphics.FromImage(surf);
            // A new Bitmap starts transparent, and JPEG keeps no alpha channel, so the page is
            // painted white first to keep the areas the handler does not draw white in the file.
            surfGraph.FillRectangle(Brushes.White, e.PageBounds);
            
            // на всякий случай отключим сглаживание
            surfGraph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            // The page handler draws through this Graphics, so everything it paints lands in surf,
            // which OnEndPage then saves.
            return surfGraph;
        }

        // Данный метод вызывается непосредственно перед отправкой сформированного задания
        // на печать.
        public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
        {
            // Print always calls this before any page, which matters because OnEndPage uses the
            // form and label created here.
            countPages = 0;

            // Создаем форму
            repForm = new Form();
            // Borderless, topmost and kept out of the taskbar, the form shows only the page-count
            // label.
            repForm.StartPosition = FormStartPosition.CenterScreen;
            repForm.Text = "Запись...";
            repForm.FormBorderStyle = FormBorderStyle.None;
            repForm.Size = new Size(200, 100);
            repForm.ShowInTaskbar = false;
            repForm.TopMost = true;

            //Создаем метку
            l = new Label();
            repForm.Controls.Add(l);
            // The Fill dock set below overrides this size and stretches the label over the whole
            // client area.
            l.Size = new Size(repForm.ClientSize.Width, 20);
            l.BorderStyle = BorderStyle.Fixed3D;
            l.TextAlign = ContentAlignment.MiddleCenter;
            l.Dock = DockStyle.Fill;

            // отображение формы
            repForm.Show();
        }

        // Вызывается при завершении печати
        public override void OnEndPrint(PrintDocument document, PrintEventArgs e)
        {
            // запись завершена. После этого, ваше приложение может прочитать, например,
            // файлы, сформированные в текущем каталоге

            // закрываем форму состояния
            repForm.Hide();
            // Hide, Close and Dispose run after the last page has been saved, so the form is gone
            // before Print returns to Export.
            repForm.Close();
            repForm.Dispose();

            if (surf != null) surf.Dispose();
            surf = null;
        }
    }
}
