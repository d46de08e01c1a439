/*
 * Shows the banner as two auto-sized pictures docked to the left and right edges. As the control's
 * width changes, the background between them fills the gap. The designer size is 800 by 58 pixels.
 */
using System.Windows.Forms;

using PELSANIA.RALSAVEL.OMS.Presentation.Core.Properties;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls
{
    /// <summary>
    /// Baner u góry okna głównego: lewa część obrazu baneru przy lewej krawędzi, prawa przy prawej,
    /// tło pomiędzy nimi w kolorze z <c>Appearance.BackColor</c>.
    /// </summary>
    public class BannerControl : BaseUserControl
    {
        #region Constructors

        /// <summary>
        /// Inicjalizuje obiekt typu <see cref="BannerControl" />.
        /// </summary>
        public BannerControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Component Designer

        private PictureBox pictureBoxLeft;
        private PictureBox pictureBoxRight;

        private void InitializeComponent()
        {
            this.pictureBoxLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxRight = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxLeft
            // 
            this.pictureBoxLeft.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBoxLeft.Image = Resources.ralsavel_baner_800_left;
            this.pictureBoxLeft.Name = "pictureBoxLeft";
            this.pictureBoxLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxLeft.TabStop = false;
            // 
            // pictureBoxRight
            // 
            this.pictureBoxRight.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBoxRight.Image = Resources.ralsavel_baner_800_right;
            this.pictureBoxRight.Name = "pictureBoxRight";
            this.pictureBoxRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxRight.TabStop = false;
            // 
            // BannerControl
            // 
            this.Controls.Add(this.pictureBoxRight);
            this.Controls.Add(this.pictureBoxLeft);
            this.Name = "BannerControl";
            this.Size = new System.Drawing.Size(800, 58);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
