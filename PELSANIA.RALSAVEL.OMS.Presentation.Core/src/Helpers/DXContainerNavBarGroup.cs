/*
 * Builds a NavBarGroup in control-container style together with its NavBarGroupControlContainer,
 * adds both to the given NavBarControl and links them, so controls placed in ControlContainer
 * appear inside the group body, which starts expanded at a client height of 300 and uses
 * imageIndex for both icon sizes.
 */
namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers
{
    using DevExpress.XtraNavBar;

    public class DXContainerNavBarGroup
    {
        private NavBarGroup group;
        public NavBarGroup Group { get { return this.group; } }

        private NavBarGroupControlContainer controlContainer;
        public NavBarGroupControlContainer ControlContainer { get { return this.controlContainer; } }

        public DXContainerNavBarGroup(NavBarControl navBarControl, string caption, int imageIndex)
        {
            this.group = new NavBarGroup();
            this.controlContainer = new NavBarGroupControlContainer();
            navBarControl.Controls.Add(this.controlContainer);
            navBarControl.Groups.Add(this.group);

            group.Caption = caption;
            group.ControlContainer = controlContainer;
            group.Expanded = true;
            group.GroupClientHeight = 300;
            group.GroupStyle = NavBarGroupStyle.ControlContainer;
            group.LargeImageIndex = imageIndex;
            group.SmallImageIndex = imageIndex;
        }
    }
}
