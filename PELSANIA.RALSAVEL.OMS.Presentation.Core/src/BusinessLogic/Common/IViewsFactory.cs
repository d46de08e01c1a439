using System;
using System.Windows.Forms;

using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common
{
    /// <summary>
    /// Interfejs fabryki dostarczającej formularze i kontrolki w celu odwołania się do nich z formularza MainForm
    /// i do operowania nad nimi wg indywidualnych rozwiązań
    /// </summary>
    public interface IViewsFactory : IDisposable
    {
        /// <summary>
        /// Tworzy instancję formularza głównego
        /// </summary>
        /// <returns>Formularz główny</returns>
        Form CreateMainForm();

        /// <summary>
        /// Zwraca LogEx - ewentualnie dając dostęp do ustawień
        /// </summary>
        ILogEx LogExInstance { get; }

        /// <summary>
        /// Pokazuje komunikat - zwraca DialogResult - można zastąpić inną implementacją
        /// </summary>
        /// <param name="messageText">Treść komunikatu</param>
        /// <param name="messageCaption">Tytuł komunikatu</param>
        /// <param name="buttons">Przyciski komunikatu</param>
        ///<param name="icon">Ikona komunikatu Windows</param> 
        /// <returns>Wynik przycisku wybranego przez operatora</returns>
        DialogResult ShowMessage(string messageText, string messageCaption,
            System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon);

        /// <summary>
        /// Ustawia StatusMessage z wykorzystaniem funkcjonalności "pokazuj komunikat jeżeli niewłączone"
        /// </summary>
        /// <param name="statusMessageType">Poziom (typ / kategoria) komunikatu</param>
        /// <param name="messageFormat">Treść komunikatu - jako format string</param>
        /// <param name="args">Argumenty funkcji string.Format</param>
        void SetStatusMessageByShowMessage(StatusMessageType statusMessageType, string messageFormat, params object[] args);

        /// <summary>
        /// Bierze nagłówek okna i ewentualnie ubiera go w prefiks / prefiksy / przyrostki / informacje z paska tytułowego
        /// </summary>
        /// <param name="windowCaption">Treść bieżącego ustawienia możliwego nagłówka okna</param>
        /// <returns>Przerobiony caption okna</returns>
        string GetWindowCaption(string windowCaption);

        /// <summary>
        /// Tworzy nowy formularz wyświetlający tekst bez możliwości zapisu.
        /// </summary>
        /// <param name="caption">Tytuł formularza</param>
        /// <param name="message">Wiadomość do wyświetlenia</param>
        /// <param name="highlightXml">
        /// Informacja o tym czy wiadomość traktować jako plik XML i przez to powinna być wyświetlona z kolorowaniem składni
        /// </param>
        /// <param name="showCloseButton">
        /// Informacja o dodaniu przycisku Close na formularzu (czy tego chcemy czy nie)
        /// </param>
        /// <returns>Formularz z wiadomością gotowy do pokazania</returns>
        Form CreateMessageViewerForm(string caption, string message, bool highlightXml, bool showCloseButton);

        /// <summary>
        /// Bierze podrzędny kontrol implementujący interface IEditControl i pakuje go w formularz
        /// a więc daje na wyjściu gotowe do pokazania okno
        /// Zawiera w sobie również SetParentFormProperties i różne zabezpieczenia
        /// </summary>
        /// <typeparam name="TEditControl">Kontrol, który chcemy zapakować w okno (formularz)</typeparam>
        /// <param name="childEditControl">Dostarczony kontrol równocześnie implementujący interface IEditControl</param>
        /// <param name="caption">Tytuł okna</param>
        /// <returns>Wynik dialogu</returns>
        DialogResult ShowDialogWithEditControl<TEditControl>(TEditControl childEditControl, string caption)
           where TEditControl : Control, IEditControl;

        /// <summary>
        /// Pokazuje Dialog z właściwościami jakiegoś obiektu - na przykład wybrany mailing można obejrzeć za pomocą tego dialogu.
        /// </summary>
        /// <param name="selectedObject">Obiekt, którego właściwości chcemy przeanalizować / zobaczyć / pokazać w oknie dialogowym</param>
        /// <param name="caption">Tytuł okna dialogowego z właściwościami</param>
        /// <param name="groupControlText">Tekst przewodni nad prezentacją właściwości w okienku</param>
        /// <param name="subtitleLabelControlText">Tekst w nagłówku (pod obrazkiem) informacyjnym w oknie dialogowym z właściwościami</param>
        /// <returns>Wynik dialogu</returns>
        DialogResult ShowPropertiesDialog(object selectedObject, string caption, string groupControlText, string subtitleLabelControlText);

        /// <summary>
        /// Bierze gotowy child MDI - nie ContainerForm - ContainerForm będzie wybrane albo utworzone w tym miejscu.
        /// </summary>
        /// <param name="mdiChildForm">Formularz który ma być zawarty / osadzony w MDIContainer (MainForm lub ChildForm z arbitralną pozycją w głównym interfejsie)</param>
        /// <param name="containerFormText">Tytuł okna pod który chcemy zawrzeć mdiChildForm</param>
        /// <param name="showDialog">Informacja o trybie modalnym / niemodalnym prezentacji mdiChildForm</param>
        void ShowMdiChildFormInContainerForm(Form mdiChildForm, string containerFormText, bool showDialog);

        /// <summary>
        /// Udostępnia opakowanie okna gotowe na przyjęcie 
        /// jakiejś funkcjonalności, którą to ono będzie prezentować.
        /// </summary>
        /// <param name="containerFormText">Tytuł opakowania okna.</param>
        /// <param name="showDialog">Informacja o trybie modalnym / niemodalnym opakowania</param>
        /// <returns>Formularz opakowania</returns>
        Form GetContainerForm(string containerFormText, bool showDialog);
    }

    /// <summary>
    /// Opisuje / wyszczególnia nam numery obrazów w poszczególnych kolekcjach obrazów:
    /// Main_IL_16x16, Main_IL_32x32, Main_IL_32x32Ext
    /// pomoże w operowaniu na ContextMenu
    /// </summary>
    public enum ImageIndexesOfImageCollectionsForRibbon
    {
        /// <summary>
        /// W ImageCollections reprezentuje brak elementu (np. menu kontekstowe bez ikony).
        /// </summary>
        Empty_Common = -1
    }
}
