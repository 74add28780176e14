/*
 * Exposes one shared log4net logger named "LOGGER_INFOPORTALII"; InitLogger loads the XML
 * configuration from the application config file and must run before logging produces output.
 */
using log4net;
using log4net.Config;

namespace brasavel
{
    public static class LoggerIC
    {
        #region зона полей

        private static log4net.ILog log = log4net.LogManager.GetLogger("LOGGER_INFOPORTALII");

        #endregion

        #region зона свойств

        public static ILog Log
        {
            get { return log; }
        }

        #endregion

        #region зона методов

        public static void InitLogger()
        {
            log4net.Config.XmlConfigurator.Configure();
        }

        #endregion
    }
}
