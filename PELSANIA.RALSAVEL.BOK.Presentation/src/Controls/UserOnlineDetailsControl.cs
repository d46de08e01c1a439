/*
 * Edits a UserOnline record. The setter copies the record's fields into the DevExpress editors,
 * the getter copies the edited values back into the same object, and DoSave validates the editors
 * before passing the object to FirmAndUserOnlineLogicScriptCaller. The constructor attaches
 * validation rules to the editors that InitializeComponent created. The checkbox controls the
 * tax-number editor: checking it enables the editor, and unchecking it disables and empties it.
 * Two read-only flags are combined, so the email editor stays locked while either flag is set.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.BOK.Presentation.Properties;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using DevExpress.XtraEditors;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    public partial class UserOnlineDetailsControl : BaseEditControl
    {
        #region Private fields

        private bool emailAddressreadOnly = false;
        private bool readOnly = false;
        private bool checkEditUdzialowiecReadOnly = false;
        private bool nipEditControlReadOnly = false;
        private UserOnline userOnline = null;

        #endregion

        #region Public methods

        /// <summary>
        /// Wykonuje zapis podanego obiektu UserOnline w bazie danych FinanseERP.
        /// <para>Dodatkowo metoda wykonuje walidację kontrolek wejściowych.</para>
        /// </summary>
        /// <returns>Zwraca <b>true</b> gdy walidacja kontrolek przebiegła poprawnie i zapis w bazie danych zakończył się powodzeniem
        /// w przeciwnym wypadku zwraca <b>false</b></returns>
        public override bool DoSave()
        {
            // The && short-circuits, so SaveUserOnline is skipped whenever a validation rule
            // fails. Reading UserOnline here refreshes the object from the editors before it is
            // saved.
            return this.ValidateChildren() && FirmAndUserOnlineLogicScriptCaller.Instance.SaveUserOnline(UserOnline);
        }

        public override void SetParentFormProperties()
        {
            
        }

        #endregion

        #region ctor

        public UserOnlineDetailsControl()
        {
            // Must run first, because the editors and the validation provider configured below are
            // created there.
            InitializeComponent();

            this.nipEditControl.Properties.NullValuePrompt = "W polu należy wpisać NIP lub PESEL udziałowca zgodnie z wypełnionymi danymi w programie finansowym";
            this.nipEditControl.Properties.NullValuePromptShowForEmptyValue = true;
            // Auto mode checks each editor as it loses focus. ValidateChildren re-checks all of
            // them at save time.
            this.dxValidationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
            this.dxValidationProvider.SetValidationRule(this.emailAddressEditControl, new EmailValidationRule());
            this.dxValidationProvider.SetValidationRule(this.nameEditControl, new NotEmptyTextValidationRule("Nazwa nie została podana"));
            this.dxValidationProvider.SetValidationRule(this.nipEditControl, new NotEmptyEnableTextValidationRule("Numer identyfikacji podatkowej nie może być pusty"));
        }

        public override bool ValidateChildren()
        {
            // Returns true only when every rule registered in the constructor passes.
            return dxValidationProvider.Validate();
        }
        #endregion

        #region Public properties

        [DefaultValue("TODO: Ustalić opis pod tytułem")]
        [Category("Inner controls properties")]
        public string SubtitleLabelControlText  
        {
            get { return this.subtitleLabelControl.Text; }
            set
            {
                this.subtitleLabelControl.Text = value;
                // Hides the whole layout item, so an empty subtitle takes no space. For example,
                // setting "" makes the item Never visible, and setting "x" makes it Always
                // visible.
                bool isAnyText = !string.IsNullOrEmpty(this.subtitleLabelControl.Text);
                this.subtitleLayoutControlItem.Visibility = isAnyText ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        [Category("Inner controls properties")]
        [DefaultValue(false)]
        public bool EmailAddressReadOnly
        {
            get { return this.emailAddressreadOnly; }
            set
            {
                emailAddressreadOnly = value;
                checkEditUdzialowiecReadOnly = value;
                nipEditControlReadOnly = value;
                // The OR keeps the email editor locked while ReadOnly is true, even after this
                // flag is cleared. For example, readOnly true with emailAddressreadOnly false
                // still gives ReadOnly = true.
                emailAddressEditControl.Properties.ReadOnly = emailAddressreadOnly || readOnly;
            }
        }

        [DefaultValue(false)]
        [Category("Inner controls properties")]
        public bool ReadOnly
        {
            get { return this.readOnly; }
            set
            {
                this.readOnly = value;
                // The same expression is recomputed here, so the order in which the two properties
                // are set does not change the result.
                emailAddressEditControl.Properties.ReadOnly = emailAddressreadOnly || readOnly;
                nameEditControl.Properties.ReadOnly = readOnly;
            }
        }

        /// <summary>
        /// Zwraca obiekt UserOnline na podstawie danych wprowadzonych przez użytkownika, domyślnie
        /// zwraca puste obiekt nową zainicjalizowaną instancję
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public UserOnline UserOnline
        {
            get
            {
                // Lazily created, so the getter never returns null and keeps returning the same
                // instance until the setter replaces it.
                if (userOnline == null)
                {
                    userOnline = new UserOnline();
                }

                // Every read overwrites these fields from the editors, so values assigned directly
                // to the object are replaced by whatever the editors show.
                userOnline.EmailAddress = this.emailAddressEditControl.Text.WhiteSpaceToNullOrTrim();
                userOnline.Name = this.nameEditControl.Text.WhiteSpaceToNullOrTrim();
                // Stores true as 1 and false as 0. The setter reverses this with
                // Convert.ToBoolean, which reads any nonzero value as checked.
                userOnline.Udzialowiec = Convert.ToInt32(checkEditUdzialowiec.Checked);
                userOnline.Nip = this.nipEditControl.Text.WhiteSpaceToNullOrTrim();
               

                return userOnline;
            }
            set
            {
                // The caller's own object is kept, so later reads of the getter write the edits
                // into that same instance.
                this.userOnline = value;

                if (this.userOnline != null)
                {
                    this.emailAddressEditControl.Text = this.userOnline.EmailAddress;
                    this.nameEditControl.Text = this.userOnline.Name;
                    this.nipEditControl.Text = this.userOnline.Nip;
                    // Setting Checked raises CheckedChanged. Because the tax number was already
                    // assigned above, an unchecked record has that text cleared and the editor
                    // disabled.
                    this.checkEditUdzialowiec.Checked = Convert.ToBoolean(this.userOnline.Udzialowiec);
                }
                else
                {
                    this.emailAddressEditControl.Text = null;
                    this.nameEditControl.Text = null;
                    this.nipEditControl.Text = null;
                }
            }
        }

        #endregion

        #region Events

        private void checkEditUdzialowiec_CheckedChanged(object sender, System.EventArgs e)
        {
            // Clearing the text on uncheck prevents a previously entered number from being saved
            // for a user who is no longer marked.
            this.nipEditControl.Enabled = checkEditUdzialowiec.Checked;
            if(!checkEditUdzialowiec.Checked)
                this.nipEditControl.Text = "";
        }
        
        #endregion
    }
}
