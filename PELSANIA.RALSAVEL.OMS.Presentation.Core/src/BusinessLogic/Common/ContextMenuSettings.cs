using System;
using System.Windows.Forms;

using DevExpress.Utils;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common
{
    /// <summary>
    /// Members are bits that combine, so Check | BeginGroup is 3. Normal is 0, so test it by
    /// equality, not HasFlag. New members need 4, 8 and so on.
    /// </summary>
    [Flags]
    public enum ContextMenuOperationItemType
    {
        /// <summary>
        /// Zwykła pozycja w menu kontekstowym.
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Pozycja z przełącznikiem w kształcie ptaszka (zaznaczenie).
        /// </summary>
        Check = 1,

        /// <summary>
        /// Pozycja rozpoczynająca nową grupę w menu.
        /// </summary>
        BeginGroup = 2
    }

    public enum EnumOperationKind
    { 
        Default,
        Primary,
        Insignificant,
        Button,
        Cancel,
        Edit,
        Generic,
        Others,
        PositiveExit,
        Save
    }
}
