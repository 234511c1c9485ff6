/*
 * Wraps one log4net logger, fetched once in the static constructor, behind static helpers that all
 * write at Error level and route their own failures to LogException, which swallows any further
 * error.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using log4net;
using log4net.Config;
using log4net.Repository;
using log4net.Appender;
using log4net.Layout;


namespace Logging
{
	internal class AppLog
	{
		private static ILog logger;


		public static void ConfigureLogging()
		{
			try
			{
				// Loads log4net settings from the application configuration file; run it before
				// the other helpers so their entries reach configured appenders.
				XmlConfigurator.Configure();
			}
			catch (Exception ex)
			{
				LogException("ExceptionLogger", "ConfigureLogFile", ex);
			}
		}

		public static void LogException(string className, string methodName, Exception exception)
		{
			try
			{
				// The empty entry separates each exception record from the previous one.
				logger.Error("");
				logger.Error(className + "->" + methodName + "(): " + exception.Message);
				logger.Error("Stac Strace::" + exception.StackTrace);
			}
			catch (Exception)
			{
			}
		}

		public static void LogDebug(string message)
		{
			try
			{
				// Debug text is written at Error level, so it appears whenever Error is enabled.
				logger.Error("Debug -> " + message);
			}
			catch (Exception ex)
			{
				LogException("ExceptionLogger", "LogDebug", ex);
			}
		}
		public static void LogInformation(string message)
		{
			try
			{
				logger.Error("Information  :: " + message);
			}
			catch (Exception ex)
			{
				LogException("ExceptionLogger", "LogInformation", ex);
			}
		}

		// Static constructor
		static AppLog()
		{
			logger = LogManager.GetLogger("NSFCalendarToICS");
		}
	}
}
