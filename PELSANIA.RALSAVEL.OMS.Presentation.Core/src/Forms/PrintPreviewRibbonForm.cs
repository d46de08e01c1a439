/*
 * Shows a print preview of a snapshot of a control, with an optional title above it, and prints it
 * through the standard print dialog. CreateDocument must run first: it draws the control into a
 * bitmap once, then gives the preview control a new PrintDocument. Both the preview and the
 * printer call printDocument_PrintPage, which draws the title and the stored bitmap on a single
 * page. The form owns the bitmap and frees it when disposed.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraPrinting;

using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Forms
{
    /// <summary>
    /// Okno podglądu wydruku komponentu (np. siatki) z tytułem w nagłówku strony; z podglądu
    /// dokument można wydrukować.
    /// </summary>
    public class PrintPreviewRibbonForm : RibbonForm
    {
        #region Fields

        private readonly PrintPreviewControl printPreviewControl;
        /// <summary>
        /// This is a snapshot taken in CreateDocument, so later changes to the control are not
        /// shown.
        /// </summary>
        private Bitmap componentImage;
        private string headerTitle;

        #endregion

        #region Constructors

        /// <summary>
        /// Inicjalizuje obiekt typu <see cref="PrintPreviewRibbonForm" />.
        /// </summary>
        public PrintPreviewRibbonForm()
        {
            Text = "Podgląd wydruku";
            Icon = CommonViewsFactory.MainIcon;
            Size = new Size(800, 600);
            StartPosition = FormStartPosition.CenterParent;

            printPreviewControl = new PrintPreviewControl { Dock = DockStyle.Fill, Name = "printPreviewControl", Zoom = 1.0 };
            var printButton = new Button { Dock = DockStyle.Top, Name = "buttonPrint", Text = "&Drukuj" };
            printButton.Click += printButton_Click;
            Controls.Add(printPreviewControl);
            Controls.Add(printButton);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Tworzy dokument z obrazu komponentu (kontrolki) i tytułu.
        /// </summary>
        /// <param name="component">Komponent do wydruku; musi być kontrolką.</param>
        /// <param name="headerTitle">Tytuł w nagłówku strony.</param>
        /// <returns>false, gdy komponentu nie można wydrukować</returns>
        public bool CreateDocument(IPrintable component, string headerTitle)
        {
            var control = component as Control;
            // A non-control or zero-size component returns false and leaves any earlier document
            // in place.
            if ((control == null) || (control.Width <= 0) || (control.Height <= 0))
            {
                return false;
            }

            this.headerTitle = headerTitle;
            componentImage = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(componentImage, new Rectangle(Point.Empty, control.Size));

            // Without a title, the window caption is used as the document name.
            var printDocument = new PrintDocument { DocumentName = headerTitle ?? Text };
            printDocument.PrintPage += printDocument_PrintPage;
            printPreviewControl.Document = printDocument;
            return true;
        }

        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            var bounds = e.MarginBounds;
            float top = bounds.Top;
            // With no title, the image starts at the top margin.
            if (!string.IsNullOrEmpty(headerTitle))
            {
                using (var font = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold))
                {
                    e.Graphics.DrawString(headerTitle, font, Brushes.Black, bounds.Left, top);
                    // The image starts 1.5 line heights below the title; for example, a 20-unit
                    // font height moves it 30 units down.
                    top += font.GetHeight(e.Graphics) * 1.5F;
                }
            }

            // The component image is scaled down (never up) to the page width.
            float scale = Math.Min(1F, bounds.Width / (float)componentImage.Width);
            // Example: with a 650-unit margin width, a 1300-wide image is scaled by 0.5, while a
            // 400-wide image gives min(1, 1.625) = 1 and keeps its size.
            e.Graphics.DrawImage(componentImage, bounds.Left, top, componentImage.Width * scale, componentImage.Height * scale);
            // Everything is drawn on this one page.
            e.HasMorePages = false;
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            using (var printDialog = new PrintDialog { Document = printPreviewControl.Document, UseEXDialog = true })
            {
                // Without a document (CreateDocument not yet run or failed) no dialog is shown;
                // when a document is set, the dialog's choices go into its printer settings before
                // Print.
                if ((printPreviewControl.Document != null) && (printDialog.ShowDialog(this) == DialogResult.OK))
                {
                    printPreviewControl.Document.Print();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The bitmap is freed only on an explicit dispose, and setting it to null keeps a
            // second dispose from touching it.
            if (disposing && (componentImage != null))
            {
                componentImage.Dispose();
                componentImage = null;
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
