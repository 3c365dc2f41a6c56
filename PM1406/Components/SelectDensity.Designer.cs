namespace PM1406.Components
{
    partial class SelectDensity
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectDensity));
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.nextButton = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.helpText = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.trackBar = new DevExpress.XtraEditors.TrackBarControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.volume = new DevExpress.XtraEditors.SpinEdit();
            this.labelVolume = new DevExpress.XtraEditors.LabelControl();
            this.weight = new DevExpress.XtraEditors.SpinEdit();
            this.labelWeight = new DevExpress.XtraEditors.LabelControl();
            this.mllabel = new DevExpress.XtraEditors.LabelControl();
            this.glabel = new DevExpress.XtraEditors.LabelControl();
            this.description = new DevExpress.XtraEditors.LabelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.picture = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar.Properties)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.volume.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.weight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl
            // 
            resources.ApplyResources(this.groupControl, "groupControl");
            this.groupControl.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("groupControl.AppearanceCaption.Font")));
            this.groupControl.AppearanceCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("groupControl.AppearanceCaption.ForeColor")));
            this.groupControl.AppearanceCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("groupControl.AppearanceCaption.GradientMode")));
            this.groupControl.AppearanceCaption.Image = ((System.Drawing.Image)(resources.GetObject("groupControl.AppearanceCaption.Image")));
            this.groupControl.AppearanceCaption.Options.UseFont = true;
            this.groupControl.AppearanceCaption.Options.UseForeColor = true;
            this.groupControl.Controls.Add(this.tableLayoutPanel1);
            this.groupControl.Name = "groupControl";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.Controls.Add(this.cancelButton, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.nextButton, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelControl1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelControl2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click += new System.EventHandler(this._CancelButtonClick);
            // 
            // nextButton
            // 
            resources.ApplyResources(this.nextButton, "nextButton");
            this.nextButton.Name = "nextButton";
            this.nextButton.Click += new System.EventHandler(this._NextButtonClick);
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
            this.panelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panelControl1.Appearance.GradientMode")));
            this.panelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("panelControl1.Appearance.Image")));
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.helpText);
            this.panelControl1.Controls.Add(this.tableLayoutPanel3);
            this.panelControl1.Name = "panelControl1";
            // 
            // helpText
            // 
            resources.ApplyResources(this.helpText, "helpText");
            this.helpText.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("helpText.Appearance.DisabledImage")));
            this.helpText.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("helpText.Appearance.ForeColor")));
            this.helpText.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("helpText.Appearance.GradientMode")));
            this.helpText.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("helpText.Appearance.HoverImage")));
            this.helpText.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("helpText.Appearance.Image")));
            this.helpText.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("helpText.Appearance.PressedImage")));
            this.helpText.Name = "helpText";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.trackBar, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel2, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.description, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // trackBar
            // 
            resources.ApplyResources(this.trackBar, "trackBar");
            this.trackBar.Name = "trackBar";
            this.trackBar.Properties.AccessibleDescription = resources.GetString("trackBar.Properties.AccessibleDescription");
            this.trackBar.Properties.AccessibleName = resources.GetString("trackBar.Properties.AccessibleName");
            this.trackBar.Properties.Maximum = 4;
            this.trackBar.Properties.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("trackBar.Properties.Orientation")));
            this.trackBar.Properties.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.tableLayoutPanel3.SetRowSpan(this.trackBar, 2);
            this.trackBar.EditValueChanged += new System.EventHandler(this._TrackBarEditValueChanged);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.volume, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelVolume, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.weight, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelWeight, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.mllabel, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.glabel, 2, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // volume
            // 
            resources.ApplyResources(this.volume, "volume");
            this.volume.Name = "volume";
            this.volume.Properties.AccessibleDescription = resources.GetString("volume.Properties.AccessibleDescription");
            this.volume.Properties.AccessibleName = resources.GetString("volume.Properties.AccessibleName");
            this.volume.Properties.AutoHeight = ((bool)(resources.GetObject("volume.Properties.AutoHeight")));
            this.volume.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.volume.Properties.IsFloatValue = false;
            this.volume.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("volume.Properties.Mask.AutoComplete")));
            this.volume.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("volume.Properties.Mask.BeepOnError")));
            this.volume.Properties.Mask.EditMask = resources.GetString("volume.Properties.Mask.EditMask");
            this.volume.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("volume.Properties.Mask.IgnoreMaskBlank")));
            this.volume.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("volume.Properties.Mask.MaskType")));
            this.volume.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("volume.Properties.Mask.PlaceHolder")));
            this.volume.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("volume.Properties.Mask.SaveLiteral")));
            this.volume.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("volume.Properties.Mask.ShowPlaceHolders")));
            this.volume.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("volume.Properties.Mask.UseMaskAsDisplayFormat")));
            this.volume.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.volume.Properties.NullValuePrompt = resources.GetString("volume.Properties.NullValuePrompt");
            this.volume.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("volume.Properties.NullValuePromptShowForEmptyValue")));
            this.volume.Properties.ReadOnly = true;
            // 
            // labelVolume
            // 
            resources.ApplyResources(this.labelVolume, "labelVolume");
            this.labelVolume.Name = "labelVolume";
            // 
            // weight
            // 
            resources.ApplyResources(this.weight, "weight");
            this.weight.Name = "weight";
            this.weight.Properties.AccessibleDescription = resources.GetString("weight.Properties.AccessibleDescription");
            this.weight.Properties.AccessibleName = resources.GetString("weight.Properties.AccessibleName");
            this.weight.Properties.AutoHeight = ((bool)(resources.GetObject("weight.Properties.AutoHeight")));
            this.weight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.weight.Properties.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.weight.Properties.IsFloatValue = false;
            this.weight.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("weight.Properties.Mask.AutoComplete")));
            this.weight.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("weight.Properties.Mask.BeepOnError")));
            this.weight.Properties.Mask.EditMask = resources.GetString("weight.Properties.Mask.EditMask");
            this.weight.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("weight.Properties.Mask.IgnoreMaskBlank")));
            this.weight.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("weight.Properties.Mask.MaskType")));
            this.weight.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("weight.Properties.Mask.PlaceHolder")));
            this.weight.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("weight.Properties.Mask.SaveLiteral")));
            this.weight.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("weight.Properties.Mask.ShowPlaceHolders")));
            this.weight.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("weight.Properties.Mask.UseMaskAsDisplayFormat")));
            this.weight.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.weight.Properties.NullValuePrompt = resources.GetString("weight.Properties.NullValuePrompt");
            this.weight.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("weight.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // labelWeight
            // 
            resources.ApplyResources(this.labelWeight, "labelWeight");
            this.labelWeight.Name = "labelWeight";
            // 
            // mllabel
            // 
            resources.ApplyResources(this.mllabel, "mllabel");
            this.mllabel.Name = "mllabel";
            // 
            // glabel
            // 
            resources.ApplyResources(this.glabel, "glabel");
            this.glabel.Name = "glabel";
            // 
            // description
            // 
            resources.ApplyResources(this.description, "description");
            this.description.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("description.Appearance.DisabledImage")));
            this.description.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("description.Appearance.ForeColor")));
            this.description.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("description.Appearance.GradientMode")));
            this.description.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("description.Appearance.HoverImage")));
            this.description.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("description.Appearance.Image")));
            this.description.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("description.Appearance.PressedImage")));
            this.description.Name = "description";
            // 
            // panelControl2
            // 
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.pictureBox1);
            this.panelControl2.Controls.Add(this.picture);
            this.panelControl2.Name = "panelControl2";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::PM1406.Properties.Resources.cup_04;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // picture
            // 
            resources.ApplyResources(this.picture, "picture");
            this.picture.Name = "picture";
            this.picture.Properties.AccessibleDescription = resources.GetString("picture.Properties.AccessibleDescription");
            this.picture.Properties.AccessibleName = resources.GetString("picture.Properties.AccessibleName");
            this.picture.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picture.Properties.ReadOnly = true;
            this.picture.Properties.ShowMenu = false;
            // 
            // SelectDensity
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupControl);
            this.MinimumSize = new System.Drawing.Size(600, 370);
            this.Name = "SelectDensity";
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.volume.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.weight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.GroupControl groupControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton nextButton;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl description;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.SpinEdit volume;
        private DevExpress.XtraEditors.LabelControl labelVolume;
        private DevExpress.XtraEditors.SpinEdit weight;
        private DevExpress.XtraEditors.LabelControl labelWeight;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.TrackBarControl trackBar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.PictureEdit picture;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.LabelControl helpText;
        private DevExpress.XtraEditors.LabelControl mllabel;
        private DevExpress.XtraEditors.LabelControl glabel;
    }
}
