/*
 * Edits one office record in eight editors: branch number, name, tax number, address parts, e-mail
 * and additional information. The Office setter copies a record into the editors and keeps a
 * reference to it. The getter writes the editors back into that same record and returns it. The
 * validation provider runs in manual mode, so the two required-field rules are checked only when
 * ValidateAndBuildValidationSummary is called. ReadOnly locks the office data, and a separate flag
 * locks the memo. The memo row can also be hidden.
 */
using System.ComponentModel;
using System.Globalization;
using System.Text;
using DevExpress.XtraEditors.DXErrorProvider;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    /// <summary>
    /// Dane biura konfiguracji połączenia (oddział, nazwa, NIP, adres, e-mail) oraz informacje
    /// dodatkowe wyświetlane klientom w Portalu Klienta.
    /// </summary>
    public class OfficeDetailsControl : BaseUserControl
    {
        #region Private fields

        /// <summary>
        /// Holds the record last given to the Office setter, or one created on the first read. The
        /// getter changes it in place, so anyone holding the reference sees new values after the
        /// next read of Office.
        /// </summary>
        private OfficeConfiguration office = null;

        #endregion

        #region ctor

        public OfficeDetailsControl()
        {
            InitializeComponent();

            // In manual mode the provider does not check rules while the user types; the check
            // happens only on an explicit call.
            dxValidationProvider.ValidationMode = ValidationMode.Manual;
            // Only branch number and name are required; every other field may be left empty.
            dxValidationProvider.SetValidationRule(officeBranchNumberEditControl, new NotEmptyTextValidationRule("Numer oddziału biura nie został podany"));
            dxValidationProvider.SetValidationRule(nameEditControl, new NotEmptyTextValidationRule("Nazwa biura nie została podana"));
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Blokuje dane biura; informacje dodatkowe mają osobną flagę.
        /// </summary>
        [DefaultValue(false)]
        [Category("Inner controls properties")]
        public bool ReadOnly
        {
            // Only the branch number editor is read here. Its state matches the other six as long
            // as they are changed only through this setter.
            get { return officeBranchNumberEditControl.Properties.ReadOnly; }
            set
            {
                // The additional-information memo is left out, so it can stay editable while the
                // office data is locked, or the other way round.
                officeBranchNumberEditControl.Properties.ReadOnly = value;
                nameEditControl.Properties.ReadOnly = value;
                nipEditControl.Properties.ReadOnly = value;
                streetAndNumberEditControl.Properties.ReadOnly = value;
                zipCodeEditControl.Properties.ReadOnly = value;
                placeEditControl.Properties.ReadOnly = value;
                emailAddressEditControl.Properties.ReadOnly = value;
            }
        }

        /// <summary>
        /// Locks the memo alone, independent of ReadOnly.
        /// </summary>
        [DefaultValue(false)]
        [Category("Inner controls properties")]
        public bool AdditionalInformationEditControlReadOnly
        {
            get { return additionalInformationEditControl.Properties.ReadOnly; }
            set { additionalInformationEditControl.Properties.ReadOnly = value; }
        }

        /// <summary>
        /// Widoczność wiersza informacji dodatkowych.
        /// </summary>
        [DefaultValue(true)]
        [Category("Inner controls properties")]
        public bool AdditionalInformationLayoutControlItemVisible
        {
            // Any visibility other than Never reads as visible, OnlyInCustomization included;
            // setting true always stores Always.
            get { return additionalInformationLayoutControlItem.Visibility != DevExpress.XtraLayout.Utils.LayoutVisibility.Never; }
            set { additionalInformationLayoutControlItem.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never; }
        }

        /// <summary>
        /// Odczyt zwraca ten sam obiekt biura (nowy, gdy nie ustawiono) z wartościami przepisanymi
        /// z kontrolek; zapis wypełnia kontrolki (null je czyści).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public OfficeConfiguration Office
        {
            get
            {
                // Because the record is created lazily, reading Office before any set still
                // returns a record, filled from whatever the editors hold.
                if (office == null)
                {
                    office = new OfficeConfiguration();
                }

                int officeBranchNumber;
                // Invariant parsing with NumberStyles.Integer accepts an optional sign and
                // surrounding spaces, so " 12 " gives 12. An empty box, "12a" or a number outside
                // the int range gives null instead of throwing.
                office.OfficeBranchNumber = int.TryParse(officeBranchNumberEditControl.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out officeBranchNumber) ? officeBranchNumber : (int?)null;
                office.Name = nameEditControl.Text.WhiteSpaceToNullOrTrim();
                office.Nip = nipEditControl.Text.WhiteSpaceToNullOrTrim();
                office.StreetAndNumber = streetAndNumberEditControl.Text.WhiteSpaceToNullOrTrim();
                office.ZipCode = zipCodeEditControl.Text.WhiteSpaceToNullOrTrim();
                office.Place = placeEditControl.Text.WhiteSpaceToNullOrTrim();
                office.EmailAddress = emailAddressEditControl.Text.WhiteSpaceToNullOrTrim();
                office.AdditionalInformation = additionalInformationEditControl.Text.WhiteSpaceToNullOrTrim();

                // The returned object is the stored field itself, so two reads return the same
                // instance.
                return office;
            }
            set
            {
                // The reference is kept, so a later read updates this object rather than a new
                // one. A null value makes the next read create a fresh record.
                office = value;

                // Each editor gets its own null check, so a null record clears every box, the memo
                // included.
                officeBranchNumberEditControl.Text = value != null ? Strings.ToInvariantCultureString(value.OfficeBranchNumber) : null;
                nameEditControl.Text = value != null ? value.Name : null;
                nipEditControl.Text = value != null ? value.Nip : null;
                streetAndNumberEditControl.Text = value != null ? value.StreetAndNumber : null;
                zipCodeEditControl.Text = value != null ? value.ZipCode : null;
                placeEditControl.Text = value != null ? value.Place : null;
                emailAddressEditControl.Text = value != null ? value.EmailAddress : null;
                additionalInformationEditControl.Text = value != null ? value.AdditionalInformation : null;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Sprawdza reguły danych biura i dopisuje komunikaty niespełnionych reguł.
        /// </summary>
        public bool ValidateAndBuildValidationSummary(StringBuilder validationSummary)
        {
            // The provider holds only the two rules registered in the constructor, so the other
            // six fields can never fail here.
            return dxValidationProvider.ValidateAndBuildValidationSummary(validationSummary);
        }

        #endregion

        #region VS generated

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // This also disposes the validation provider, which was created inside this
                // container.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.officeBranchNumberEditControl = new DevExpress.XtraEditors.TextEdit();
            this.nameEditControl = new DevExpress.XtraEditors.TextEdit();
            this.nipEditControl = new DevExpress.XtraEditors.TextEdit();
            this.streetAndNumberEditControl = new DevExpress.XtraEditors.TextEdit();
            this.zipCodeEditControl = new DevExpress.XtraEditors.TextEdit();
            this.placeEditControl = new DevExpress.XtraEditors.TextEdit();
            this.emailAddressEditControl = new DevExpress.XtraEditors.TextEdit();
            this.additionalInformationEditControl = new DevExpress.XtraEditors.MemoEdit();
            this.officeBranchNumberLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.nameLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.nipLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.streetAndNumberLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.zipCodeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.placeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emailAddressLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.additionalInformationLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.Controls.Add(this.officeBranchNumberEditControl);
            this.layoutControl.Controls.Add(this.nameEditControl);
            this.layoutControl.Controls.Add(this.nipEditControl);
            this.layoutControl.Controls.Add(this.streetAndNumberEditControl);
            this.layoutControl.Controls.Add(this.zipCodeEditControl);
            this.layoutControl.Controls.Add(this.placeEditControl);
            this.layoutControl.Controls.Add(this.emailAddressEditControl);
            this.layoutControl.Controls.Add(this.additionalInformationEditControl);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new System.Drawing.Size(580, 223);
            this.layoutControl.TabIndex = 0;
            // 
            // officeBranchNumberEditControl
            // 
            this.officeBranchNumberEditControl.Location = new System.Drawing.Point(95, 12);
            this.officeBranchNumberEditControl.Name = "officeBranchNumberEditControl";
            this.officeBranchNumberEditControl.Size = new System.Drawing.Size(180, 20);
            this.officeBranchNumberEditControl.StyleController = this.layoutControl;
            this.officeBranchNumberEditControl.TabIndex = 0;
            // 
            // nameEditControl
            // 
            this.nameEditControl.Location = new System.Drawing.Point(420, 12);
            this.nameEditControl.Name = "nameEditControl";
            this.nameEditControl.Size = new System.Drawing.Size(155, 20);
            this.nameEditControl.StyleController = this.layoutControl;
            this.nameEditControl.TabIndex = 1;
            // 
            // nipEditControl
            // 
            this.nipEditControl.Location = new System.Drawing.Point(95, 38);
            this.nipEditControl.Name = "nipEditControl";
            this.nipEditControl.Size = new System.Drawing.Size(180, 20);
            this.nipEditControl.StyleController = this.layoutControl;
            this.nipEditControl.TabIndex = 2;
            // 
            // streetAndNumberEditControl
            // 
            this.streetAndNumberEditControl.Location = new System.Drawing.Point(420, 38);
            this.streetAndNumberEditControl.Name = "streetAndNumberEditControl";
            this.streetAndNumberEditControl.Size = new System.Drawing.Size(155, 20);
            this.streetAndNumberEditControl.StyleController = this.layoutControl;
            this.streetAndNumberEditControl.TabIndex = 3;
            // 
            // zipCodeEditControl
            // 
            this.zipCodeEditControl.Location = new System.Drawing.Point(95, 64);
            this.zipCodeEditControl.Name = "zipCodeEditControl";
            this.zipCodeEditControl.Size = new System.Drawing.Size(180, 20);
            this.zipCodeEditControl.StyleController = this.layoutControl;
            this.zipCodeEditControl.TabIndex = 4;
            // 
            // placeEditControl
            // 
            this.placeEditControl.Location = new System.Drawing.Point(420, 64);
            this.placeEditControl.Name = "placeEditControl";
            this.placeEditControl.Size = new System.Drawing.Size(155, 20);
            this.placeEditControl.StyleController = this.layoutControl;
            this.placeEditControl.TabIndex = 5;
            // 
            // emailAddressEditControl
            // 
            this.emailAddressEditControl.Location = new System.Drawing.Point(95, 90);
            this.emailAddressEditControl.Name = "emailAddressEditControl";
            this.emailAddressEditControl.Size = new System.Drawing.Size(180, 20);
            this.emailAddressEditControl.StyleController = this.layoutControl;
            this.emailAddressEditControl.TabIndex = 6;
            // 
            // additionalInformationEditControl
            // 
            this.additionalInformationEditControl.Location = new System.Drawing.Point(95, 116);
            this.additionalInformationEditControl.Name = "additionalInformationEditControl";
            this.additionalInformationEditControl.Properties.MaxLength = 1000;
            this.additionalInformationEditControl.Size = new System.Drawing.Size(475, 95);
            this.additionalInformationEditControl.StyleController = this.layoutControl;
            this.additionalInformationEditControl.TabIndex = 7;
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.officeBranchNumberLayoutControlItem,
            this.nameLayoutControlItem,
            this.nipLayoutControlItem,
            this.streetAndNumberLayoutControlItem,
            this.zipCodeLayoutControlItem,
            this.placeLayoutControlItem,
            this.emailAddressLayoutControlItem,
            this.additionalInformationLayoutControlItem});
            this.layoutControlGroup.Name = "layoutControlGroup";
            this.layoutControlGroup.Size = new System.Drawing.Size(580, 223);
            this.layoutControlGroup.Text = "Biuro";
            // 
            // officeBranchNumberLayoutControlItem
            // 
            this.officeBranchNumberLayoutControlItem.Control = this.officeBranchNumberEditControl;
            this.officeBranchNumberLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.officeBranchNumberLayoutControlItem.Name = "officeBranchNumberLayoutControlItem";
            this.officeBranchNumberLayoutControlItem.Size = new System.Drawing.Size(290, 26);
            this.officeBranchNumberLayoutControlItem.Text = "Numer oddziału";
            this.officeBranchNumberLayoutControlItem.TextSize = new System.Drawing.Size(90, 13);
            // 
            // nameLayoutControlItem
            // 
            this.nameLayoutControlItem.Control = this.nameEditControl;
            this.nameLayoutControlItem.Location = new System.Drawing.Point(290, 0);
            this.nameLayoutControlItem.Name = "nameLayoutControlItem";
            this.nameLayoutControlItem.Size = new System.Drawing.Size(290, 26);
            this.nameLayoutControlItem.Text = "Nazwa";
            this.nameLayoutControlItem.TextSize = new System.Drawing.Size(90, 13);
            // 
            // nipLayoutControlItem
            // 
            this.nipLayoutControlItem.Control = this.nipEditControl;
            this.nipLayoutControlItem.Location = new System.Drawing.Point(0, 26);
            this.nipLayoutControlItem.Name = "nipLayoutControlItem";
            this.nipLayoutControlItem.Size = new System.Drawing.Size(290, 26);
            this.nipLayoutControlItem.Text = "NIP";
            this.nipLayoutControlItem.TextSize = new System.Drawing.Size(90, 13);
            // 
            // streetAndNumberLayoutControlItem
            // 
            this.streetAndNumberLayoutControlItem.Control = this.streetAndNumberEditControl;
            this.streetAndNumberLayoutControlItem.Location = new System.Drawing.Point(290, 26);
            this.streetAndNumberLayoutControlItem.Name = "streetAndNumberLayoutControlItem";
            this.streetAndNumberLayoutControlItem.Size = new System.Drawing.Size(290, 26);
            this.streetAndNumberLayoutControlItem.Text = "Ulica i numer";
            this.streetAndNumberLayoutControlItem.TextSize = new System.Drawing.Size(90, 13);
            // 
            // zipCodeLayoutControlItem
            // 
            this.zipCodeLayoutControlItem.Control = this.zipCodeEditControl;
            this.zipCodeLayoutControlItem.Location = new System.Drawing.Point(0, 52);
            this.zipCodeLayoutControlItem.Name = "zipCodeLayoutControlItem";
            this.zipCodeLayoutControlItem.Size = new System.Drawing.Size(290, 26);
            this.zipCodeLayoutControlItem.Text = "Kod pocztowy";
            this.zipCodeLayoutControlItem.TextSize = new System.Drawing.Size(90, 13);
            // 
            // placeLayoutControlItem
            // 
            this.placeLayoutControlItem.Control = this.placeEditControl;
            this.placeLayoutControlItem.Location = new System.Drawing.Point(290, 52);
            this.placeLayoutControlItem.Name = "placeLayoutControlItem";
            this.placeLayoutControlItem.Size = new System.Drawing.Size(290, 26);
            this.placeLayoutControlItem.Text = "Miejscowość";
            this.placeLayoutControlItem.TextSize = new System.Drawing.Size(90, 13);
            // 
            // emailAddressLayoutControlItem
            // 
            this.emailAddressLayoutControlItem.Control = this.emailAddressEditControl;
            this.emailAddressLayoutControlItem.Location = new System.Drawing.Point(0, 78);
            this.emailAddressLayoutControlItem.Name = "emailAddressLayoutControlItem";
            this.emailAddressLayoutControlItem.Size = new System.Drawing.Size(290, 26);
            this.emailAddressLayoutControlItem.Text = "Adres e-mail";
            this.emailAddressLayoutControlItem.TextSize = new System.Drawing.Size(90, 13);
            // 
            // additionalInformationLayoutControlItem
            // 
            this.additionalInformationLayoutControlItem.Control = this.additionalInformationEditControl;
            this.additionalInformationLayoutControlItem.Location = new System.Drawing.Point(0, 78);
            this.additionalInformationLayoutControlItem.Name = "additionalInformationLayoutControlItem";
            this.additionalInformationLayoutControlItem.Size = new System.Drawing.Size(580, 103);
            this.additionalInformationLayoutControlItem.Text = "Informacje dodatkowe";
            this.additionalInformationLayoutControlItem.TextSize = new System.Drawing.Size(90, 13);
            // 
            // OfficeDetailsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "OfficeDetailsControl";
            this.Size = new System.Drawing.Size(580, 223);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private DevExpress.XtraEditors.TextEdit officeBranchNumberEditControl;
        private DevExpress.XtraEditors.TextEdit nameEditControl;
        private DevExpress.XtraEditors.TextEdit nipEditControl;
        private DevExpress.XtraEditors.TextEdit streetAndNumberEditControl;
        private DevExpress.XtraEditors.TextEdit zipCodeEditControl;
        private DevExpress.XtraEditors.TextEdit placeEditControl;
        private DevExpress.XtraEditors.TextEdit emailAddressEditControl;
        /// <summary>
        /// A multi-line editor capped at 1000 characters, unlike the single-line boxes above.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit additionalInformationEditControl;
        private DevExpress.XtraLayout.LayoutControlItem officeBranchNumberLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem nameLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem nipLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem streetAndNumberLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem zipCodeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem placeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem emailAddressLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem additionalInformationLayoutControlItem;
        /// <summary>
        /// Holds the required-field rules. It is owned by the components container and is disposed
        /// with it.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider;
    }
}
