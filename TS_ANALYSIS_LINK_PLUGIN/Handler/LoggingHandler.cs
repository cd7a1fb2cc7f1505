/*
 * Static logger that writes each message passing the level filter to the console and shows it in a
 * message box.
 */
using System;
using System.Windows.Forms;
using TS_ANALYSIS_LINK_PLUGIN.Util;

namespace TS_ANALYSIS_LINK_PLUGIN.Handler
{
    public sealed class LoggingHandler
    {
        private static readonly Object padLock = new Object();
        private static LoggingHandler instance;
        private static LogLevel currentLogLevel = LogLevel.Error;

        public static LogLevel CurrentLogLevel
        {
            get => currentLogLevel;
            set => currentLogLevel = value;
        }

        public static LoggingHandler Instance { 
            get
            {
                Console.WriteLine("getting logging handler");
                lock (padLock)
                {
                    return instance ?? (instance = new LoggingHandler());
                }
            } 
        }
                                  
        private LoggingHandler() { }

        /// <summary>
        /// Lower values are more severe, so a message passes when its level is at or below
        /// CurrentLogLevel. With Warning (2) set, Error and Warning show and Info (3) is dropped;
        /// the default Error shows errors only.
        /// </summary>
        public static void WriteToLog(String message, LogLevel logLevel)
        {
            if(logLevel <= CurrentLogLevel)
            {
                Console.Write(message + "\n\n");
                // MessageBox.Show is modal, so each shown message waits for the user to close the
                // box.
                MessageBox.Show(message);
            }
        }

        public enum LogLevel
        {
            Error = 1,
            Warning = 2,
            Info = 3
        }
    }
}
