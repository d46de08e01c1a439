using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList.Columns;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Forms;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Properties;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common
{
    /// <summary>
    /// Klasa fabryki widoków wspólnych, udostępniająca komunikaty, okna dialogowe oraz formularze kontenerów.
    /// </summary>
    public class CommonViewsFactory : IViewsFactory, IDisposable
    {
        #region Properties

        /// <summary>
        /// Obiekt ikony systemowej dla aplikacji.
        /// </summary>
        public static Icon MainIcon
        {
            // The icon depends on the application kind reported by ApplicationLauncher.Instance.
            // This one property serves both application variants.
            get
            {
                //UWAGA!!! NIE MOZE BYC ZADNYCH LOGÓW, OGÓLNIEJ ŻADNYCH ODWOAN DO LOGGERA LUB W OGOLE DO OBIEKTOW O STATUSIE "STATIC"
                return ApplicationLauncher.Instance.IsMZBApplicationKind ? Resources.Main_MZB : Resources.Main_BOK;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Guards containerFormsByTextDictionary. The lock object is readonly, so every lock uses
        /// the same instance even after Dispose sets the dictionary to null.
        /// </summary>
        readonly object containerFormsLockObject = new object();

        /// <summary>
        /// Holds only modeless container forms. Each key is the decorated caption, compared
        /// case-insensitively, so "Orders" and "ORDERS" share one container.
        /// </summary>
        Dictionary<string, Form> containerFormsByTextDictionary = new Dictionary<string, Form>(StringComparer.InvariantCultureIgnoreCase);

        #endregion        

        #region Constructors

        /// <summary>
        /// Inicjalizuje obiekt typu <see cref="CommonViewsFactory" />.
        /// </summary>
        public CommonViewsFactory()
        {
            try
            {
                // A failed UI initialization must not stop construction. The error is logged and
                // the factory is still created.
                UIHelper.InitalizeUIAfterApplicationLaunchForCurrentThread();
            }
            catch(Exception ex)
            {
                // Logging is wrapped as well, so a failing logger cannot make the constructor
                // throw.
                try
                {
                    LogExInstance.LogError(null, "DEBUGGING.* - Błąd w konstruktorze CommonViewsFactory. {0}", ex);
                }
                catch { }
            }
        }

        #endregion

        #region Destructor and IDisposable Impl

        /// <summary>
        /// Finalizuje obiekt typu <see cref="CommonViewsFactory" />.
        /// </summary>
        ~CommonViewsFactory()
        {
            // Finalizator
            Dispose(false);
        }

        /// <summary>
        /// Zwalnia wszystkie zasoby wykorzystywane przez obiekt typu <see cref="CommonViewsFactory" />.
        /// </summary>
        public void Dispose()
        {
            // Zwolnienie wszystkich zasobów zewnętrznych.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Zwalnia wszystkie zasoby wykorzystywane przez obiekt typu <see cref="CommonViewsFactory" />.
        /// </summary>
        /// <param name="disposing">Prawda, jeżeli wykonywana jest operacja <see cref="IDisposable.Dispose()"/> (zamiast wykonania bloku finally).</param>
        protected virtual void Dispose(bool disposing)
        {
            // Forms are managed objects, so they are released only on an explicit Dispose. The
            // finalizer path does nothing.
            if (disposing)
            {
                if (containerFormsByTextDictionary != null)
                {
                    lock (containerFormsLockObject)
                    {
                        // Checked again inside the lock because another thread may have cleared
                        // the dictionary between the first check and taking the lock.
                        if (containerFormsByTextDictionary != null)
                        {
                            Form containerForm = null;

                            // A while loop over First() is used because entries are removed while
                            // the loop runs. A foreach over the dictionary would throw once it is
                            // modified.
                            while (containerFormsByTextDictionary.Any())
                            {
                                var kvp = containerFormsByTextDictionary.First();

                                containerForm = kvp.Value;

                                containerFormsByTextDictionary.Remove(kvp.Key);

                                if (containerForm != null)
                                {
                                    // The handlers are detached first, so the close handlers do
                                    // not run for a form this loop is already disposing.
                                    containerForm.FormClosing -= containerForm_FormClosing;
                                    containerForm.FormClosed -= containerForm_FormClosed;

                                    containerForm.Dispose();
                                    containerForm = null;                                    
                                }
                            }

                            // Once this is null, GetContainerForm cannot serve modeless requests,
                            // so they must not come after Dispose.
                            containerFormsByTextDictionary = null;
                        }
                    }
                }


            }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Pobiera słownik obrazków odpowiadający ikonom służącym do oznaczania statusu realizacji zadania oraz
        /// zbiorczego statusu wykonania i potwierdzenia zadania. Kluczem jest kod statusu składnika, wartością odpowiadający
        /// mu obrazek.
        /// </summary>
        ///<returns> słownik, w którym kluczem jest kod statusu składnika, wartością owpowiadający mu obrazek</returns>
        public static Dictionary<string, Image> GetTaskConfirmationItemStatusImagesByStatusCode()
        {
            // Each call builds a new dictionary with case-insensitive keys, so callers may change
            // their copy. A code not listed here is simply absent, and the indexer throws for it.
            return new Dictionary<string, Image>(StringComparer.InvariantCultureIgnoreCase)
                       {
                           {TaskConfirmationStatusCodes.SWZ_ZAPLANOWANE, Resources.zaplanowane_16x16},
                           {TaskConfirmationStatusCodes.SWZ_WYKONYWANE, Resources.wykonywane_16x16},
                           {TaskConfirmationStatusCodes.SWZ_WYKONANE_SUKCES, Resources.zakonczone_16x16},
                           {TaskConfirmationStatusCodes.SWZ_WYKONANE_OSTRZEZENIE, Resources.ostrzezenie_16x16},
                           {TaskConfirmationStatusCodes.SWZ_WYKONANE_BLAD, Resources.blad_16x16}
                       };
        }

        #endregion

        #region IViewsFactory Members

        /// <summary>
        /// Tworzy główny formularz aplikacji.
        /// </summary>
        /// <returns>Instancja okna głównego.</returns>
        public virtual Form CreateMainForm()
        {
            // Returns null here; a derived factory overrides this to supply the main window.
            return null;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Pobrać instancję obiektu <see cref="ILogEx"/> przechowywanego w głównym loggerze <see cref="LogEx"/>.
        /// </summary>
        public ILogEx LogExInstance
        {
            get
            {
                return LogEx.Instance;
            }
        }
        
        /// <summary>
        /// Wyświelta komunikat (z wykorechystaniem przekazanych parametrów).
        /// </summary>
        /// <param name="messageText">tekst wiadomości komunikatu</param>
        /// <param name="messageCaption">tytuł komunikatu</param>
        /// <param name="buttons">przyciski stanowiące wynik jaki może zwrócić wyświetlony komunikat</param>
        /// <param name="icon">ikona wyświetlonaego komunikatu</param>
        /// <returns>wynik jaki zwrócił użytkownik w wyniku wyświetlania komunikatu</returns>
        public DialogResult ShowMessage(string messageText, string messageCaption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            DialogResult dlgResult = DialogResult.None;
            
            // EXTERNAL - Pobieranie nagłówka okna
            try
            {
                // If decorating the caption fails, the message is still shown with the caption as
                // passed.
                messageCaption = GetWindowCaption(messageCaption);
            }
            catch{}

            // EXTERNAL - Wyświetlenie okna komunikatu
            try
            {
                // Falls back to the standard MessageBox if the DevExpress box throws. If both
                // fail, the result stays DialogResult.None, which callers must treat as no answer.
                dlgResult = XtraMessageBox.Show(messageText, messageCaption, buttons, icon);  
            }
            catch 
            {
                try
                {
                    dlgResult = MessageBox.Show(messageText, messageCaption, buttons, icon);
                }
                catch { }
            }

            return dlgResult;
        }

        /// <summary>
        /// Wyświetla odpowiedni status, na podstawie przekazanych argumentów.
        /// </summary>
        /// <param name="statusMessageType">Rodzaj statusu <see cref="StatusMessageType"/>.</param>
        /// <param name="messageFormat">Format opisu.</param>
        /// <param name="args">Argumenty opisu.</param>
        public void SetStatusMessageByShowMessage(StatusMessageType statusMessageType, string messageFormat, params object[] args)
        {
            // messageFormat goes through string.Format, so literal braces in it must be doubled.
            // The caption is the enum value's description.
            ShowMessage(string.Format(messageFormat, args), EnumHelper.GetEnumDescription(statusMessageType), MessageBoxButtons.OK, UIHelper.GetMessageBoxIcon(statusMessageType));
        }

        /// <summary>
        /// Tworzy łańcuch tekstowy wykorzystywany jako nagłówek okna.
        /// </summary>
        /// <param name="windowCaption">Zawartość nagłówka okna, która zostanie dołączona do nagłówka aplikacji (nagłówek okna nie może być pusty).</param>
        /// <returns>Nagłówek okna</returns>
        public string GetWindowCaption(string windowCaption)
        {
            // The window caption comes first, then the application title, separated by " - ".
            return Strings.Join(" - ", new[] { windowCaption, AssemblyHelper.DefaultTitle });
        }

        /// <summary>
        /// Tworzy formularz (okno), służący do podglądu wiadomości tekstowych (lub tekstu w formacie XML ze zdefiniowaną składnią).
        /// </summary>
        /// <param name="caption">Nagłówek okna formularza.</param>
        /// <param name="message">Wiadomość tekstowa (lub tekst w formacie XML ze zdefiniowaną składnią).</param>
        /// <param name="highlightXml">Wartość logiczna określająca czy tekst wyświetlony na formularzu ma być podświetlny za pomocą składni XML.</param>
        /// <param name="showCloseButton">Wartość logiczna określająca czy formularz ma posiadać przycisk zamknięcia.</param>
        /// <returns>Utworzony formularz.</returns>
        public Form CreateMessageViewerForm(string caption, string message, bool highlightXml, bool showCloseButton)
        {
            return new MessageViewerForm(caption, message, highlightXml, showCloseButton);
        }

        /// <summary>
        /// Tworzy instancję formularza służącego do wykonywania edycji zawartości przekazanego komponentu 
        /// uzupełniając jego tytuł o zmodyfikowany nagłówek aplikacji, a następnie wyświetla okno w trybie modalnym.
        /// </summary>
        /// <typeparam name="TEditControl">Typ kontrolki służącej do edycji.</typeparam>
        /// <param name="childEditControl">Instancja kontrolki służącej do edycji.</param>
        /// <param name="caption">Treść nagłówka okna.</param>
        /// <returns>Wynik wykonania modalnej edycji kontrolki w oknie docelowym.</returns>
        public DialogResult ShowDialogWithEditControl<TEditControl>(TEditControl childEditControl, string caption) 
            where TEditControl : Control, IEditControl
        {
            // ShowDialog returns only after the window closes, and then the using disposes the
            // container form.
            using (EditControlRibbonContainerForm editControlRibbonContainerForm = new EditControlRibbonContainerForm {Text = GetWindowCaption(caption)})
            {
                editControlRibbonContainerForm.DockChildControl(childEditControl);
                return editControlRibbonContainerForm.ShowDialog();
            }
        }

        /// <summary>
        /// Tworzy instancję formularza służącego do prezentowania właściwości obiektu <paramref name="selectedObject"/> 
        /// uzupełniając jego tytuł o zmodyfikowany nagłówek aplikacji, a następnie wyświetla okno w trybie modalnym.
        /// </summary>
        /// <param name="selectedObject">Obiekt, którego właściwości ma prezentować okno.</param>
        /// <param name="caption">Nagłówka okna.</param>
        /// <param name="groupControlText">Nagłówek sekcji właściwości obiektu w oknie.</param>
        /// <param name="subtitleLabelControlText">Treść podtytułu wyświetlanego w oknie (lub wartość null, aby nie wyświetlać tego podtytułu).</param>
        /// <returns>Wynik wykonania wyświetlenia właściwości obiektu w oknie docelowym.</returns>
        public DialogResult ShowPropertiesDialog(object selectedObject, string caption, string groupControlText, string subtitleLabelControlText)
        {
            // The properties control exists only for the length of this dialog and is disposed
            // with it.
            using (PropertiesControl propertiesControl = new PropertiesControl { SelectedObject = selectedObject, SubtitleLabelControlText = subtitleLabelControlText })
            {
                // A null or empty group text keeps the control's default header.
                if (!string.IsNullOrEmpty(groupControlText))
                {
                    propertiesControl.GroupControlText = groupControlText;
                }

                using(EditControlRibbonContainerForm editControlRibbonContainerForm = new EditControlRibbonContainerForm {Text = GetWindowCaption(caption)})
                {
                    editControlRibbonContainerForm.DockChildControl(propertiesControl);
                    return editControlRibbonContainerForm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Tworzy wymagany formularz kontenera <see cref="Form"/> z odpowiednich dostępnych w głównej grupie aplikacji,
        /// uzupełnia jego tytuł o zmodyfikowany nagłówek aplikacji, a następnie tworzy. Wyświetla i ustawia formularz przekazany
        /// w parametrze <paramref name="mdiChildForm"/> jako aktualnie wybraną zakładkę tworzonego kontenera.
        /// W przypadku kiedy formularz kontenera jest już utworzony (można zdefiniować czy jest otwarty na ekranie) wyświetla
        /// właściwy formularz kontenera i ustawia formularz przekazany w parametrze <paramref name="mdiChildForm"/> jako aktualnie 
        /// wybraną w kontenerze zakładkę wyświetlanego formularza kontenera.
        /// </summary>
        /// <param name="mdiChildForm">Formularz, który zostanie utworzony w wyniku wykonania metody.</param>
        /// <param name="containerFormText">Tytuł formularza kontenera odpowiedniego dla formularza okna przekazanego w parametrze <paramref name="mdiChildForm"/></param>
        /// <param name="showDialog">Wartość bool określająca czy formularz kontera ma być wyświetlony jako okno modalne.</param>
        public void ShowMdiChildFormInContainerForm(Form mdiChildForm, string containerFormText, bool showDialog)
        {
            Form containerForm = GetContainerForm(containerFormText, showDialog);

            try
            {
                // MdiParent is set before Show so the child opens inside the container rather than
                // as a separate top-level window.
                mdiChildForm.MdiParent = containerForm;
                mdiChildForm.Show();

                // Each child disposes itself when it closes, so a closed child cannot be shown
                // again.
                mdiChildForm.FormClosed += mdiChildForm_FormClosed;

                // A modeless container that is already visible is not shown again; the new child
                // just appears inside it.
                if (!containerForm.Visible)
                {
                    if (showDialog)
                    {
                        // This call blocks until the container closes. The finally then disposes
                        // it, so modal containers are never reused.
                        containerForm.ShowDialog();
                    }
                    else
                    {
                        containerForm.Show();
                    }
                }
            }            
            finally
            {
                // Modeless containers are not disposed here. They stay registered in the
                // dictionary and are reused.
                if (showDialog)
                {
                    containerForm.Dispose();
                }
            }
        }

        private void mdiChildForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Form mdiChildForm = sender as Form;

            try
            {
                mdiChildForm.FormClosed -= mdiChildForm_FormClosed;
            }
            finally
            {
                // Disposal sits in finally, so the child is freed even if detaching the handler
                // throws.
                mdiChildForm.Dispose();
            }
        }

        /// <summary>
        /// Pobrać formularz kontenera wykorzystywany do wyświetlania jego jako MDI Child.
        /// </summary>
        /// <param name="containerFormText">Wartość wykorzystywana jako tytuł okna formularza kontenera.</param>
        /// <param name="showDialog">Wartoś bool określająca czy formularz kotnera ma być tworzony jako okno modalne.</param>
        /// <returns>Formularz kontenera.</returns>
        public Form GetContainerForm(string containerFormText, bool showDialog)
        {
            // A null caption counts as empty, and the text is trimmed before decoration. So "
            // Orders " and "orders" map to the same container.
            containerFormText = GetWindowCaption((containerFormText == null) ? "" : containerFormText.Trim());

            Form containerForm = null;

            // Modal containers are always new and never cached. Only modeless ones are looked up
            // and stored.
            if (showDialog)
            {
                containerForm = GetContainerFormEx(containerFormText, showDialog);
            }
            else
            {
                // The lookup and the creation run under one lock, so concurrent requests for the
                // same caption get a single form.
                lock (containerFormsLockObject)
                {
                    if (containerFormsByTextDictionary.ContainsKey(containerFormText))
                    {
                        containerForm = containerFormsByTextDictionary[containerFormText];
                    }
                    else
                    {
                        containerForm = GetContainerFormEx(containerFormText, showDialog);
                    }
                }
            }            

            return containerForm;
        }

        private Form GetContainerFormEx(string containerFormText, bool showDialog)
        {
            Form containerForm = new RibbonContainerForm();
            containerForm.Text = containerFormText;
            // Only modeless forms are registered and given close handlers. A modal form returned
            // from GetContainerForm must be disposed by its caller.
            if(!showDialog)
            {
                containerForm.FormClosing += containerForm_FormClosing;
                containerForm.FormClosed += containerForm_FormClosed;
                // Add throws on a duplicate key. GetContainerForm checks ContainsKey under the
                // lock before reaching this.
                containerFormsByTextDictionary.Add(containerFormText, containerForm);
            }

            return containerForm;
        }

        void containerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Form containerForm;

            lock (containerFormsLockObject)
            {
                containerForm = sender as Form;

                if(containerForm != null)
                {
                    // A modal container always closes, even if an earlier handler cancelled the
                    // close.
                    if (containerForm.Modal)
                    {
                        if(e.Cancel)
                        {
                            e.Cancel = false;
                        }
                    }
                    else if (e.CloseReason != CloseReason.ApplicationExitCall && e.CloseReason != CloseReason.WindowsShutDown)
                    {
                        // A modeless container is never closed by the user. The close is cancelled
                        // and the form hidden, so the same instance and its children come back on
                        // the next request.
                        if (!e.Cancel)
                        {
                            e.Cancel = true;
                        }
                        
                        if(containerForm.Visible)
                        {
                            containerForm.Hide();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs only for a close that was not cancelled. It detaches the handlers, drops the
        /// dictionary entry and disposes the form.
        /// </summary>
        void containerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Form containerForm = sender as Form;

            if(containerForm != null)
            {
                containerForm.FormClosing -= containerForm_FormClosing;
                containerForm.FormClosed -= containerForm_FormClosed;

                // The entry is found by the form's current Text, so the caption must stay as
                // registered for the entry to be removed.
                var containerFormText = containerForm.Text;

                if (containerFormsByTextDictionary.ContainsKey(containerFormText))
                {
                    containerFormsByTextDictionary.Remove(containerFormText);
                }

                containerForm.Dispose();
            }
        }

        #endregion

    }

    
}
