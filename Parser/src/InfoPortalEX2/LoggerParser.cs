/*
 * Holds one shared log4net logger for the parser and, when InitLogger is called, configures
 * log4net from Log4NetParser.config in the application base directory; a missing file or any
 * exception leaves configuration unchanged.
 */
using System;
using System.IO;
using log4net;
using log4net.Config;

namespace InfoPortalEX2  
{  
  public static class LoggerParser
    {
        private static ILog log = LogManager.GetLogger("LOGGER_Parser");
        public static ILog Log { get { return LoggerParser.log; } }
        public static void InitLogger()
        {
            try
            {
                string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log4NetParser.config");
                if (File.Exists(fileName)) { FileInfo info = new FileInfo(fileName); XmlConfigurator.Configure(info); }
            }
            catch (Exception) { }
        }      
    }
}
