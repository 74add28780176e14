/*
 * Sends the text box content as a single file named TestString.xml to the web service at the
 * entered address and reports success or failure in a message box. The address is loaded from and
 * saved back to the same application setting the export form uses.
 */
using System;
using System.Windows.Forms;
using brasavel;
using brasavel.ExporterToOIS;

namespace InfoPortalEX2.ExportToOISWindow
{
    public partial class OisExportTestForm : Form
    {
        public OisExportTestForm()
        {
            InitializeComponent();
            // Prefilled sample content; it is sent exactly as shown in the box, trimmed and
            // without decoding.
            tbContent.Text = @"eJx7v3u/jX1Fbo5CWWpRcWZ+nq2SoZ6BkkJqXnJ+SmZeuq1SeWZeSn55sa6hkamhkr0dL5dNYGlqUaUCUE9esVVFcaatUkZJSYGVvn55ebleubFeflG6vpGBgaF+hK9PcHJGam6ibmZecUliXnKqElxXCmFdSkC7FBRsSlKLS+xs9MEU0HJ9sO12AIPRPGQ=";
            tbWebServiceUrl.Text = InfoPortalEX2.Properties.Settings.Default.WebServiceUrl;            
        }        

        private void TestWebExportButton_Click(object sender, EventArgs e)
        {
            string strContent = tbContent.Text.Trim();
            MessageBox.Show("Тестовая строка:  \n" + strContent, "Отправка тестовой строки.");

            // Any exception, including a malformed address, ends in the same failure message and
            // its details are discarded.
            try
            {
                WebServiceClient<IOisWebServiceClientChannel> client = new WebServiceClient<IOisWebServiceClientChannel>(tbWebServiceUrl.Text.Trim());
                client.Channel.AnonymousFileSave("TestString.xml", strContent);
                MessageBox.Show("Строка успешно передана.");
            }
            catch (Exception)
            {
                MessageBox.Show("Передача не удалась.");
            }
        }

        private void OisExportTestForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.WebServiceUrl = tbWebServiceUrl.Text.Trim();
            Properties.Settings.Default.Save();
        }
    }
}
