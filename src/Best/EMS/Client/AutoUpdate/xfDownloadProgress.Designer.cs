using global::AutoUpdate;
using global::AutoUpdate.SysAutoUpdateWebService;

namespace Best.EMS.Client.AutoUpdate
{
    partial class xfDownloadProgress
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xfDownloadProgress));
            this.labelCurrent = new DevExpress.XtraEditors.LabelControl();
            this.progressBarCurrent = new DevExpress.XtraEditors.ProgressBarControl();
            this.progressBarTotal = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelCurrentItem = new DevExpress.XtraEditors.LabelControl();
            this.labelProcess = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.memoUpdateDesc = new DevExpress.XtraEditors.MemoEdit();
            this.sysAutoUpdateBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.sysAutoUpdateGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colfilePath = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colfileSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colupdateDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coloperationType = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarCurrent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoUpdateDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sysAutoUpdateBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sysAutoUpdateGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelCurrent
            // 
            this.labelCurrent.Location = new System.Drawing.Point(117, 183);
            this.labelCurrent.Name = "labelCurrent";
            this.labelCurrent.Size = new System.Drawing.Size(60, 14);
            this.labelCurrent.TabIndex = 0;
            this.labelCurrent.Text = "正在下载：";
            // 
            // progressBarCurrent
            // 
            this.progressBarCurrent.Location = new System.Drawing.Point(114, 268);
            this.progressBarCurrent.Name = "progressBarCurrent";
            this.progressBarCurrent.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.progressBarCurrent.Size = new System.Drawing.Size(466, 14);
            this.progressBarCurrent.TabIndex = 1;
            // 
            // progressBarTotal
            // 
            this.progressBarTotal.Location = new System.Drawing.Point(114, 292);
            this.progressBarTotal.Name = "progressBarTotal";
            this.progressBarTotal.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.progressBarTotal.Size = new System.Drawing.Size(467, 14);
            this.progressBarTotal.TabIndex = 1;
            // 
            // labelCurrentItem
            // 
            this.labelCurrentItem.Location = new System.Drawing.Point(176, 184);
            this.labelCurrentItem.Name = "labelCurrentItem";
            this.labelCurrentItem.Size = new System.Drawing.Size(0, 14);
            this.labelCurrentItem.TabIndex = 0;
            // 
            // labelProcess
            // 
            this.labelProcess.Location = new System.Drawing.Point(117, 207);
            this.labelProcess.Name = "labelProcess";
            this.labelProcess.Size = new System.Drawing.Size(48, 14);
            this.labelProcess.TabIndex = 0;
            this.labelProcess.Text = "总进度：";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(7, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(101, 303);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // memoUpdateDesc
            // 
            this.memoUpdateDesc.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.sysAutoUpdateBindingSource, "updateDesc", true));
            this.memoUpdateDesc.Location = new System.Drawing.Point(116, 204);
            this.memoUpdateDesc.Name = "memoUpdateDesc";
            this.memoUpdateDesc.Properties.ReadOnly = true;
            this.memoUpdateDesc.Size = new System.Drawing.Size(464, 52);
            this.memoUpdateDesc.TabIndex = 6;
            // 
            // sysAutoUpdateBindingSource
            // 
            this.sysAutoUpdateBindingSource.DataSource = typeof(SysAutoUpdate);
            // 
            // sysAutoUpdateGridControl
            // 
            this.sysAutoUpdateGridControl.DataSource = this.sysAutoUpdateBindingSource;
            this.sysAutoUpdateGridControl.Location = new System.Drawing.Point(117, 3);
            this.sysAutoUpdateGridControl.MainView = this.gridView1;
            this.sysAutoUpdateGridControl.Name = "sysAutoUpdateGridControl";
            this.sysAutoUpdateGridControl.Size = new System.Drawing.Size(463, 175);
            this.sysAutoUpdateGridControl.TabIndex = 7;
            this.sysAutoUpdateGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colfilePath,
            this.colfileSize,
            this.colupdateDesc,
            this.coloperationType});
            this.gridView1.GridControl = this.sysAutoUpdateGridControl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.AutoSelectAllInEditor = false;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colfilePath
            // 
            this.colfilePath.Caption = "文件名";
            this.colfilePath.FieldName = "filePath";
            this.colfilePath.Name = "colfilePath";
            this.colfilePath.SummaryItem.DisplayFormat = "记录数 {0}";
            this.colfilePath.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            this.colfilePath.Visible = true;
            this.colfilePath.VisibleIndex = 0;
            this.colfilePath.Width = 225;
            // 
            // colfileSize
            // 
            this.colfileSize.Caption = "大小";
            this.colfileSize.FieldName = "fileSize";
            this.colfileSize.Name = "colfileSize";
            this.colfileSize.Visible = true;
            this.colfileSize.VisibleIndex = 1;
            this.colfileSize.Width = 66;
            // 
            // colupdateDesc
            // 
            this.colupdateDesc.Caption = "描述";
            this.colupdateDesc.FieldName = "updateDesc";
            this.colupdateDesc.Name = "colupdateDesc";
            this.colupdateDesc.Visible = true;
            this.colupdateDesc.VisibleIndex = 2;
            this.colupdateDesc.Width = 69;
            // 
            // coloperationType
            // 
            this.coloperationType.Caption = "状态";
            this.coloperationType.FieldName = "operationType";
            this.coloperationType.Name = "coloperationType";
            this.coloperationType.Visible = true;
            this.coloperationType.VisibleIndex = 3;
            this.coloperationType.Width = 85;
            // 
            // xfDownloadProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 315);
            this.Controls.Add(this.sysAutoUpdateGridControl);
            this.Controls.Add(this.memoUpdateDesc);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.progressBarTotal);
            this.Controls.Add(this.progressBarCurrent);
            this.Controls.Add(this.labelCurrentItem);
            this.Controls.Add(this.labelProcess);
            this.Controls.Add(this.labelCurrent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "xfDownloadProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " 自动更新";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnFormLoad);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarCurrent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoUpdateDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sysAutoUpdateBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sysAutoUpdateGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelCurrent;
        private DevExpress.XtraEditors.ProgressBarControl progressBarCurrent;
        private DevExpress.XtraEditors.ProgressBarControl progressBarTotal;
        private DevExpress.XtraEditors.LabelControl labelCurrentItem;
        private DevExpress.XtraEditors.LabelControl labelProcess;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.MemoEdit memoUpdateDesc;
        private System.Windows.Forms.BindingSource sysAutoUpdateBindingSource;
        private DevExpress.XtraGrid.GridControl sysAutoUpdateGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colfilePath;
        private DevExpress.XtraGrid.Columns.GridColumn colfileSize;
        private DevExpress.XtraGrid.Columns.GridColumn colupdateDesc;
        private DevExpress.XtraGrid.Columns.GridColumn coloperationType;
    }
}
