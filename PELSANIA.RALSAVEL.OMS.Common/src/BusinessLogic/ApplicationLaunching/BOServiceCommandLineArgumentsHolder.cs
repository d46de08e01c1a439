/*
 * Checks and builds the command line used to start the service. The static entry points each
 * create a short-lived holder whose bag maps switch names ("mode", "by") to values. When
 * launching, the arguments must start with a fixed word followed by switch/value pairs; these are
 * copied into the startup context, and the context's own validity check gives the result. In the
 * other direction, values from a context, or from application settings when no context is given,
 * are written back as a string that starts with the same word. The nested class holds the switch
 * names and the rules for reading and writing one switch.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching
{
    public class BOServiceCommandLineArgumentsHolder
    {
        #region = Properties =

        /// <summary>
        /// Keys are switch names without the "/" prefix. Each instance is filled once by one of the
        /// Fill methods, and each of those methods clears the bag first.
        /// </summary>
        protected Dictionary<string, object> ArgumentsBag { get; private set; }

        #endregion

        #region = Constructors =

        /// <summary>
        /// The constructor is protected, so the static methods below create the instances used
        /// here.
        /// </summary>
        protected BOServiceCommandLineArgumentsHolder()
        {
            // Keys are compared without regard to case, so "mode" and "MODE" are the same key and
            // adding the second one throws.
            ArgumentsBag = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
        }

        #endregion

        #region = Static methods =

        /// <summary>
        /// A null context always gives false. Otherwise the result comes either from parsing the
        /// arguments into the context or from the context's existing state. errorMessage is set
        /// only when parsing runs, silent is false and something went wrong.
        /// </summary>
        public static bool CanServiceApplicationLaunch(BOServiceStarupContext serviceStarupContext, string[] args, bool useCommandLineAruments, bool silent, out string errorMessage)
        {
            errorMessage = null;
            bool result = serviceStarupContext != null;
            if (result)
            {
                if (useCommandLineAruments)
                {
                    result = new BOServiceCommandLineArgumentsHolder().FillArgumentsBagFromArgumentsArray(serviceStarupContext, args, silent, out errorMessage);
                }
                else
                {
                    result = serviceStarupContext.IsValid();
                }
            }
            return result;
        }

        #endregion

        #region = Instance methods =

        /// <summary>
        /// With no context, the values are read from application settings instead. The result
        /// starts with the fixed first word, for example ralsavel /mode "x" /by "y".
        /// </summary>
        public static string GetArgumentsString(BOServiceStarupContext serviceStarupContext)
        {
            BOServiceCommandLineArgumentsHolder boServiceCommandLineArgumentsHolder = new BOServiceCommandLineArgumentsHolder();

            if (serviceStarupContext == null)
            {
                boServiceCommandLineArgumentsHolder.FillArgumentsBagFromConfig(null);
            }
            else
            {
                boServiceCommandLineArgumentsHolder.FillArgumentsBagFromContext(serviceStarupContext);
            }

            return boServiceCommandLineArgumentsHolder.GetArgumentsString();
        }

        private void FillArgumentsBagFromConfig(NameValueCollection configurationAppSettings)
        {
            ArgumentsBag.Clear();

            if (configurationAppSettings == null)
            {
                // A null argument falls back to the process-wide application settings.
                configurationAppSettings = NameValueCollectionExtensions.ConfigurationAppSettings;
            }

            // Null is passed as the default for the setting, and empty or null values are later
            // left out by AddCommandLineArgument.
            ArgumentsBag.Add(PrefixSwitches.SwitchServiceStartupMode, configurationAppSettings.GetString("AppStartAdvancedOption.ServiceStartupMode", null));
            ArgumentsBag.Add(PrefixSwitches.SwitchCreatedBy, configurationAppSettings.GetString("AppStartAdvancedOption.CreatedBy", null));
        }

        private void FillArgumentsBagFromContext(BOServiceStarupContext serviceStarupContext)
        {
            ArgumentsBag.Clear();

            // Both switches are always added, even with empty values, because emptiness is
            // filtered only when the string is built.
            ArgumentsBag.Add(PrefixSwitches.SwitchServiceStartupMode, serviceStarupContext.ServiceStartupMode);
            ArgumentsBag.Add(PrefixSwitches.SwitchCreatedBy, serviceStarupContext.CreatedBy);
        }

        private bool FillArgumentsBagFromArgumentsArray(BOServiceStarupContext serviceStarupContext, string[] args, bool silent, out string errorMessage)
        {
            errorMessage = null;

            bool result = false;

            StringBuilder errorMessageBuilder = new StringBuilder();

            ArgumentsBag.Clear();

            // A null args array is not checked for here and would throw on Length.
            if (args.Length >= 1)
            {
                // The fixed first word is compared ignoring case, so "RALSAVEL" is accepted as well.
                if (firstArgument.Equals(args[0], StringComparison.InvariantCultureIgnoreCase))
                {
                    // Arguments after the first word are read as switch/value pairs: with args = {
                    // "ralsavel", "/mode", "x", "/by" } only index 1 is read, and the trailing "/by"
                    // with no value is skipped.
                    for (int index = 1; index + 1 < args.Length; index+=2)
                    {
                        try
                        {
                            // A switch without the "/" prefix gives a null key, so the Add below
                            // throws and ends the loop.
                            string argumentPrefixSwitch = PrefixSwitches.GetArgumentPrefixSwitch(args[index]);
                            object argumentValue = PrefixSwitches.GetArgumentValue(argumentPrefixSwitch, args[index + 1]);
                            // A repeated switch, such as "/mode a /Mode b", throws on the second
                            // Add. The pairs read before a failure stay in the bag.
                            ArgumentsBag.Add(argumentPrefixSwitch, argumentValue);
                        }
                        catch (Exception e)
                        {
                            if (!silent)
                            {
                                errorMessageBuilder.Append(e);
                                errorMessageBuilder.AppendLine();
                            }
                            // Parsing stops at the first bad pair. The context is still filled
                            // from what was read, so the result can be true while errorMessage is
                            // also set.
                            break;
                        }
                    }

                    // This must run after the loop. A switch that is absent or has an empty value
                    // reaches the context as null.
                    serviceStarupContext.SetProperties(GetNonEmptyValueStringOrNull(PrefixSwitches.SwitchServiceStartupMode), GetNonEmptyValueStringOrNull(PrefixSwitches.SwitchCreatedBy));

                    result = serviceStarupContext.IsValid();
                    if (!result)
                    {
                        if (!silent)
                        {
                            // The context is checked again only to put its state into the message.
                            errorMessageBuilder.AppendFormat(
                                "serviceStarupContext.IsValid(): {0};\r\nserviceStarupContext.ServiceStartupMode: {1};\r\nserviceStarupContext.CreatedBy: {2};",
                                serviceStarupContext.IsValid(),
                                serviceStarupContext.ServiceStartupMode,
                                serviceStarupContext.CreatedBy);
                            errorMessageBuilder.AppendLine();
                        }
                    }
                }
                else if (!silent)
                {
                    // This describes why the first word did not match. The args.Length > 0 guards
                    // are always true inside this branch.
                    errorMessageBuilder.AppendFormat(
                        "args.Length: {0};\r\nargs.Length >= 1: {1};\r\nargs[0]: {2};\r\nfirstArgument.Equals(args[0], StringComparison.InvariantCultureIgnoreCase): {3};",
                        args.Length,
                        args.Length >= 1,
                        args.Length > 0 ? args[0] : "null",
                        args.Length > 0 ? firstArgument.Equals(args[0], StringComparison.InvariantCultureIgnoreCase) : false);
                    errorMessageBuilder.AppendLine();
                }
            }
            else if (!silent)
            {
                errorMessageBuilder.AppendFormat(
                    "args.Length: {0};\r\nargs.Length >= 1: {1};",
                    args.Length,
                    args.Length >= 1);
                errorMessageBuilder.AppendLine();
            }

            // In silent mode errorMessage stays null, even if parsing failed.
            if (!silent && errorMessageBuilder.Length > 0)
            {
                errorMessage = errorMessageBuilder.ToString();
            }

            return result;
        }

        private string GetArgumentsString()
        {
            // The fixed first word starts the string, and each switch with a non-empty value is
            // appended after it.
            StringBuilder argumentsBuilder = new StringBuilder(firstArgument);

            foreach (KeyValuePair<string, object> argument in ArgumentsBag)
            {
                PrefixSwitches.AddCommandLineArgument(argumentsBuilder, argument.Key, argument.Value);
            }

            return argumentsBuilder.ToString();
        }

        private string GetNonEmptyValueStringOrNull(string argumentPrefixSwitch)
        {
            string result = null;
            if (ArgumentsBag.ContainsKey(argumentPrefixSwitch))
            {
                // Formatting with "{0}" turns a null value into "", which is then returned as
                // null.
                result = String.Format("{0}", ArgumentsBag[argumentPrefixSwitch]);
                if (string.IsNullOrEmpty(result))
                {
                    result = null;
                }
            }
            return result;
        }

        private bool HasNonEmptyValue(string argumentPrefixSwitch)
        {
            // This uses the same non-empty rule as GetNonEmptyValueStringOrNull, but returns a
            // flag.
            return ArgumentsBag.ContainsKey(argumentPrefixSwitch) && !string.IsNullOrEmpty(String.Format("{0}", ArgumentsBag[argumentPrefixSwitch]));
        }

        private bool HasNonEmptyValueEx(string argumentPrefixSwitch, bool silent, StringBuilder errorMessageBuilder)
        {
            bool result = HasNonEmptyValue(argumentPrefixSwitch);
            if (!result)
            {
                if (!silent)
                {
                    // The message names the switch with its prefix, for example "/mode".
                    errorMessageBuilder.AppendFormat("Brak wymaganego przełącznika \"{0}{1}\" z niepustą wartością.", PrefixSwitches.Prefix, argumentPrefixSwitch);
                    errorMessageBuilder.AppendLine();
                }
            }
            return result;
        }

        #endregion

        #region - Types -

        private class PrefixSwitches // Prefix Switches Constant
        {
            public const string Prefix = @"/";
            private const string Separator = " ";

            public const string SwitchServiceStartupMode = @"mode"; // @"/".$"mode"  :value
            public const string SwitchCreatedBy = @"by";            // @"/".$"by"    :value

            public static string AddCommandLineArgument(StringBuilder argumentsBuilder, string argumentPrefixSwitch, object argumentValue)
            {
                string strArgument = null;
                // A null value formats to "", so the switch is left out entirely and the method
                // returns null.
                string strValue = String.Format("{0}", argumentValue);
                if (!string.IsNullOrEmpty(strValue))
                {
                    // ("mode", "x") gives  /mode "x" with a leading space. An empty switch name
                    // gives only the quoted value.
                    strArgument = String.Format(" {0}\"{1}\"", string.IsNullOrEmpty(argumentPrefixSwitch) ? null : Prefix + argumentPrefixSwitch + Separator, strValue);
                    if (argumentsBuilder != null)
                    {
                        argumentsBuilder.Append(strArgument);
                    }
                }
                return strArgument;
            }

            public static string GetArgumentPrefixSwitch(string argumentPrefixSwitchString)
            {
                // "/Mode" gives "mode"; "/", "mode" and null give null.
                return !string.IsNullOrEmpty(argumentPrefixSwitchString) && argumentPrefixSwitchString.StartsWith(PrefixSwitches.Prefix) && argumentPrefixSwitchString.Length > PrefixSwitches.Prefix.Length
                    ? argumentPrefixSwitchString.Substring(PrefixSwitches.Prefix.Length).ToLowerInvariant()
                            : null;
            }

            public static object GetArgumentValue(string argumentPrefixSwitch, string argumentValueString)
            {
                object result = null;
                // None of the cases change the value, so every switch gets the raw argument
                // string.
                switch (argumentPrefixSwitch)
                {
                    case PrefixSwitches.SwitchServiceStartupMode:
                        break;
                    case PrefixSwitches.SwitchCreatedBy:
                        break;
                    default:
                        break;
                }
                result = argumentValueString;
                return result;
            }
        }

        /// <summary>
        /// The parser requires this word in args[0], ignoring case, and GetArgumentsString writes
        /// it first.
        /// </summary>
        private static readonly string firstArgument = "ralsavel";
        #endregion
    }
}
