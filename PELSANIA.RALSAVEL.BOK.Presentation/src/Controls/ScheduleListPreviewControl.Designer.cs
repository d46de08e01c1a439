namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    partial class ScheduleListPreviewControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControlBottom = new DevExpress.XtraEditors.PanelControl();
            this.operationButtonDelete = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            this.operationButtonEdit = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            this.operationButtonAdd = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.panelControlLine = new DevExpress.XtraEditors.PanelControl();
            this.subtitleLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.operationButtonRun = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).BeginInit();
            this.panelControlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlLine)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(2, 49);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(596, 483);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            // 
            // panelControlBottom
            // 
            this.panelControlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlBottom.Controls.Add(this.operationButtonRun);
            this.panelControlBottom.Controls.Add(this.operationButtonDelete);
            this.panelControlBottom.Controls.Add(this.operationButtonEdit);
            this.panelControlBottom.Controls.Add(this.operationButtonAdd);
            this.panelControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlBottom.Location = new System.Drawing.Point(0, 534);
            this.panelControlBottom.Name = "panelControlBottom";
            this.panelControlBottom.Size = new System.Drawing.Size(600, 66);
            this.panelControlBottom.TabIndex = 1;
            // 
            // operationButtonDelete
            // 
            this.operationButtonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonDelete.Location = new System.Drawing.Point(505, 6);
            this.operationButtonDelete.Name = "operationButtonDelete";
            this.operationButtonDelete.Size = new System.Drawing.Size(75, 38);
            this.operationButtonDelete.TabIndex = 2;
            // 
            // operationButtonEdit
            // 
            this.operationButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonEdit.Location = new System.Drawing.Point(424, 6);
            this.operationButtonEdit.Name = "operationButtonEdit";
            this.operationButtonEdit.Size = new System.Drawing.Size(75, 38);
            this.operationButtonEdit.TabIndex = 1;
            // 
            // operationButtonAdd
            // 
            this.operationButtonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonAdd.Location = new System.Drawing.Point(343, 6);
            this.operationButtonAdd.Name = "operationButtonAdd";
            this.operationButtonAdd.Size = new System.Drawing.Size(75, 38);
            this.operationButtonAdd.TabIndex = 0;
            // 
            // groupControl
            // 
            this.groupControl.CaptionImage = global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.konfiguracja_kalendarz_16x16;
            this.groupControl.Controls.Add(this.gridControl);
            this.groupControl.Controls.Add(this.panelControlLine);
            this.groupControl.Controls.Add(this.subtitleLabelControl);
            this.groupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl.Location = new System.Drawing.Point(0, 0);
            this.groupControl.Name = "groupControl";
            this.groupControl.Size = new System.Drawing.Size(600, 534);
            this.groupControl.TabIndex = 0;
            this.groupControl.Text = "Harmonogram";
            // 
            // panelControlLine
            // 
            this.panelControlLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlLine.Location = new System.Drawing.Point(2, 47);
            this.panelControlLine.Name = "panelControlLine";
            this.panelControlLine.Size = new System.Drawing.Size(596, 2);
            this.panelControlLine.TabIndex = 1;
            // 
            // subtitleLabelControl
            // 
            this.subtitleLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.subtitleLabelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.subtitleLabelControl.Location = new System.Drawing.Point(2, 24);
            this.subtitleLabelControl.Name = "subtitleLabelControl";
            this.subtitleLabelControl.Padding = new System.Windows.Forms.Padding(5);
            this.subtitleLabelControl.Size = new System.Drawing.Size(596, 23);
            this.subtitleLabelControl.TabIndex = 0;
            this.subtitleLabelControl.Text = "TODO: Ustalić opis pod tytułem";
            // 
            // operationButtonRun
            // 
            this.operationButtonRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonRun.Location = new System.Drawing.Point(262, 5);
            this.operationButtonRun.Name = "operationButtonRun";
            this.operationButtonRun.Size = new System.Drawing.Size(75, 38);
            this.operationButtonRun.TabIndex = 3;
            // 
            // ScheduleListPreviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl);
            this.Controls.Add(this.panelControlBottom);
            this.Name = "ScheduleListPreviewControl";
            this.Size = new System.Drawing.Size(600, 600);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).EndInit();
            this.panelControlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlLine)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraEditors.PanelControl panelControlBottom;
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton operationButtonDelete;
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton operationButtonEdit;
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton operationButtonAdd;
        private DevExpress.XtraEditors.GroupControl groupControl;
        private DevExpress.XtraEditors.PanelControl panelControlLine;
        private DevExpress.XtraEditors.LabelControl subtitleLabelControl;
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton operationButtonRun;
    }
}
