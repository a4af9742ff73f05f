/*
 * Wraps one named log4net logger and turns exceptions, Error objects and plain messages into log
 * entries. The constructor fetches the logger and then loads the XML configuration, so every new
 * instance reconfigures log4net. The Exception and Error methods write a blank separator line, the
 * message and the stack trace, and recurse into inner exceptions or InnerError items. They also
 * return the messages joined as " || " segments. Failures inside a method are either logged
 * through another LogError overload or dropped, so logging errors are not thrown back to callers.
 */
namespace Logger
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Web;
    using log4net;
    using System.Web.Services.Protocols;

    /// <summary>
    /// This class is implementation of log4net().
    /// </summary>
    public class ExceptionLogger
    {
        #region Declarations

        /// <summary>
        /// Log4Net object to logging
        /// </summary>
        private ILog m_objLogFile;

        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        public ExceptionLogger(string LoggerName)
        {
            // Must run before ConfigureLogFile, because a configuration failure is logged through
            // this same field, which would otherwise still be null.
            m_objLogFile = LogManager.GetLogger(LoggerName);
            ConfigureLogFile();
        }

        /// <summary>
        /// Loads the log file configuration in the program
        /// </summary>
        private void ConfigureLogFile()
        {
            try
            {
                // With no arguments, reads the log4net section of the application's configuration
                // file. It applies to the whole repository, so each new ExceptionLogger reloads
                // it.
                log4net.Config.XmlConfigurator.Configure();  // To get the config
            }
            catch (Exception exConfigErr)
            {
                this.LogError("ExceptionLogger", "ConfigureLogFile", exConfigErr);
            }
        }

        /// <summary>
        /// This method logs the Error object in the LogFile .
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public string LogErrorObj(string ClassName, string MethodName, Error objError)
        {
            // Starts as null, and C# treats a null operand of + as empty, so the first += yields
            // only the appended text. Example: an Error with Message "A" and nothing nested
            // returns " || A || ".
            string strErr = null;
            try
            {
                if (objError != null)
                {
                    LogError(ClassName, MethodName, objError.Message);

                    strErr += " || " + objError.Message + " || ";

                    if (objError.InnerException != null)
                    {
                        // Each nested result is wrapped in another pair of separators. With an
                        // InnerException whose message is "B", the return becomes " || A ||  ||
                        // || B ||  || ".
                        string strInnerEx = LogError(ClassName, MethodName + "->InnerEx", objError.InnerException);
                        strErr += " || " + strInnerEx + " || ";
                    }

                    if (objError.InnerError != null)
                    {
                        foreach (var item in objError.InnerError)
                        {
                            // Exact type test: only items whose runtime type is Error itself
                            // recurse through this method. Anything else, including subclasses of
                            // Error, is cast to Exception. If that cast throws, the catch below
                            // logs it, the remaining items are skipped and the text gathered so
                            // far is still returned.
                            if (item.GetType() == typeof(Error))
                            {
                                // Recursion re-enters the Synchronized lock on this instance.
                                // Monitor locks are reentrant on the same thread, so nested Error
                                // trees don't deadlock.
                                string strInnerEx = LogErrorObj(ClassName, MethodName, (Error)item);
                                strErr += " || " + strInnerEx + " || ";
                            }
                            else
                            {
                                string strInnerEx = LogError(ClassName, MethodName, (Exception)item);
                                strErr += " || " + strInnerEx + " || "; 
                            }
                        }
                    }
                }
            }
            catch (Exception exError)
            {
                LogError(ClassName, MethodName, exError);
            }

            return strErr;
        }
        
        /// <summary>
        /// This method logs the Fatal Error in the LogFile .
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void LogFatal(string p_ClassName, string p_MethodName, Exception p_ExObj)
        {
            try
            {
                // Banner lines bracket the entry. Unlike LogError, only the outermost exception is
                // written, with no blank separator and no inner chain.
                m_objLogFile.Fatal("----------------------FATAL--------------------");

                // Exact type match, so a subclass of SoapException takes the plain-message branch.
                // When Detail is null, Message is used instead.
                if (p_ExObj.GetType() == typeof(SoapException))
                {
                    // SOAP Exception
                    m_objLogFile.Fatal(p_ClassName + " -> " + p_MethodName + "() : " + (((SoapException)p_ExObj).Detail != null ? ((SoapException)p_ExObj).Detail.InnerText : p_ExObj.Message));
                }
                else
                {
                    // any other Exception
                    m_objLogFile.Fatal(p_ClassName + " -> " + p_MethodName + "() : " + p_ExObj.Message);
                }
                this.m_objLogFile.Fatal("Stack Strace :: " + p_ExObj.StackTrace);
                m_objLogFile.Fatal("----------------------FATAL--------------------");
            }
            catch (Exception ex)
            {
                this.LogError("ExceptionLogger", "LogFatal", ex);
            }
        }

        /// <summary>
        /// This method logs the Exception in the LogFile .
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public string LogError(string p_ClassName, string p_MethodName, Exception p_ExObj)
        {
            string strErr = null;
            try
            {
                // The blank entry separates this exception from earlier ones. Each inner exception
                // adds its own separator through the recursion below.
                m_objLogFile.Error("");

                // SOAP Exception
                if (p_ExObj.GetType() == typeof(SoapException))
                {
                    // Detail is an XML node. Its InnerText is joined to Message with ":Or:", and
                    // the result goes both to the log and into the returned string. An empty
                    // string stands in for Detail when it is null.
                    string strDetail = ((SoapException)p_ExObj).Detail != null ? ((SoapException)p_ExObj).Detail.InnerText : "";
                    m_objLogFile.Error(p_ClassName + " -> " + p_MethodName + "() : '" + strDetail + ":Or:" + ((SoapException)p_ExObj).Message + "'");
                    strErr = strErr + " || '" + strDetail + ":Or:" + ((SoapException)p_ExObj).Message + "' || ";
                }
                else
                {
                    // any other Exception
                    m_objLogFile.Error(p_ClassName + " -> " + p_MethodName + "() : " + p_ExObj.Message);
                    strErr = strErr + " || " + p_ExObj.Message + " || ";
                }

                m_objLogFile.Error("Stack Strace :: " + p_ExObj.StackTrace);

                // Walks the InnerException chain one level per call, each level adding its message
                // and stack trace. For outer message "X" and inner "Y", the result is " || X ||
                // ||  || Y ||  || ".
                if (p_ExObj.InnerException != null)
                {
                    string strErr2 = LogError(p_ClassName, p_MethodName, p_ExObj.InnerException);
                    strErr = strErr + " || " + strErr2 + " || ";
                }
            }
            catch (Exception exlog)
            {
                // A null p_ExObj throws before strErr is set, so this logs that failure's message
                // and the method returns null.
                LogError("ExceptionLogger", "LogError-1", exlog.Message);
            }

            return strErr;
        }

        /// <summary>
        /// This method logs the Error Info in the LogFile .
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void LogError(string p_ClassName, string p_MethodName, string p_ErrorMsg)
        {
            // Innermost fallback of the class: any failure here is swallowed and nothing is
            // logged.
            try
            {
                m_objLogFile.Error("");
                this.m_objLogFile.Error(p_ClassName + " -> " + p_MethodName + "() : " + p_ErrorMsg);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This method logs the Exception in the LogFile .
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void LogError(string p_ClassName, string p_MethodName, string p_ErrorMsg, Exception p_ExObj)
        {
            try
            {
                m_objLogFile.Error("");
                this.m_objLogFile.Error(p_ClassName + " -> " + p_MethodName + "() : " + p_ErrorMsg);

                // Adds the full exception entry after the caller's message and discards the
                // returned text. Calling another Synchronized method here relies on the same
                // reentrant instance lock.
                LogError(p_ClassName, p_MethodName, p_ExObj);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This method logs the Error object in the LogFile .
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void LogErrorObj(string p_ClassName, string p_MethodName, string p_ErrorMsg, Error objError)
        {
            try
            {
                m_objLogFile.Error("");
                this.m_objLogFile.Error(p_ClassName + " -> " + p_MethodName + "() : " + p_ErrorMsg);

                LogErrorObj(p_ClassName, p_MethodName, objError);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This method logs the Warning in the LogFile .
        /// </summary>
        public void LogWarning(string p_Info)
        {
            try
            {
                // Not Synchronized, unlike the Error-level methods. The text is wrapped in single
                // quotes, and a null p_Info logs as '' because concatenation treats null as empty.
                m_objLogFile.Warn("'" + p_Info + "'");
            }
            catch (Exception ex)
            {
                LogError("ExceptionLogger", "LogWarning", ex);
            }
        }

        /// <summary>
        /// This method logs the Info in the LogFile .
        /// </summary>
        public void LogInformation(string p_Info)
        {
            try
            {
                m_objLogFile.Info("'" + p_Info + "'");
            }
            catch (Exception ex)
            {
                LogError("ExceptionLogger", "LogInformation", ex);
            }
        }

        /// <summary>
        /// This method logs the Debug Info in the LogFile .
        /// </summary>
        public void LogDebug(string p_DebugInfo)
        {
            try
            {
                m_objLogFile.Debug("'" + p_DebugInfo + "'");
            }
            catch (Exception ex)
            {
                LogError("ExceptionLogger", "LogDebug", ex);
            }
        }


        /// <summary>
        /// This method logs the Exception in the LogFile .
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public string LogDebug(string p_ClassName, string p_MethodName, Exception p_ExObj)
        {
            string strErr = null;

            try
            {
                m_objLogFile.Error("");

                // SOAP Exception
                if (p_ExObj.GetType() == typeof(SoapException))
                {
                    string strDetail = ((SoapException)p_ExObj).Detail != null ? ((SoapException)p_ExObj).Detail.InnerText : "";
                    m_objLogFile.Error(p_ClassName + " -> " + p_MethodName + "() : '" + strDetail + ":Or:" + ((SoapException)p_ExObj).Message + "'");
                    strErr = strErr + " || '" + strDetail + ":Or:" + ((SoapException)p_ExObj).Message + "' || ";
                }
                else
                {
                    // any other Exception
                    m_objLogFile.Error(p_ClassName + " -> " + p_MethodName + "() : " + p_ExObj.Message);
                    strErr = strErr + " || " + p_ExObj.Message + " || ";
                }

                // Only the stack trace is written at Debug level. The separator and message lines
                // above go out at Error level, so they still appear when Debug is filtered out.
                m_objLogFile.Debug("Stack Strace :: " + p_ExObj.StackTrace);

                if (p_ExObj.InnerException != null)
                {
                    // Recurses through LogDebug, so inner exceptions also get Error-level messages
                    // with Debug-level stack traces. The returned string has the same " || " shape
                    // as LogError's.
                    string strErr2 = LogDebug(p_ClassName, p_MethodName, p_ExObj.InnerException);
                    strErr = strErr + " || " + strErr2 + " || ";
                }
            }
            catch (Exception ex)
            {
                LogError("ExceptionLogger", "LogDebug-1", ex.Message);
            }

            return strErr;
        }
    }
}
