using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;

using DevExpress.XtraEditors;

using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Forms
{
    /// <summary>
    /// Okno podglądu wiadomości tekstowej (tylko do odczytu); tekst XML może być sformatowany
    /// i pokolorowany (znaczniki, atrybuty).
    /// </summary>
    public class MessageViewerForm : XtraForm
    {
        #region Fields

        private RichTextBox richTextBoxMessage;
        private OperationButton operationButtonClose;

        #endregion

        #region Constructors

        /// <summary>
        /// Inicjalizuje okno podglądu wiadomości.
        /// </summary>
        /// <param name="caption">Nagłówek okna.</param>
        /// <param name="message">Wiadomość (lub tekst XML).</param>
        /// <param name="highlightXml">Czy traktować wiadomość jako XML i podświetlić jego składnię.</param>
        /// <param name="showCloseButton">Czy okno ma mieć przycisk zamknięcia.</param>
        public MessageViewerForm(string caption, string message, bool highlightXml, bool showCloseButton)
        {
            Text = caption;
            Icon = CommonViewsFactory.MainIcon;
            Size = new Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;

            richTextBoxMessage = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, WordWrap = !highlightXml, BackColor = SystemColors.Window, Name = "richTextBoxMessage" };
            Controls.Add(richTextBoxMessage);

            operationButtonClose = new OperationButton { Dock = DockStyle.Bottom, Name = "operationButtonClose", Visible = showCloseButton };
            operationButtonClose.SetProperties(new MenuOperationItem { ItemShortcutKey = Keys.Escape, OperationName = "Z&amknij", OperationKind = EnumOperationKind.Cancel, DialogResult = DialogResult.Cancel });
            Controls.Add(operationButtonClose);

            if (highlightXml)
            {
                richTextBoxMessage.Font = new Font(FontFamily.GenericMonospace, 9F);
                richTextBoxMessage.Text = FormatXml(message);
                // Colours are applied once the text box exists on screen.
                Load += (sender, e) => HighlightXml();
            }
            else
            {
                richTextBoxMessage.Text = message;
            }
        }

        #endregion

        #region Methods

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!(operationButtonClose.Visible && operationButtonClose.HandleOnKeyDown(e)))
            {
                base.OnKeyDown(e);
            }
        }

        /// <summary>
        /// Formatuje XML z wcięciami; tekst, który nie jest poprawnym XML, zostaje bez zmian.
        /// </summary>
        private static string FormatXml(string message)
        {
            try
            {
                return XDocument.Parse(message ?? "").ToString();
            }
            catch (Exception)
            {
                return message;
            }
        }

        /// <summary>
        /// Koloruje nazwy znaczników (niebieski), nazwy atrybutów (czerwony) i ich wartości (brązowy).
        /// </summary>
        private void HighlightXml()
        {
            string text = richTextBoxMessage.Text;
            foreach (Match tag in Regex.Matches(text, @"</?\??([\w:.-]+)([^>]*)>"))
            {
                Colorize(tag.Groups[1].Index, tag.Groups[1].Length, Color.Blue);
                foreach (Match attribute in Regex.Matches(tag.Groups[2].Value, @"([\w:.-]+)\s*=\s*(""[^""]*""|'[^']*')"))
                {
                    Colorize(tag.Groups[2].Index + attribute.Groups[1].Index, attribute.Groups[1].Length, Color.Red);
                    Colorize(tag.Groups[2].Index + attribute.Groups[2].Index, attribute.Groups[2].Length, Color.Brown);
                }
            }
            richTextBoxMessage.Select(0, 0);
        }

        private void Colorize(int start, int length, Color color)
        {
            richTextBoxMessage.Select(start, length);
            richTextBoxMessage.SelectionColor = color;
        }

        #endregion
    }
}
