using System;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.OMS.Common.Helpers
{
    /// <summary>
    /// Wyliczenie dla różnych sposobów generowania komunikatów programu.
    /// </summary>
    public enum LogExOutputType
    {
        /// <summary>
        /// Nie generuje żadnych informacji dla programu
        /// </summary>
        None = 0,
        /// <summary>
        /// Do silnika logującego do pliku.
        /// </summary>
        File = 1,
        /// <summary>
        /// Do konsoli
        /// </summary>
        Console = 2,
        /// <summary>
        /// Okno komunikatu.
        /// </summary>
        ShowMessage = 4,
    }

    /// <summary>
    /// Contract shared by LogEx and its derived classes. LogEx.Instance is typed as this interface,
    /// so any registered implementation can act as the singleton.
    /// </summary>
    public interface ILogEx
    {
        void HandleException(Exception ex, string errorCaption);
        void LogError(Exception ex, string textFormat, params object[] args);
        void LogStatus(string textFormat, params object[] args);
        void LogDebug(string textFormat, params object[] args);
        DialogResult LogByShowMessage(string messageText, string messageCaption, MessageBoxIcon icon);
        DialogResult ShowMessage(string messageText, string messageCaption, MessageBoxButtons buttons, MessageBoxIcon icon);
        DialogResult ShowMessage(string messageText);

        /// <summary>
        /// Opcje wyjściowe dla logów.
        /// </summary>
        LogExOutputType OutputType { get; }
    }

    /// <summary>
    /// Klasa pełni rolę agregatu do różnych sposobów logowania i wyświetlania komunikatów.
    /// </summary>
    public abstract class LogEx : ILogEx
    {
        /// <summary>
        /// Dostęp do instancji jako singleton, wymagana rejestracja.
        /// </summary>
        public static ILogEx Instance
        {
            // Returns null until a derived class registers itself, for example through
            // ServiceLogEx.RegisterLogExInstanceStatic. Callers must register before first use.
            get { return instance; }
            protected set { instance = value; }
        }

        /// <summary>
        /// Konstruktor wywołuje rejestrację instancji w klasach pochodnych.
        /// </summary>
        protected LogEx()
        {
            // A virtual call from the base constructor runs the derived override before the
            // derived constructor body. Overrides must not depend on fields that the derived
            // constructor sets.
            RegisterLogExInstances();
        }


        private static ILogEx instance;

        /// <summary>
        /// Rejestruje wskazaną instancję jako singleton.
        /// </summary>
        /// <param name="logExInstance"></param>
        protected static void RegisterLogExInstanceStatic(ILogEx logExInstance)
        {
            // The last registration wins, so a later instance replaces an earlier one.
            Instance = logExInstance;
        }

        /// <summary>
        /// Opcje wyjściowe dla logów.
        /// </summary>
        public LogExOutputType OutputType
        {
            get
            {
                // The setting is read once, on first access, and cached for the life of the
                // instance. Later changes to the setting are not picked up.
                if (outputType == null)
                {
                    outputType = Strings.GetEnumValue(BusinessLogic.ApplicationLaunching.AdvancedOption.LogExOutputType, LogExOutputType.None);
                }
                // The value is a flag set, so targets combine. For example, File | Console = 1 + 2
                // = 3 writes to both the file and the console.
                return outputType.Value;
            }
        }
        private LogExOutputType? outputType = null;

        /// <summary>
        /// Ta metoda przeznaczona jest dla przechwytywania totalnych wyjątków w aplikacji.
        /// Zapisuje wyjątek do logu i wyświetla komunikat.
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="errorCaption"></param>
        public virtual void HandleException(Exception ex, string errorCaption)
        {
            // A null exception does nothing. Writing and showing each sit in their own try, so a
            // failed write still shows the message and nothing escapes this last-resort handler.
            if (ex != null)
            {
                try
                {
                    // The exception is written whatever OutputType says.
                    Log.WriteError(ex);
                }
                catch { }

                try
                {
                    // An empty or null caption falls back to "Błąd".
                    string errorBoxCaption = string.IsNullOrEmpty(errorCaption) ? "Błąd" : errorCaption;
                    string messageText = string.Format("Komunikat wyjątku:{0}{1}", Environment.NewLine, ex.Message);
                    // The public ShowMessage forces the ShowMessage flag, so the message is shown
                    // even when OutputType excludes it.
                    ShowMessage(messageText, errorBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch { }
            }
        }
        /// <summary>
        /// Komunikat błędu i ew. szczegóły wyjątku.
        /// Metoda IS NOT thread safe.
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="textFormat"></param>
        /// <param name="args"></param>
        public void LogError(Exception ex, string textFormat, params object[] args)
        {
            // Each target has its own try, so a failure writing to the file does not skip the
            // console.
            if ((OutputType & LogExOutputType.File) == LogExOutputType.File)
            {
                try
                {
                    // With an empty format only the exception is written. When both are given,
                    // both are written, text first.
                    if (!string.IsNullOrEmpty(textFormat)) // logowanie tekstu wskazanego w parametrze
                        Log.WriteError(textFormat, args);

                    if (ex != null) // logowanie przekazanego wyjątku
                        Log.WriteError(ex);
                }
                catch (Exception innerEx)
                {
                    // Logging failures are reported through a message that is shown regardless of
                    // OutputType.
                    ShowMessageWithInnerError("Problem z LogError (LogExOutputType.File)", innerEx, ex, textFormat, args);
                }
            }

            if ((OutputType & LogExOutputType.Console) == LogExOutputType.Console)
            {
                try
                {
                    // string.Format throws FormatException when the format refers to more
                    // arguments than were passed. The catch below reports it.
                    if (!string.IsNullOrEmpty(textFormat))
                        Console.WriteLine(string.Format(textFormat, args));

                    if (ex != null) // logowanie przekazanego wyjątku
                        Console.WriteLine(ex.ToString());
                }
                catch (Exception innerEx)
                {
                    ShowMessageWithInnerError("Problem z LogError (LogExOutputType.Console)", innerEx, ex, textFormat, args);
                }
            }
        }
        /// <summary>
        /// Status task wykonywanych przez programm.
        /// Metoda IS NOT thread safe.
        /// </summary>
        /// <param name="textFormat"></param>
        /// <param name="args"></param>
        public void LogStatus(string textFormat, params object[] args)
        {
            // Same pattern as LogError, with no exception to log. An empty format writes nothing.
            if ((OutputType & LogExOutputType.File) == LogExOutputType.File)
            {
                try
                {
                    if (!string.IsNullOrEmpty(textFormat))
                        Log.WriteStatus(textFormat, args);
                }
                catch (Exception innerEx)
                {
                    ShowMessageWithInnerError("Problem z LogStatus (LogExOutputType.File)", innerEx, null, textFormat, args);
                }
            }

            if ((OutputType & LogExOutputType.Console) == LogExOutputType.Console)
            {
                try
                {
                    if (!string.IsNullOrEmpty(textFormat))
                        Console.WriteLine(string.Format(textFormat, args));
                }
                catch (Exception innerEx)
                {
                    ShowMessageWithInnerError("Problem z LogStatus (LogExOutputType.Console)", innerEx, null, textFormat, args);
                }
            }
        }

        /// <summary>
        /// Szczegółowe informacje przydatne przy rozwoju programu.
        /// Metoda IS NOT thread safe.
        /// </summary>
        /// <param name="textFormat"></param>
        /// <param name="args"></param>
        public void LogDebug(string textFormat, params object[] args)
        {
            // Same pattern as LogStatus. Debug text is written whenever File or Console is
            // configured; there is no separate debug switch.
            if ((OutputType & LogExOutputType.File) == LogExOutputType.File)
            {
                try
                {
                    if (!string.IsNullOrEmpty(textFormat))
                        Log.WriteDebug(textFormat, args);
                }
                catch (Exception innerEx)
                {
                    ShowMessageWithInnerError("Problem z LogDebug (LogExOutputType.File)", innerEx, null, textFormat, args);
                }
            }

            if ((OutputType & LogExOutputType.Console) == LogExOutputType.Console)
            {
                try
                {
                    if (!string.IsNullOrEmpty(textFormat))
                        Console.WriteLine(string.Format(textFormat, args));
                }
                catch (Exception innerEx)
                {
                    ShowMessageWithInnerError("Problem z LogDebug (LogExOutputType.Console)", innerEx, null, textFormat, args);
                }
            }
        }


        /// <summary>
        /// Used to display errors that occurred while logging.
        /// </summary>
        /// <param name="messageCaption"></param>
        /// <param name="innerEx"></param>
        /// <param name="ex"></param>
        /// <param name="textFormat"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private DialogResult ShowMessageWithInnerError(string messageCaption, Exception innerEx, Exception ex, string textFormat, params object[] args)
        {
            // If building the text fails, messageText stays null and the message is still shown
            // under its caption.
            String messageText = null;
            try
            {
                var msg = new System.Text.StringBuilder();
                if (!string.IsNullOrEmpty(textFormat))
                {
                    msg.AppendFormat(textFormat, args);
                    msg.AppendLine();
                }
                if (ex != null)
                    msg.AppendFormat("{0}Szczegóły wyjątku:{0}{1}", Environment.NewLine, ex);

                // innerEx must not be null. Every caller passes the exception it has just caught.
                msg.AppendFormat("{0}Szczegóły błędu z LogError:{0}{1}", Environment.NewLine, innerEx.ToString());
                messageText = msg.ToString();
            }
            catch { }
            // The ShowMessage flag is passed explicitly so that logging failures reach the user
            // even when OutputType excludes ShowMessage.
            return ShowMessage(LogExOutputType.ShowMessage, messageText, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Metoda to kolejne uogólnienie wyświetlania komunikatów, które ma na celu każdorazowe
        /// sprawdzanie wystąpienia opcji:    LogExOutputType.ShowMessage.
        /// </summary>
        public DialogResult LogByShowMessage(string messageText, string messageCaption, MessageBoxIcon icon)
        {
            // Unlike ShowMessage, this honours the configuration. When OutputType lacks
            // ShowMessage, nothing is shown and DialogResult.None is returned.
            return ShowMessage(OutputType, messageText, messageCaption, MessageBoxButtons.OK, icon);
        }

        public DialogResult ShowMessage(string messageText, string messageCaption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Always shows the message, ignoring OutputType.
            return ShowMessage(LogExOutputType.ShowMessage, messageText, messageCaption, buttons, icon);
        }

        public DialogResult ShowMessage(string messageText)
        {
            string messageCaption = "Komunikat";
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.None;
            return ShowMessage(messageText, messageCaption, buttons, icon);
        }
        /// <summary>
        /// Only this overload checks the flag. Derived classes override it to redirect output, as
        /// ServiceLogEx does to the console.
        /// </summary>
        protected virtual DialogResult ShowMessage(LogExOutputType outputTypeLocal, string messageText, string messageCaption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            var result = DialogResult.None;
            if ((outputTypeLocal & LogExOutputType.ShowMessage) == LogExOutputType.ShowMessage)
            {
                // DialogResult.None is returned when nothing is shown, so callers testing for OK
                // must also expect None.
                result = MessageBox.Show(messageText, messageCaption, buttons, icon);
            }

            return result;
        }

        /// <summary>
        /// Rejestracja instancji singletona w klasach pochodnych.
        /// </summary>
        protected virtual void RegisterLogExInstances()
        {
            // No implementation here, singleton registrations are on a per project basis.
        }
    }
}
