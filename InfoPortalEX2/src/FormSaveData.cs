/*
 * Runs a settings save inside a wrapper that logs start, elapsed time, working set and any error.
 * The project comes from the tab control's Tag, and the first tab whose first control is a
 * SettingsControl writes it to the configured folder.
 */
using CommonLib;
using image;
using Parser;
using Settings;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Diagnostics;
using System.IO;

namespace InfoPortalEX2
{
    public class FormSaveData : CommuniterModi
    {
        /// <summary>
        /// The compiler fills lineNumber and memberName from the call site, so each log line names
        /// the calling method.
        /// </summary>
        public void LogPerformance(Action action, string actionName, log4net.ILog logger, [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0,
                                 [System.Runtime.CompilerServices.CallerMemberName] string memberName = "")
        {

            DateTime start = DateTime.Now;
            Process proc = Process.GetCurrentProcess();
            logger.Info($"Запуск: {actionName}-{lineNumber}-{memberName}  TIME: " + DateTime.Now.ToString());
            try
            {
                action();

            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so callers never see a failed save.
                logger.Error($"{actionName}-{lineNumber}-{memberName} {Environment.NewLine} {ex?.Message}. {ex?.StackTrace}");
            }
            finally
            {
                // Working set in thousands of bytes: 52,000,000 bytes logs as 52000.
                var mem = (proc.WorkingSet64 / 1000);
                logger.Info($"Завершение: {actionName}-{lineNumber}-{memberName} TIME: " + (DateTime.Now - start).ToString() + " MEM: " + mem);
            }

        }

        public void SaveSettingsToESTToolStripMenuItem(TabControlAdv tc, string startupPath, TabPageAdvCollection tabPageAdvCollection, brasavel.IxnomexEHFParserWrapper.ARHIVE_INFO arhiveInfo)
        {
            LogPerformance(() =>
            {
              try
              {
                ProjectBlock projectBlock;


                if (tc == null)
                {
                    // Leaves only the lambda, so completion is still logged.
                    return;
                }

                // A Tag of another type throws here and is logged.
                projectBlock = (ProjectBlock)tc.Tag;

                if (!System.IO.Directory.Exists(Properties.Settings.Default.FolderSavedSetting))
                {
                    // Combining with an empty string yields startupPath itself.
                    Properties.Settings.Default.FolderSavedSetting = System.IO.Path.Combine(startupPath, "");
                }

                foreach (TabPageAdv item in tabPageAdvCollection)
                {
                    // A tab with no controls throws here; the break means only the first match
                    // saves.
                    if (item.Controls[0] is SettingsControl control)
                    {
                        control?.SaveSettingsToFile(Properties.Settings.Default.FolderSavedSetting, projectBlock, arhiveInfo);
                        break;
                    }
                }
              }
              catch (Exception ex)
              {
                System.Windows.Forms.MessageBox.Show("Не удалось сохранить настройки: " + ex.Message);
                throw;
              }

            }, nameof(SaveSettingsToESTToolStripMenuItem), LoggerIP.Log);



        }
    }
}
