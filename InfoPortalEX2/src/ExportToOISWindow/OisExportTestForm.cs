/*
 * Sends the text in the content box to the web service at the address in the URL box, using
 * AnonymousFileSave under the fixed name TestString.xml. It reports success or failure in a
 * message box. The address comes from the shared application setting and is saved back to it on
 * close.
 */
using System;
using System.Windows.Forms;
using brasavel;
using brasavel.ExporterToOIS;
using InfoPortalEX2.Properties;

namespace InfoPortalEX2.ExportToOISWindow
{
    public partial class OisExportTestForm : Form
    {
        public OisExportTestForm()
        {
            this.InitializeComponent();

            // Preloaded sample content that the user can edit; it is sent trimmed, as it appears
            // in the box.
            this.tbContent.Text = "eJx7v3u/jX1Fbo5CWWpRcWZ+nq2SoZ6BkkJqXnJ+SmZeuq1SeWZeSn55sa6hkamhkr0dL5dNYGlqUaUCUE9esVVFcaatUkZJSYGVvn55ebleubFeflG6vpGBgaF+hK9PcHJGam6ibmZecUliXnKqElxXCmFdSkC7FBRsSlKLS+xs9MEU0HJ9sO12AIPRPGQ=";
            this.tbWebServiceUrl.Text = Properties.Settings.Default.WebServiceUrl;
        }

        private void TestWebExportButton_Click(object sender, EventArgs e)
        {
            var content = this.tbContent.Text.Trim();
            MessageBox.Show("Тестовая строка:  \n" + content, @"Отправка тестовой строки.");

            try
            {
                // A new client is created on every click. Any exception from creating it or from
                // the call ends in the generic failure message, with no detail shown.
                var client = new WebServiceClient<IOisWebServiceClientChannel>(this.tbWebServiceUrl.Text.Trim());
                client.Channel.AnonymousFileSave("TestString.xml", content);

                MessageBox.Show(@"Строка успешно передана.");
            }
            catch (Exception)
            {
                MessageBox.Show(@"Передача не удалась.");
            }
        }

        private void OisExportTestForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The same setting is read by the export window.
            Properties.Settings.Default.WebServiceUrl = this.tbWebServiceUrl.Text.Trim();
            Properties.Settings.Default.Save();
        }
    }
}
