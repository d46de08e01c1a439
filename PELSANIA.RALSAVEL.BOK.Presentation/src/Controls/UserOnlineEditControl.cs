using System.ComponentModel;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    public partial class UserOnlineEditControl : BaseEditControl
    {
        #region Public methods

        /// <summary>
        /// Wykonuje zapis obiektu UserOnline w bazie danych FinanseERP.
        /// <para>Dodatkowo metoda wykonuje walidację kontrolek wejściowych oraz kontroluje czy dane dotyczące edytowalnego firmy już nie istnieją w
        /// bazie danych FinanseERP.</para>
        /// </summary>
        /// <returns>Zwraca <b>true</b> gdy walidacja kontrolek przebiegła poprawnie i zapis w bazie danych zakończył się powodzeniem
        /// w przeciwnym wypadku zwraca <b>false</b></returns>
        public override bool DoSave()
        {
            // The assigned companies are updated only after the user record itself has saved. If
            // validation or that save fails, the assignments are left untouched.
            bool result = userOnlineDetailsControl.ValidateChildren() && FirmAndUserOnlineLogicScriptCaller.Instance.SaveUserOnline(UserOnline);
            
            // Each UserOnline read re-copies the editor values into the same instance held by the
            // details control. The update therefore sees the same data that was just saved.
            if (result)
                result = FirmAndUserOnlineLogicScriptCaller.Instance.UpdateUserOnline(UserOnline,UserOnline.GetUserOnlineAssignedFirmsOnlineList());
            
            return result;
        }

        public override void SetParentFormProperties()
        {
            if (ParentForm != null)
            {
                // The minimum size is applied first and then reused as the starting size, so the
                // form opens at its smallest allowed size. Without a parent form nothing is
                // changed.
                ParentForm.MinimumSize = new System.Drawing.Size(630, 280);
                ParentForm.Size = ParentForm.MinimumSize;
            }
        }

        #endregion

        #region ctor
        public UserOnlineEditControl()
        {
            InitializeComponent();
        }
        #endregion


        #region Public properties

        /// <summary>
        /// Setting this also makes the shareholder and NIP flags of the details control follow it.
        /// </summary>
        public bool EmailAddressReadOnly
        {
            get { return userOnlineDetailsControl.EmailAddressReadOnly; }
            set { userOnlineDetailsControl.EmailAddressReadOnly = value; }
        }

        public bool ReadOnly
        {
            get { return userOnlineDetailsControl.ReadOnly; }
            set { userOnlineDetailsControl.ReadOnly = value; }
        }

        /// <summary>
        /// Zwraca obiekt UserOnline na podstawie danych wprowadzonych przez użytkownika, domyślnie
        /// zwraca puste obiekt nową zainicjalizowaną instancję
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserOnline UserOnline
        {
            // Reading this has side effects: it refreshes the shared object from the current
            // editor contents.
            get { return userOnlineDetailsControl.UserOnline; }
            set { userOnlineDetailsControl.UserOnline = value; }
        }
        #endregion  
    }
}
