/*
 * Shows and saves the options screen: application settings in Settings.Default and measurement
 * settings on Program.DEVICE. InitializeComponent builds the controls and binds the track and both
 * text editors to Settings.Default, so their edits reach the in-memory settings as they are made.
 * SetParam then fills the language list and the device-backed editors. Save copies every editor
 * into the settings, writes them to disk, sets the device properties and returns to the main view;
 * cancel returns without that copy. Changing or resetting the unknown-sample image updates
 * Program.UNKNOWN_SAMPLE_IMAGE at once, apart from save and cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PM1406.Forms;
using PM1406.Properties;
using PM1406.Utils;
using Pm1406DeviceLibrary;

namespace PM1406.Components
{
    /// <summary>
    /// The IView member is SetParam, which fills the editors that InitializeComponent leaves empty
    /// or unbound.
    /// </summary>
    public class Options : XtraUserControl, IView
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl groupControl;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton saveButton;
        private DevExpress.XtraEditors.LabelControl checkBackgroundLabel;
        /// <summary>
        /// Range 0..4, bound two-way to Settings.Default.checkBackgroundInterval; its position is
        /// also the key into _checkBackgroundValues.
        /// </summary>
        private DevExpress.XtraEditors.TrackBarControl track;
        /// <summary>
        /// Starts empty; SetParam adds one item per installed language, whose value is the language
        /// object itself.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup langRadioGroup;
        private DevExpress.XtraEditors.LabelControl languageLabel;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage generalTab;
        private DevExpress.XtraTab.XtraTabPage viewTab;
        private System.Windows.Forms.FolderBrowserDialog folderBrowser;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.TextEdit spectraFilesStorageEdit;
        private DevExpress.XtraEditors.SimpleButton browseButton;
        private DevExpress.XtraEditors.SimpleButton clearButton;
        private DevExpress.XtraEditors.TextEdit webServiceDataBaseUri;
        private DevExpress.XtraEditors.LabelControl webServiceDataBaseUriLabel;
        private DevExpress.XtraEditors.PictureEdit unknownSampleImage;
        private DevExpress.XtraEditors.SimpleButton changeUnknownSampleImageButton;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton resetUnknownSampleImageButton;
        private System.Windows.Forms.OpenFileDialog selectSampleImage;
        private DevExpress.XtraEditors.LabelControl measurementTimeLabel;
        /// <summary>
        /// Three fixed items whose indexes 0, 1 and 2 stand for the device values 0, -1 and a count
        /// of minutes.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup measurementTimeRadioGroup;
        /// <summary>
        /// Accepts whole numbers from 5 to 600 in steps of 5.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit measurementTimeMinutes;
        private DevExpress.XtraEditors.LabelControl minutesLabel;
        private DevExpress.XtraEditors.CheckEdit isVerificationMode;
        private DevExpress.XtraEditors.CheckEdit showNotDetected;

        /// <summary>
        /// Maps the track position to its label; keys 0..4 must match the track range, whose
        /// maximum is set to 4 in InitializeComponent, or the lookup throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<int, string> _checkBackgroundValues = new Dictionary<int, string>
                                                                              {
                                                                                  {0, Resources.Never},
                                                                                  {
                                                                                      1,
                                                                                      Resources.
                                                                                      BeforeActivityMeasurement
                                                                                      },
                                                                                  {2, Resources.Weekly},
                                                                                  {3, Resources.Monthly},
                                                                                  {4, Resources.Yearly}
                                                                              };

        public Options()
        {
            // Must come first, since it creates unknownSampleImage and the other controls used
            // below.
            InitializeComponent();

            // Read into memory, so the file at UNKNOWN_SAMPLE_IMAGE is not locked while this
            // control shows it.
            unknownSampleImage.Image = Serializer.FROM_FILE(Program.UNKNOWN_SAMPLE_IMAGE);

            // Для японского языка отключить возможность выставлять режим верификации 
             if (Settings.Default.Language.Name == "ja")
                isVerificationMode.Visible = false;
        }

        #region IView Members

        /// <summary>
        /// Fills the screen from the stored settings and the device. Each call adds the installed
        /// languages again, so it is meant to run once per instance.
        /// </summary>
        public void SetParam(object obj)
        {
            // Throws if the stored interval is outside 0..4.
            checkBackgroundLabel.Text = String.Format("{0} {1}", Resources.CheckBackgroundLabel,
                                                      _checkBackgroundValues[Settings.Default.checkBackgroundInterval]);
            // Counts items as they are added, so it equals the position of the current language in
            // INSTALLED_LANGUAGES.
            int index = 0;

            foreach (var lang in Localization.INSTALLED_LANGUAGES)
            {
                var item = new RadioGroupItem(lang, lang.EnglishName);
                langRadioGroup.Properties.Items.Add(item);

                // Languages are matched by English name; if none matches, no item is selected and
                // saving would index with -1.
                if (Settings.Default.Language.EnglishName == lang.EnglishName)
                    langRadioGroup.SelectedIndex = index;

                index++;
            }

            // The device keeps the measurement time as one integer: 0 selects the first option, -1
            // the second, and any other value is a time in minutes for the third. Example: 30
            // selects the third option and puts 30 in the spin edit.
            if (Program.DEVICE.MeasurementTime == 0)
            {
                measurementTimeRadioGroup.SelectedIndex = 0;
            }
            else if (Program.DEVICE.MeasurementTime == -1)
            {
                measurementTimeRadioGroup.SelectedIndex = 1;
            }
            else
            {
                measurementTimeRadioGroup.SelectedIndex = 2;
                // Only this branch touches the spin edit, so for values 0 and -1 it keeps whatever
                // value it already had.
                measurementTimeMinutes.Value = Program.DEVICE.MeasurementTime;
            }

            // This is filled even when the box is hidden for Japanese, so saving writes the device
            // value back unchanged.
            isVerificationMode.Checked = Program.DEVICE.IsMetrology;
            showNotDetected.Checked = Program.DEVICE.ShowNotDetected;
        }

        #endregion

        /// <summary>
        /// Keeps the caption in step with the track while it is dragged, before anything is saved.
        /// </summary>
        private void _TrackEditValueChanged(object sender, EventArgs e)
        {
            // Runs on every value change of the track, including changes pushed through its data
            // binding.
            checkBackgroundLabel.Text = String.Format("{0} {1}", Resources.CheckBackgroundLabel,
                                                      _checkBackgroundValues[track.Value]);
        }

        private void _CancelButtonClick(object sender, EventArgs e)
        {
            // Nothing is copied here, but values typed into the bound editors are already in
            // Settings.Default in memory; they reach disk only if Save is called later.
            Program.MAIN_FORM.TryToReReturnToMainView();
        }

        /// <summary>
        /// Application settings are saved to disk first; the device values are then set as
        /// properties and are not written by Settings.Save.
        /// </summary>
        private void _SaveButtonClick(object sender, EventArgs e)
        {
            // Сохраняем настройки для программы
            Settings.Default.checkBackgroundInterval = track.Value;
            // The radio items were added in INSTALLED_LANGUAGES order, so the selected index maps
            // straight back into that list.
            Settings.Default.Language = Localization.INSTALLED_LANGUAGES[langRadioGroup.SelectedIndex];
            // EditValue.ToString() throws if the editor holds null.
            Settings.Default.SpectraFilesStorage = spectraFilesStorageEdit.EditValue.ToString();
            Settings.Default.WebServiceDataBaseUri = webServiceDataBaseUri.EditValue.ToString();
            // Writes all settings to disk, including those changed through the data bindings while
            // the screen was open.
            Settings.Default.Save();

            // Сохраняем настройки для устройства
            if (measurementTimeRadioGroup.SelectedIndex == 0)
            {
                Program.DEVICE.MeasurementTime = 0;
            }
            else if (measurementTimeRadioGroup.SelectedIndex == 1)
            {
                Program.DEVICE.MeasurementTime = -1;
            }
            else
            {
                // The spin edit holds whole minutes from 5 to 600 in steps of 5, so the conversion
                // does not round.
                Program.DEVICE.MeasurementTime = Convert.ToInt32(measurementTimeMinutes.Value);
            }

            // When the box is hidden, Checked still holds the value SetParam read, so the device
            // setting is kept.
            Program.DEVICE.IsMetrology = isVerificationMode.Checked;
            Program.DEVICE.ShowNotDetected = showNotDetected.Checked;

            // Runs only after the settings and device values are written, so the main view sees
            // the new values.
            Program.MAIN_FORM.TryToReReturnToMainView();
        }

        private void _BrowseButtonClick(object sender, EventArgs e)
        {
            // Opens the dialog at the current folder so the user starts from the saved choice.
            folderBrowser.SelectedPath = spectraFilesStorageEdit.EditValue.ToString();

            // Blocks until the user closes the folder dialog.
            var result = folderBrowser.ShowDialog();

            // Any other result leaves the edit and the stored folder unchanged.
            if (result == DialogResult.OK)
                spectraFilesStorageEdit.EditValue = folderBrowser.SelectedPath;
        }

        private void _ClearButtonClick(object sender, EventArgs e)
        {
            // An empty string is stored as the folder when saved.
            spectraFilesStorageEdit.EditValue = string.Empty;
        }

        /// <summary>
        /// Takes effect at once, without Save; Cancel does not undo it.
        /// </summary>
        private void _ResetUnknownSampleImageButtonClick(object sender, EventArgs e)
        {
            // Only changes the path in memory; samples whose picture was set earlier keep the old
            // image.
            Program.UNKNOWN_SAMPLE_IMAGE = Program.DEFAULT_UNKNOWN_SAMPLE_IMAGE;

            unknownSampleImage.Image = Serializer.FROM_FILE(Program.UNKNOWN_SAMPLE_IMAGE);
        }

        private void _ChangeUnknownSampleImageButtonClick(object sender, EventArgs e)
        {
            // Like reset, a chosen image takes effect at once and is not undone by Cancel.
            var result = selectSampleImage.ShowDialog();

            if (result == DialogResult.OK)
            {
                try
                {
                    var guid = Guid.NewGuid();
                    // A new GUID name means a chosen file never overwrites an earlier copy in
                    // STORAGE_PATH, so old copies remain there. Only the extension of the source
                    // is kept, e.g. "photo.png" gives "<guid>.png".
                    var outPath = Program.STORAGE_PATH + guid + Path.GetExtension(selectSampleImage.FileName);

                    // The third argument allows overwriting, though a fresh GUID name makes an
                    // existing target unlikely.
                    File.Copy(selectSampleImage.FileName, outPath, true);

                    // The copy is loaded before its path is kept, so a file that is no image
                    // leaves the setting as it was.
                    unknownSampleImage.Image = Serializer.FROM_FILE(outPath);

                    Program.UNKNOWN_SAMPLE_IMAGE = outPath;

                    // Only the first sample with Id -1 is updated, and the break stops the loop
                    // after it.
                    foreach (var sample in Program.SAMPLES.Where(sample => sample.Id == Sample.UNKNOWN_SAMPLE_ID))
                    {
                        // The first unknown sample gets a Picture wrapping the image the editor
                        // now shows.
                        sample.Picture = new Picture {Image = unknownSampleImage.Image};
                        break;
                    }
                }
                catch (Exception exception)
                {
                    // Any failure in copy, load or update ends here; a copy made before a failed
                    // load stays in STORAGE_PATH.
                    XtraMessageBox.Show(exception.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The minutes editor is used only for the third option, so it is disabled for the other
        /// two.
        /// </summary>
        private void _MesurementTimeRadioGroupEditValueChanged(object sender, EventArgs e)
        {
            // Index 2 is the minutes option; the spin edit and its label are switched together.
            measurementTimeMinutes.Enabled = minutesLabel.Enabled = measurementTimeRadioGroup.SelectedIndex == 2;
        }

        /// <summary>
        /// Disposes the designer container only on explicit disposal; the base call then handles
        /// the control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each control's text, size and position come from the resource file through
        /// ApplyResources, so localized layouts live there. The track and both text editors are
        /// bound to Settings.Default with OnPropertyChanged, and their start values are also set
        /// right after binding. All button and change handlers are wired here, so none of them runs
        /// before this method has finished.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Options));
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.generalTab = new DevExpress.XtraTab.XtraTabPage();
            this.showNotDetected = new DevExpress.XtraEditors.CheckEdit();
            this.isVerificationMode = new DevExpress.XtraEditors.CheckEdit();
            this.measurementTimeMinutes = new DevExpress.XtraEditors.SpinEdit();
            this.measurementTimeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.webServiceDataBaseUri = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.spectraFilesStorageEdit = new DevExpress.XtraEditors.TextEdit();
            this.browseButton = new DevExpress.XtraEditors.SimpleButton();
            this.clearButton = new DevExpress.XtraEditors.SimpleButton();
            this.minutesLabel = new DevExpress.XtraEditors.LabelControl();
            this.measurementTimeLabel = new DevExpress.XtraEditors.LabelControl();
            this.webServiceDataBaseUriLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.checkBackgroundLabel = new DevExpress.XtraEditors.LabelControl();
            this.track = new DevExpress.XtraEditors.TrackBarControl();
            this.viewTab = new DevExpress.XtraTab.XtraTabPage();
            this.resetUnknownSampleImageButton = new DevExpress.XtraEditors.SimpleButton();
            this.changeUnknownSampleImageButton = new DevExpress.XtraEditors.SimpleButton();
            this.unknownSampleImage = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.languageLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.langRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.selectSampleImage = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.generalTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showNotDetected.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isVerificationMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.measurementTimeMinutes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.measurementTimeRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.webServiceDataBaseUri.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spectraFilesStorageEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.track)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.track.Properties)).BeginInit();
            this.viewTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unknownSampleImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRadioGroup.Properties)).BeginInit();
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
            this.groupControl.Controls.Add(this.xtraTabControl1);
            this.groupControl.Controls.Add(this.cancelButton);
            this.groupControl.Controls.Add(this.saveButton);
            this.groupControl.Name = "groupControl";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.generalTab;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.generalTab,
            this.viewTab});
            // 
            // generalTab
            // 
            resources.ApplyResources(this.generalTab, "generalTab");
            this.generalTab.Controls.Add(this.showNotDetected);
            this.generalTab.Controls.Add(this.isVerificationMode);
            this.generalTab.Controls.Add(this.measurementTimeMinutes);
            this.generalTab.Controls.Add(this.measurementTimeRadioGroup);
            this.generalTab.Controls.Add(this.webServiceDataBaseUri);
            this.generalTab.Controls.Add(this.tableLayoutPanel1);
            this.generalTab.Controls.Add(this.minutesLabel);
            this.generalTab.Controls.Add(this.measurementTimeLabel);
            this.generalTab.Controls.Add(this.webServiceDataBaseUriLabel);
            this.generalTab.Controls.Add(this.labelControl2);
            this.generalTab.Controls.Add(this.checkBackgroundLabel);
            this.generalTab.Controls.Add(this.track);
            this.generalTab.Name = "generalTab";
            // 
            // showNotDetected
            // 
            resources.ApplyResources(this.showNotDetected, "showNotDetected");
            this.showNotDetected.Name = "showNotDetected";
            this.showNotDetected.Properties.AccessibleDescription = resources.GetString("showNotDetected.Properties.AccessibleDescription");
            this.showNotDetected.Properties.AccessibleName = resources.GetString("showNotDetected.Properties.AccessibleName");
            this.showNotDetected.Properties.AutoHeight = ((bool)(resources.GetObject("showNotDetected.Properties.AutoHeight")));
            this.showNotDetected.Properties.Caption = resources.GetString("showNotDetected.Properties.Caption");
            this.showNotDetected.Properties.DisplayValueChecked = resources.GetString("showNotDetected.Properties.DisplayValueChecked");
            this.showNotDetected.Properties.DisplayValueGrayed = resources.GetString("showNotDetected.Properties.DisplayValueGrayed");
            this.showNotDetected.Properties.DisplayValueUnchecked = resources.GetString("showNotDetected.Properties.DisplayValueUnchecked");
            // 
            // isVerificationMode
            // 
            resources.ApplyResources(this.isVerificationMode, "isVerificationMode");
            this.isVerificationMode.Name = "isVerificationMode";
            this.isVerificationMode.Properties.AccessibleDescription = resources.GetString("isVerificationMode.Properties.AccessibleDescription");
            this.isVerificationMode.Properties.AccessibleName = resources.GetString("isVerificationMode.Properties.AccessibleName");
            this.isVerificationMode.Properties.AutoHeight = ((bool)(resources.GetObject("isVerificationMode.Properties.AutoHeight")));
            this.isVerificationMode.Properties.Caption = resources.GetString("isVerificationMode.Properties.Caption");
            this.isVerificationMode.Properties.DisplayValueChecked = resources.GetString("isVerificationMode.Properties.DisplayValueChecked");
            this.isVerificationMode.Properties.DisplayValueGrayed = resources.GetString("isVerificationMode.Properties.DisplayValueGrayed");
            this.isVerificationMode.Properties.DisplayValueUnchecked = resources.GetString("isVerificationMode.Properties.DisplayValueUnchecked");
            // 
            // measurementTimeMinutes
            // 
            resources.ApplyResources(this.measurementTimeMinutes, "measurementTimeMinutes");
            this.measurementTimeMinutes.Name = "measurementTimeMinutes";
            this.measurementTimeMinutes.Properties.AccessibleDescription = resources.GetString("measurementTimeMinutes.Properties.AccessibleDescription");
            this.measurementTimeMinutes.Properties.AccessibleName = resources.GetString("measurementTimeMinutes.Properties.AccessibleName");
            this.measurementTimeMinutes.Properties.AutoHeight = ((bool)(resources.GetObject("measurementTimeMinutes.Properties.AutoHeight")));
            this.measurementTimeMinutes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.measurementTimeMinutes.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.measurementTimeMinutes.Properties.IsFloatValue = false;
            this.measurementTimeMinutes.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("measurementTimeMinutes.Properties.Mask.AutoComplete")));
            this.measurementTimeMinutes.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("measurementTimeMinutes.Properties.Mask.BeepOnError")));
            this.measurementTimeMinutes.Properties.Mask.EditMask = resources.GetString("measurementTimeMinutes.Properties.Mask.EditMask");
            this.measurementTimeMinutes.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("measurementTimeMinutes.Properties.Mask.IgnoreMaskBlank")));
            this.measurementTimeMinutes.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("measurementTimeMinutes.Properties.Mask.MaskType")));
            this.measurementTimeMinutes.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("measurementTimeMinutes.Properties.Mask.PlaceHolder")));
            this.measurementTimeMinutes.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("measurementTimeMinutes.Properties.Mask.SaveLiteral")));
            this.measurementTimeMinutes.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("measurementTimeMinutes.Properties.Mask.ShowPlaceHolders")));
            this.measurementTimeMinutes.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("measurementTimeMinutes.Properties.Mask.UseMaskAsDisplayFormat")));
            this.measurementTimeMinutes.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.measurementTimeMinutes.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.measurementTimeMinutes.Properties.NullValuePrompt = resources.GetString("measurementTimeMinutes.Properties.NullValuePrompt");
            this.measurementTimeMinutes.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("measurementTimeMinutes.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // measurementTimeRadioGroup
            // 
            resources.ApplyResources(this.measurementTimeRadioGroup, "measurementTimeRadioGroup");
            this.measurementTimeRadioGroup.Name = "measurementTimeRadioGroup";
            this.measurementTimeRadioGroup.Properties.AccessibleDescription = resources.GetString("measurementTimeRadioGroup.Properties.AccessibleDescription");
            this.measurementTimeRadioGroup.Properties.AccessibleName = resources.GetString("measurementTimeRadioGroup.Properties.AccessibleName");
            this.measurementTimeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("measurementTimeRadioGroup.Properties.Items"), resources.GetString("measurementTimeRadioGroup.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("measurementTimeRadioGroup.Properties.Items2"), resources.GetString("measurementTimeRadioGroup.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("measurementTimeRadioGroup.Properties.Items4"), resources.GetString("measurementTimeRadioGroup.Properties.Items5"))});
            this.measurementTimeRadioGroup.EditValueChanged += new System.EventHandler(this._MesurementTimeRadioGroupEditValueChanged);
            // 
            // webServiceDataBaseUri
            // 
            resources.ApplyResources(this.webServiceDataBaseUri, "webServiceDataBaseUri");
            this.webServiceDataBaseUri.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", Settings.Default, "WebServiceDataBaseUri", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.webServiceDataBaseUri.EditValue = Settings.Default.WebServiceDataBaseUri;
            this.webServiceDataBaseUri.Name = "webServiceDataBaseUri";
            this.webServiceDataBaseUri.Properties.AccessibleDescription = resources.GetString("webServiceDataBaseUri.Properties.AccessibleDescription");
            this.webServiceDataBaseUri.Properties.AccessibleName = resources.GetString("webServiceDataBaseUri.Properties.AccessibleName");
            this.webServiceDataBaseUri.Properties.AutoHeight = ((bool)(resources.GetObject("webServiceDataBaseUri.Properties.AutoHeight")));
            this.webServiceDataBaseUri.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("webServiceDataBaseUri.Properties.Mask.AutoComplete")));
            this.webServiceDataBaseUri.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("webServiceDataBaseUri.Properties.Mask.BeepOnError")));
            this.webServiceDataBaseUri.Properties.Mask.EditMask = resources.GetString("webServiceDataBaseUri.Properties.Mask.EditMask");
            this.webServiceDataBaseUri.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("webServiceDataBaseUri.Properties.Mask.IgnoreMaskBlank")));
            this.webServiceDataBaseUri.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("webServiceDataBaseUri.Properties.Mask.MaskType")));
            this.webServiceDataBaseUri.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("webServiceDataBaseUri.Properties.Mask.PlaceHolder")));
            this.webServiceDataBaseUri.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("webServiceDataBaseUri.Properties.Mask.SaveLiteral")));
            this.webServiceDataBaseUri.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("webServiceDataBaseUri.Properties.Mask.ShowPlaceHolders")));
            this.webServiceDataBaseUri.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("webServiceDataBaseUri.Properties.Mask.UseMaskAsDisplayFormat")));
            this.webServiceDataBaseUri.Properties.NullValuePrompt = resources.GetString("webServiceDataBaseUri.Properties.NullValuePrompt");
            this.webServiceDataBaseUri.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("webServiceDataBaseUri.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.spectraFilesStorageEdit, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.browseButton, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.clearButton, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // spectraFilesStorageEdit
            // 
            resources.ApplyResources(this.spectraFilesStorageEdit, "spectraFilesStorageEdit");
            this.spectraFilesStorageEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", Settings.Default, "SpectraFilesStorage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spectraFilesStorageEdit.EditValue = Settings.Default.SpectraFilesStorage;
            this.spectraFilesStorageEdit.Name = "spectraFilesStorageEdit";
            this.spectraFilesStorageEdit.Properties.AccessibleDescription = resources.GetString("spectraFilesStorageEdit.Properties.AccessibleDescription");
            this.spectraFilesStorageEdit.Properties.AccessibleName = resources.GetString("spectraFilesStorageEdit.Properties.AccessibleName");
            this.spectraFilesStorageEdit.Properties.AutoHeight = ((bool)(resources.GetObject("spectraFilesStorageEdit.Properties.AutoHeight")));
            this.spectraFilesStorageEdit.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spectraFilesStorageEdit.Properties.Mask.AutoComplete")));
            this.spectraFilesStorageEdit.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spectraFilesStorageEdit.Properties.Mask.BeepOnError")));
            this.spectraFilesStorageEdit.Properties.Mask.EditMask = resources.GetString("spectraFilesStorageEdit.Properties.Mask.EditMask");
            this.spectraFilesStorageEdit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spectraFilesStorageEdit.Properties.Mask.IgnoreMaskBlank")));
            this.spectraFilesStorageEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spectraFilesStorageEdit.Properties.Mask.MaskType")));
            this.spectraFilesStorageEdit.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spectraFilesStorageEdit.Properties.Mask.PlaceHolder")));
            this.spectraFilesStorageEdit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spectraFilesStorageEdit.Properties.Mask.SaveLiteral")));
            this.spectraFilesStorageEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spectraFilesStorageEdit.Properties.Mask.ShowPlaceHolders")));
            this.spectraFilesStorageEdit.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spectraFilesStorageEdit.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spectraFilesStorageEdit.Properties.NullValuePrompt = resources.GetString("spectraFilesStorageEdit.Properties.NullValuePrompt");
            this.spectraFilesStorageEdit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("spectraFilesStorageEdit.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // browseButton
            // 
            resources.ApplyResources(this.browseButton, "browseButton");
            this.browseButton.Name = "browseButton";
            this.browseButton.Click += new System.EventHandler(this._BrowseButtonClick);
            // 
            // clearButton
            // 
            resources.ApplyResources(this.clearButton, "clearButton");
            this.clearButton.Name = "clearButton";
            this.clearButton.Click += new System.EventHandler(this._ClearButtonClick);
            // 
            // minutesLabel
            // 
            resources.ApplyResources(this.minutesLabel, "minutesLabel");
            this.minutesLabel.Name = "minutesLabel";
            // 
            // measurementTimeLabel
            // 
            resources.ApplyResources(this.measurementTimeLabel, "measurementTimeLabel");
            this.measurementTimeLabel.Name = "measurementTimeLabel";
            // 
            // webServiceDataBaseUriLabel
            // 
            resources.ApplyResources(this.webServiceDataBaseUriLabel, "webServiceDataBaseUriLabel");
            this.webServiceDataBaseUriLabel.Name = "webServiceDataBaseUriLabel";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // checkBackgroundLabel
            // 
            resources.ApplyResources(this.checkBackgroundLabel, "checkBackgroundLabel");
            this.checkBackgroundLabel.Name = "checkBackgroundLabel";
            // 
            // track
            // 
            resources.ApplyResources(this.track, "track");
            this.track.DataBindings.Add(new System.Windows.Forms.Binding("Value", Settings.Default, "checkBackgroundInterval", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.track.Name = "track";
            this.track.Properties.AccessibleDescription = resources.GetString("track.Properties.AccessibleDescription");
            this.track.Properties.AccessibleName = resources.GetString("track.Properties.AccessibleName");
            this.track.Properties.Maximum = 4;
            this.track.Properties.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("track.Properties.Orientation")));
            this.track.Value = Settings.Default.checkBackgroundInterval;
            this.track.EditValueChanged += new System.EventHandler(this._TrackEditValueChanged);
            // 
            // viewTab
            // 
            resources.ApplyResources(this.viewTab, "viewTab");
            this.viewTab.Controls.Add(this.resetUnknownSampleImageButton);
            this.viewTab.Controls.Add(this.changeUnknownSampleImageButton);
            this.viewTab.Controls.Add(this.unknownSampleImage);
            this.viewTab.Controls.Add(this.labelControl3);
            this.viewTab.Controls.Add(this.languageLabel);
            this.viewTab.Controls.Add(this.labelControl1);
            this.viewTab.Controls.Add(this.langRadioGroup);
            this.viewTab.Name = "viewTab";
            // 
            // resetUnknownSampleImageButton
            // 
            resources.ApplyResources(this.resetUnknownSampleImageButton, "resetUnknownSampleImageButton");
            this.resetUnknownSampleImageButton.Name = "resetUnknownSampleImageButton";
            this.resetUnknownSampleImageButton.Click += new System.EventHandler(this._ResetUnknownSampleImageButtonClick);
            // 
            // changeUnknownSampleImageButton
            // 
            resources.ApplyResources(this.changeUnknownSampleImageButton, "changeUnknownSampleImageButton");
            this.changeUnknownSampleImageButton.Name = "changeUnknownSampleImageButton";
            this.changeUnknownSampleImageButton.Click += new System.EventHandler(this._ChangeUnknownSampleImageButtonClick);
            // 
            // unknownSampleImage
            // 
            resources.ApplyResources(this.unknownSampleImage, "unknownSampleImage");
            this.unknownSampleImage.Name = "unknownSampleImage";
            this.unknownSampleImage.Properties.AccessibleDescription = resources.GetString("unknownSampleImage.Properties.AccessibleDescription");
            this.unknownSampleImage.Properties.AccessibleName = resources.GetString("unknownSampleImage.Properties.AccessibleName");
            this.unknownSampleImage.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // languageLabel
            // 
            resources.ApplyResources(this.languageLabel, "languageLabel");
            this.languageLabel.Name = "languageLabel";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.DisabledImage")));
            this.labelControl1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl1.Appearance.ForeColor")));
            this.labelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl1.Appearance.GradientMode")));
            this.labelControl1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.HoverImage")));
            this.labelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.Image")));
            this.labelControl1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.PressedImage")));
            this.labelControl1.Name = "labelControl1";
            // 
            // langRadioGroup
            // 
            resources.ApplyResources(this.langRadioGroup, "langRadioGroup");
            this.langRadioGroup.AutoSizeInLayoutControl = true;
            this.langRadioGroup.Name = "langRadioGroup";
            this.langRadioGroup.Properties.AccessibleDescription = resources.GetString("langRadioGroup.Properties.AccessibleDescription");
            this.langRadioGroup.Properties.AccessibleName = resources.GetString("langRadioGroup.Properties.AccessibleName");
            this.langRadioGroup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("langRadioGroup.Properties.Appearance.BackColor")));
            this.langRadioGroup.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("langRadioGroup.Properties.Appearance.GradientMode")));
            this.langRadioGroup.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("langRadioGroup.Properties.Appearance.Image")));
            this.langRadioGroup.Properties.Appearance.Options.UseBackColor = true;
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
            // folderBrowser
            // 
            resources.ApplyResources(this.folderBrowser, "folderBrowser");
            // 
            // selectSampleImage
            // 
            resources.ApplyResources(this.selectSampleImage, "selectSampleImage");
            // 
            // Options
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl);
            this.MinimumSize = new System.Drawing.Size(600, 440);
            this.Name = "Options";
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.generalTab.ResumeLayout(false);
            this.generalTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showNotDetected.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isVerificationMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.measurementTimeMinutes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.measurementTimeRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.webServiceDataBaseUri.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spectraFilesStorageEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.track.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.track)).EndInit();
            this.viewTab.ResumeLayout(false);
            this.viewTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unknownSampleImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRadioGroup.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
