using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls
{
    /// <summary>
    /// MacOSX = OSX like the Apple style  
    /// Firefox = Almost the actual FF throbber, down to the pause between rounds of animation  
    /// IE7 = Hour glass style made popular in 90's Windows apps  
    /// </summary>
    public enum LoadingCircleStylePresets
    {
        /// <summary>
        /// Custom is zero, so an unset preset field means Custom.
        /// </summary>
        Custom,
        MacOSX,
        Firefox,
        IE7
    }
}
