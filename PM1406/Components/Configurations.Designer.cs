namespace PM1406.Components
{
    partial class Configurations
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Configurations));
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.addPanel = new DevExpress.XtraEditors.PanelControl();
            this.noteLabel = new DevExpress.XtraEditors.LabelControl();
            this.newConfigLabel = new DevExpress.XtraEditors.LabelControl();
            this.newConfigName = new DevExpress.XtraEditors.TextEdit();
            this.cancelAddButton = new DevExpress.XtraEditors.SimpleButton();
            this.newButton = new DevExpress.XtraEditors.SimpleButton();
            this.managePanel = new DevExpress.XtraEditors.PanelControl();
            this.configList = new DevExpress.XtraEditors.ListBoxControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.removeButton = new DevExpress.XtraEditors.SimpleButton();
            this.addButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.addPanel)).BeginInit();
            this.addPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newConfigName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.managePanel)).BeginInit();
            this.managePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.configList)).BeginInit();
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
            this.groupControl.Controls.Add(this.addPanel);
            this.groupControl.Controls.Add(this.managePanel);
            this.groupControl.Name = "groupControl";
            // 
            // addPanel
            // 
            resources.ApplyResources(this.addPanel, "addPanel");
            this.addPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.addPanel.Controls.Add(this.noteLabel);
            this.addPanel.Controls.Add(this.newConfigLabel);
            this.addPanel.Controls.Add(this.newConfigName);
            this.addPanel.Controls.Add(this.cancelAddButton);
            this.addPanel.Controls.Add(this.newButton);
            this.addPanel.Name = "addPanel";
            // 
            // noteLabel
            // 
            resources.ApplyResources(this.noteLabel, "noteLabel");
            this.noteLabel.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("noteLabel.Appearance.DisabledImage")));
            this.noteLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("noteLabel.Appearance.ForeColor")));
            this.noteLabel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("noteLabel.Appearance.GradientMode")));
            this.noteLabel.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("noteLabel.Appearance.HoverImage")));
            this.noteLabel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("noteLabel.Appearance.Image")));
            this.noteLabel.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("noteLabel.Appearance.PressedImage")));
            this.noteLabel.Name = "noteLabel";
            // 
            // newConfigLabel
            // 
            resources.ApplyResources(this.newConfigLabel, "newConfigLabel");
            this.newConfigLabel.Name = "newConfigLabel";
            // 
            // newConfigName
            // 
            resources.ApplyResources(this.newConfigName, "newConfigName");
            this.newConfigName.Name = "newConfigName";
            this.newConfigName.Properties.AccessibleDescription = resources.GetString("newConfigName.Properties.AccessibleDescription");
            this.newConfigName.Properties.AccessibleName = resources.GetString("newConfigName.Properties.AccessibleName");
            this.newConfigName.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("newConfigName.Properties.Appearance.Font")));
            this.newConfigName.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("newConfigName.Properties.Appearance.GradientMode")));
            this.newConfigName.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("newConfigName.Properties.Appearance.Image")));
            this.newConfigName.Properties.Appearance.Options.UseFont = true;
            this.newConfigName.Properties.AutoHeight = ((bool)(resources.GetObject("newConfigName.Properties.AutoHeight")));
            this.newConfigName.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("newConfigName.Properties.Mask.AutoComplete")));
            this.newConfigName.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("newConfigName.Properties.Mask.BeepOnError")));
            this.newConfigName.Properties.Mask.EditMask = resources.GetString("newConfigName.Properties.Mask.EditMask");
            this.newConfigName.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("newConfigName.Properties.Mask.IgnoreMaskBlank")));
            this.newConfigName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("newConfigName.Properties.Mask.MaskType")));
            this.newConfigName.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("newConfigName.Properties.Mask.PlaceHolder")));
            this.newConfigName.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("newConfigName.Properties.Mask.SaveLiteral")));
            this.newConfigName.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("newConfigName.Properties.Mask.ShowPlaceHolders")));
            this.newConfigName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("newConfigName.Properties.Mask.UseMaskAsDisplayFormat")));
            this.newConfigName.Properties.NullValuePrompt = resources.GetString("newConfigName.Properties.NullValuePrompt");
            this.newConfigName.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("newConfigName.Properties.NullValuePromptShowForEmptyValue")));
            this.newConfigName.EditValueChanged += new System.EventHandler(this._NewConfigNameEditValueChanged);
            // 
            // cancelAddButton
            // 
            resources.ApplyResources(this.cancelAddButton, "cancelAddButton");
            this.cancelAddButton.Name = "cancelAddButton";
            this.cancelAddButton.Click += new System.EventHandler(this._CancelAddButtonClick);
            // 
            // newButton
            // 
            resources.ApplyResources(this.newButton, "newButton");
            this.newButton.Name = "newButton";
            this.newButton.Click += new System.EventHandler(this._NewButtonClick);
            // 
            // managePanel
            // 
            resources.ApplyResources(this.managePanel, "managePanel");
            this.managePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.managePanel.Controls.Add(this.configList);
            this.managePanel.Controls.Add(this.cancelButton);
            this.managePanel.Controls.Add(this.saveButton);
            this.managePanel.Controls.Add(this.removeButton);
            this.managePanel.Controls.Add(this.addButton);
            this.managePanel.Name = "managePanel";
            // 
            // configList
            // 
            resources.ApplyResources(this.configList, "configList");
            this.configList.Name = "configList";
            this.configList.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click += new System.EventHandler(this._CancelButtonClick);
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Name = "saveButton";
            this.saveButton.Click += new System.EventHandler(this._SaveButtonClick);
            // 
            // removeButton
            // 
            resources.ApplyResources(this.removeButton, "removeButton");
            this.removeButton.Name = "removeButton";
            this.removeButton.Click += new System.EventHandler(this._RemoveButtonClick);
            // 
            // addButton
            // 
            resources.ApplyResources(this.addButton, "addButton");
            this.addButton.Name = "addButton";
            this.addButton.Click += new System.EventHandler(this._AddButtonClick);
            // 
            // Configurations
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl);
            this.MinimumSize = new System.Drawing.Size(600, 440);
            this.Name = "Configurations";
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.addPanel)).EndInit();
            this.addPanel.ResumeLayout(false);
            this.addPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newConfigName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.managePanel)).EndInit();
            this.managePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.configList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton removeButton;
        private DevExpress.XtraEditors.SimpleButton addButton;
        private DevExpress.XtraEditors.ListBoxControl configList;
        private DevExpress.XtraEditors.SimpleButton saveButton;
        private DevExpress.XtraEditors.PanelControl managePanel;
        private DevExpress.XtraEditors.PanelControl addPanel;
        private DevExpress.XtraEditors.TextEdit newConfigName;
        private DevExpress.XtraEditors.SimpleButton cancelAddButton;
        private DevExpress.XtraEditors.SimpleButton newButton;
        private DevExpress.XtraEditors.LabelControl newConfigLabel;
        private DevExpress.XtraEditors.LabelControl noteLabel;
    }
}
