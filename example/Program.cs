using System;
using Alvario.Infrastructure.Interfaces;
using Alvario.Modules.Logging.Helper;
using Unity;

namespace Alvario.Modules.Logging.Example
{
    /// <summary>
    /// Does the host program's part: loads the logging module, starts it, logs the text given on
    /// the command line through each job and prints the path of the zip of logs to send.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var message = string.Join(" ", args);

            var container = new UnityContainer();
            container.RegisterType<IDebugModeOperation, DebugModeOperation>();
            new LoggingModule().Register(container);
            var logging = container.Resolve<ILoggingOperation>();
            var controller = (IController)logging;
            controller.Initialize();
            controller.Run();

            var analyticsEvent = new AnalyticsEvent();
            logging.LoggingGa(message);
            logging.LoggingGoogleAnalytics(analyticsEvent, message);
            logging.LoggingGataHub(analyticsEvent, message);
            logging.LoggingMixPanel(analyticsEvent, message);
            logging.LoggingInfo(message);
            logging.LoggingException(new InvalidOperationException(message, new Exception("inner")));

            LoggerCmpc.Current.LogInfo(message);
            LoggersSCFFM.Current.LogInfo(message);
            LoggersSCFFM.Current.WriteToNewFile();
            LoggersSCFFM.Current.LogInfo(message);

            Console.WriteLine(new PrepareLogsToSend().GetZipLogs());
        }
    }
}
