using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.Tests.Desktop
{
    /// <summary>
    /// Registers itself as LogEx.Instance: keeps every message and answers each question with Answer.
    /// </summary>
    class AnsweringLogEx : LogEx
    {
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.Yes;
        protected override void RegisterLogExInstances() { RegisterLogExInstanceStatic(this); }
        protected override DialogResult ShowMessage(LogExOutputType outputTypeLocal, string messageText, string messageCaption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Messages.Add(messageText);
            return buttons == MessageBoxButtons.OK ? DialogResult.OK : Answer;
        }
    }

    /// <summary>
    /// Drives the modal windows a step opens: a timer of the test's thread (it ticks inside their modal loop)
    /// hands each newly shown modal window to the handler, which has to close it.
    /// </summary>
    static class Dialogs
    {
        public static void While(Action step, Action<Form> onModal)
        {
            var handled = new HashSet<Form>();
            Exception failure = null;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !handled.Contains(f));
                    if (form == null || !handled.Add(form)) return;
                    try { onModal(form); }
                    catch (Exception exception) { failure = failure ?? exception; }
                    // A window the handler left open would block the test.
                    if (form.Visible && form.DialogResult == DialogResult.None) form.Close();
                };
                timer.Start();
                step();
            }
            if (failure != null) throw new InvalidOperationException("Modal window handler failed", failure);
        }

        /// <summary>A key pressed on a form or control (its OnKeyDown, as with KeyPreview).</summary>
        public static void Press(Control control, Keys keys)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(keys) });
        }

        public static T Get<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static IEnumerable<T> All<T>(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T) yield return (T)(object)child;
                foreach (T inner in All<T>(child)) yield return inner;
            }
        }

        /// <summary>The text of Mono's message box window (it draws the text itself).</summary>
        public static string MessageBoxText(Form messageBox)
        {
            return (string)messageBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(messageBox);
        }

        /// <summary>
        /// Makes the appSettings writable and sets one for the test (the settings are read when used); null removes it.
        /// </summary>
        public static void SetAppSetting(string key, string value)
        {
            var settings = NameValueCollectionExtensions.ConfigurationAppSettings;
            typeof(System.Collections.Specialized.NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, false);
            if (value == null) settings.Remove(key); else settings[key] = value;
        }
    }
}
