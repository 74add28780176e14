/*
 * Holds what is known about one loaded file: its path, header, Beus object and the list of read
 * errors. Each property reads or writes its backing field directly, with no checks. Any part
 * therefore stays null until a loader assigns it, and a later assignment replaces the earlier one.
 */
using System.Windows.Forms;

using Parser;

namespace image
{
    public class ProjectBlock
    {
        private Beus beus;
        private ImageHead ihead;
        /// <summary>
        /// Путь к файлу
        /// </summary>
        private string filename;
        /// <summary>
        /// ошибки при чтении
        /// </summary>
        private ErrorList el;



        /// <summary>
        /// Расшифровка
        /// </summary>
        public Beus Beus
        {
            get { return beus; }
            set { beus = value; }
        }

       
        /// <summary>
        /// Заголовок
        /// </summary>
        public ImageHead ImHead
        {
            get { return ihead; }
            set { ihead = value; }
        }
     

        /// <summary>
        /// Путь к файлу
        /// </summary>
        public string FileName
        {
            get { return filename; }
            set { filename = value; }
        }
        /// <summary>
        /// ошибки при чтении
        /// </summary>
        public ErrorList LError
        {
            get { return el; }
            set { el = value; }
        }

       
    }
}
