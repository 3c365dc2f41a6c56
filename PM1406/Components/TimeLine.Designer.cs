namespace PM1406.Components
{
    partial class TimeLine
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeLine));
            this.activityIndicator = new DevExpress.XtraEditors.ProgressBarControl();
            this.estimatedTimeLabel = new DevExpress.XtraEditors.LabelControl();
            this.estimatedTime = new DevExpress.XtraEditors.LabelControl();
            this.elapsedTime = new DevExpress.XtraEditors.LabelControl();
            this.elapsedTimeLabel = new DevExpress.XtraEditors.LabelControl();
            this.progress = new DevExpress.XtraEditors.ProgressBarControl();
            this.activityProgressMaker = new System.Windows.Forms.Timer(this.components);
            this.table = new System.Windows.Forms.TableLayoutPanel();
            this.maxTime = new DevExpress.XtraEditors.LabelControl();
            this.elapsedTimer = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.maxTimeLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.activityIndicator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).BeginInit();
            this.table.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // activityIndicator
            // 
            resources.ApplyResources(this.activityIndicator, "activityIndicator");
            this.activityIndicator.Name = "activityIndicator";
            this.activityIndicator.Properties.AccessibleDescription = resources.GetString("activityIndicator.Properties.AccessibleDescription");
            this.activityIndicator.Properties.AccessibleName = resources.GetString("activityIndicator.Properties.AccessibleName");
            this.activityIndicator.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("activityIndicator.Properties.Appearance.GradientMode")));
            this.activityIndicator.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("activityIndicator.Properties.Appearance.Image")));
            this.activityIndicator.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("activityIndicator.Properties.AppearanceDisabled.GradientMode")));
            this.activityIndicator.Properties.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("activityIndicator.Properties.AppearanceDisabled.Image")));
            this.activityIndicator.Properties.AppearanceFocused.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("activityIndicator.Properties.AppearanceFocused.GradientMode")));
            this.activityIndicator.Properties.AppearanceFocused.Image = ((System.Drawing.Image)(resources.GetObject("activityIndicator.Properties.AppearanceFocused.Image")));
            this.activityIndicator.Properties.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("activityIndicator.Properties.AppearanceReadOnly.GradientMode")));
            this.activityIndicator.Properties.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("activityIndicator.Properties.AppearanceReadOnly.Image")));
            this.activityIndicator.Properties.AutoHeight = ((bool)(resources.GetObject("activityIndicator.Properties.AutoHeight")));
            this.activityIndicator.Properties.Step = 5;
            // 
            // estimatedTimeLabel
            // 
            resources.ApplyResources(this.estimatedTimeLabel, "estimatedTimeLabel");
            this.estimatedTimeLabel.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("estimatedTimeLabel.Appearance.DisabledImage")));
            this.estimatedTimeLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("estimatedTimeLabel.Appearance.Font")));
            this.estimatedTimeLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("estimatedTimeLabel.Appearance.ForeColor")));
            this.estimatedTimeLabel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("estimatedTimeLabel.Appearance.GradientMode")));
            this.estimatedTimeLabel.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("estimatedTimeLabel.Appearance.HoverImage")));
            this.estimatedTimeLabel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("estimatedTimeLabel.Appearance.Image")));
            this.estimatedTimeLabel.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("estimatedTimeLabel.Appearance.PressedImage")));
            this.estimatedTimeLabel.Name = "estimatedTimeLabel";
            // 
            // estimatedTime
            // 
            resources.ApplyResources(this.estimatedTime, "estimatedTime");
            this.estimatedTime.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("estimatedTime.Appearance.BackColor")));
            this.estimatedTime.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("estimatedTime.Appearance.DisabledImage")));
            this.estimatedTime.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("estimatedTime.Appearance.Font")));
            this.estimatedTime.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("estimatedTime.Appearance.ForeColor")));
            this.estimatedTime.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("estimatedTime.Appearance.GradientMode")));
            this.estimatedTime.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("estimatedTime.Appearance.HoverImage")));
            this.estimatedTime.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("estimatedTime.Appearance.Image")));
            this.estimatedTime.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("estimatedTime.Appearance.PressedImage")));
            this.estimatedTime.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.estimatedTime.Name = "estimatedTime";
            // 
            // elapsedTime
            // 
            resources.ApplyResources(this.elapsedTime, "elapsedTime");
            this.elapsedTime.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("elapsedTime.Appearance.BackColor")));
            this.elapsedTime.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("elapsedTime.Appearance.DisabledImage")));
            this.elapsedTime.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("elapsedTime.Appearance.Font")));
            this.elapsedTime.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("elapsedTime.Appearance.ForeColor")));
            this.elapsedTime.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("elapsedTime.Appearance.GradientMode")));
            this.elapsedTime.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("elapsedTime.Appearance.HoverImage")));
            this.elapsedTime.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("elapsedTime.Appearance.Image")));
            this.elapsedTime.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("elapsedTime.Appearance.PressedImage")));
            this.elapsedTime.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.elapsedTime.Name = "elapsedTime";
            // 
            // elapsedTimeLabel
            // 
            resources.ApplyResources(this.elapsedTimeLabel, "elapsedTimeLabel");
            this.elapsedTimeLabel.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("elapsedTimeLabel.Appearance.DisabledImage")));
            this.elapsedTimeLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("elapsedTimeLabel.Appearance.Font")));
            this.elapsedTimeLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("elapsedTimeLabel.Appearance.ForeColor")));
            this.elapsedTimeLabel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("elapsedTimeLabel.Appearance.GradientMode")));
            this.elapsedTimeLabel.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("elapsedTimeLabel.Appearance.HoverImage")));
            this.elapsedTimeLabel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("elapsedTimeLabel.Appearance.Image")));
            this.elapsedTimeLabel.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("elapsedTimeLabel.Appearance.PressedImage")));
            this.elapsedTimeLabel.Name = "elapsedTimeLabel";
            // 
            // progress
            // 
            resources.ApplyResources(this.progress, "progress");
            this.progress.Name = "progress";
            this.progress.Properties.AccessibleDescription = resources.GetString("progress.Properties.AccessibleDescription");
            this.progress.Properties.AccessibleName = resources.GetString("progress.Properties.AccessibleName");
            this.progress.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("progress.Properties.Appearance.BackColor")));
            this.progress.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progress.Properties.Appearance.GradientMode")));
            this.progress.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("progress.Properties.Appearance.Image")));
            this.progress.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progress.Properties.AppearanceDisabled.GradientMode")));
            this.progress.Properties.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("progress.Properties.AppearanceDisabled.Image")));
            this.progress.Properties.AppearanceFocused.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progress.Properties.AppearanceFocused.GradientMode")));
            this.progress.Properties.AppearanceFocused.Image = ((System.Drawing.Image)(resources.GetObject("progress.Properties.AppearanceFocused.Image")));
            this.progress.Properties.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progress.Properties.AppearanceReadOnly.GradientMode")));
            this.progress.Properties.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("progress.Properties.AppearanceReadOnly.Image")));
            this.progress.Properties.AutoHeight = ((bool)(resources.GetObject("progress.Properties.AutoHeight")));
            this.progress.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            // 
            // activityProgressMaker
            // 
            this.activityProgressMaker.Interval = 200;
            this.activityProgressMaker.Tick += new System.EventHandler(this._ActivityProgressMakerTick);
            // 
            // table
            // 
            resources.ApplyResources(this.table, "table");
            this.table.BackColor = System.Drawing.Color.Transparent;
            this.table.Controls.Add(this.elapsedTime, 0, 0);
            this.table.Controls.Add(this.estimatedTime, 2, 0);
            this.table.Controls.Add(this.maxTime, 1, 0);
            this.table.Name = "table";
            // 
            // maxTime
            // 
            resources.ApplyResources(this.maxTime, "maxTime");
            this.maxTime.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("maxTime.Appearance.BackColor")));
            this.maxTime.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("maxTime.Appearance.DisabledImage")));
            this.maxTime.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("maxTime.Appearance.Font")));
            this.maxTime.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("maxTime.Appearance.ForeColor")));
            this.maxTime.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("maxTime.Appearance.GradientMode")));
            this.maxTime.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("maxTime.Appearance.HoverImage")));
            this.maxTime.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("maxTime.Appearance.Image")));
            this.maxTime.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("maxTime.Appearance.PressedImage")));
            this.maxTime.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.maxTime.Name = "maxTime";
            // 
            // elapsedTimer
            // 
            this.elapsedTimer.Interval = 1000;
            this.elapsedTimer.Tick += new System.EventHandler(this._ElapsedTimerTick);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.Controls.Add(this.elapsedTimeLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.estimatedTimeLabel, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.maxTimeLabel, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // maxTimeLabel
            // 
            resources.ApplyResources(this.maxTimeLabel, "maxTimeLabel");
            this.maxTimeLabel.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("maxTimeLabel.Appearance.DisabledImage")));
            this.maxTimeLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("maxTimeLabel.Appearance.Font")));
            this.maxTimeLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("maxTimeLabel.Appearance.ForeColor")));
            this.maxTimeLabel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("maxTimeLabel.Appearance.GradientMode")));
            this.maxTimeLabel.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("maxTimeLabel.Appearance.HoverImage")));
            this.maxTimeLabel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("maxTimeLabel.Appearance.Image")));
            this.maxTimeLabel.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("maxTimeLabel.Appearance.PressedImage")));
            this.maxTimeLabel.Name = "maxTimeLabel";
            // 
            // TimeLine
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.table);
            this.Controls.Add(this.progress);
            this.Controls.Add(this.activityIndicator);
            this.DoubleBuffered = true;
            this.Name = "TimeLine";
            ((System.ComponentModel.ISupportInitialize)(this.activityIndicator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).EndInit();
            this.table.ResumeLayout(false);
            this.table.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.ProgressBarControl activityIndicator;
        private DevExpress.XtraEditors.LabelControl estimatedTimeLabel;
        private DevExpress.XtraEditors.LabelControl estimatedTime;
        private DevExpress.XtraEditors.LabelControl elapsedTime;
        private DevExpress.XtraEditors.LabelControl elapsedTimeLabel;
        private DevExpress.XtraEditors.ProgressBarControl progress;
        private System.Windows.Forms.Timer activityProgressMaker;
        private System.Windows.Forms.TableLayoutPanel table;
        private System.Windows.Forms.Timer elapsedTimer;
        private DevExpress.XtraEditors.LabelControl maxTime;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl maxTimeLabel;
    }
}
