using System;
using System.Windows.Forms;

public sealed partial class PresetEditor
{
	/// <summary>
	///  Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components;
	private Label lblParamCaption3;
	private Label lblParamCaption2;
	private Label lblParamCaption5;
	private Label lblParamCaption4;
	private NumericUpDown numericModeCount;
	private Label lblModeValueCaption;
	private Label lblModeCountCaption;
	private RadioButton radioMode2;
	private RadioButton radioMode1;
	private RadioButton radioMode0;
	private Label lblEntryName;
	private Label lblEntryCaption;
	private Label lblFileInfo;
	private ParameterSlider sliderLevel3;
	private ParameterSlider sliderLevel4;
	private ParameterSlider sliderLevel2;
	private ParameterSlider sliderLevel1;
	private ActionButton btnPlayButton;
	private ParameterSlider sliderModeValue;
	private ActionButton btnPlayAll;
	internal OpenFileDialog presetFileDialog;
	private System.Windows.Forms.Timer preview_Timer;
	private CheckBox cBoxPreview;
	private CheckBox cBoxLoopPreview;
	private CheckBox cBoxAutoPlay;
	private Label lblModeValue;
	private ParameterSlider sliderSamplePan;
	private ParameterSlider sliderSampleLevel;
	private CustomListView listDispCategoryList;
	private Label lblInfoCaption1;
	private Label lblCheckedCount;
	private System.Windows.Forms.Timer countTimer;
	private Label lblCheckedCaption;
	private CheckBox cBoxDefault1;
	private CheckBox cBoxDefault2;
	private CheckBox cBoxDefault3;
	private CheckBox cBoxDefault4;
	private Label lblInfoCaption2;
	private Label lblEditName;
	private Label lblInfoCaption3;
	private CaptionPanel panelInfo;
	private CaptionPanel panelBanks;
	private CaptionPanel panelEntries;
	private CaptionPanel panelParameters;
	private CaptionPanel panelSample;
	private CaptionPanel panelMode;
	private CaptionPanel panelPreview;
	private CaptionPanel panelEntry;
	private ActionButton btnSaveAs;
	private ActionButton btnSaveOnOK;
	private ActionButton btnNewBank;
	private ActionButton btnDeleteBank;
	private ActionButton btnRenameBank;
	private ActionButton btnDeleteEntry;
	private ActionButton btnRenameEntry;
	private ActionButton btnImport;
	private CustomListView listDispPlayList;
	private Label lblParamCaption1;
	private Label lblPresetName;
	private Label lblFolderName;
	private CaptionPanel panelSave;
	internal ParameterSlider sliderBand1;
	internal ParameterSlider sliderBand0;
	internal ParameterSlider sliderBand4;
	internal ParameterSlider sliderBand6;
	internal ParameterSlider sliderBand5;
	internal ParameterSlider sliderBand2;
	internal ParameterSlider sliderBand7;
	internal ParameterSlider sliderBand9;
	internal ParameterSlider sliderBand3;
	internal ParameterSlider sliderBand8;
	internal ActionButton buttonReset;
	private Label lblBandsCaption;

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PresetEditor));
		this.presetFileDialog = new System.Windows.Forms.OpenFileDialog();
		this.preview_Timer = new System.Windows.Forms.Timer(this.components);
		this.countTimer = new System.Windows.Forms.Timer(this.components);
		this.panelSample = new CaptionPanel();
		this.sliderSamplePan = new ParameterSlider();
		this.sliderSampleLevel = new ParameterSlider();
		this.btnPlayAll = new ActionButton();
		this.panelInfo = new CaptionPanel();
		this.lblFolderName = new System.Windows.Forms.Label();
		this.lblPresetName = new System.Windows.Forms.Label();
		this.lblInfoCaption1 = new System.Windows.Forms.Label();
		this.lblInfoCaption2 = new System.Windows.Forms.Label();
		this.lblInfoCaption3 = new System.Windows.Forms.Label();
		this.lblEditName = new System.Windows.Forms.Label();
		this.btnSaveAs = new ActionButton();
		this.btnSaveOnOK = new ActionButton();
		this.panelParameters = new CaptionPanel();
		this.lblBandsCaption = new System.Windows.Forms.Label();
		this.sliderBand1 = new ParameterSlider();
		this.sliderBand0 = new ParameterSlider();
		this.sliderBand4 = new ParameterSlider();
		this.sliderBand6 = new ParameterSlider();
		this.sliderBand5 = new ParameterSlider();
		this.sliderBand2 = new ParameterSlider();
		this.sliderBand7 = new ParameterSlider();
		this.sliderBand9 = new ParameterSlider();
		this.sliderBand3 = new ParameterSlider();
		this.sliderBand8 = new ParameterSlider();
		this.buttonReset = new ActionButton();
		this.lblParamCaption1 = new System.Windows.Forms.Label();
		this.lblParamCaption2 = new System.Windows.Forms.Label();
		this.sliderLevel4 = new ParameterSlider();
		this.sliderLevel3 = new ParameterSlider();
		this.lblParamCaption3 = new System.Windows.Forms.Label();
		this.cBoxDefault3 = new System.Windows.Forms.CheckBox();
		this.cBoxDefault4 = new System.Windows.Forms.CheckBox();
		this.lblParamCaption4 = new System.Windows.Forms.Label();
		this.lblParamCaption5 = new System.Windows.Forms.Label();
		this.sliderLevel2 = new ParameterSlider();
		this.cBoxDefault2 = new System.Windows.Forms.CheckBox();
		this.cBoxDefault1 = new System.Windows.Forms.CheckBox();
		this.sliderLevel1 = new ParameterSlider();
		this.lblEntryCaption = new System.Windows.Forms.Label();
		this.lblEntryName = new System.Windows.Forms.Label();
		this.panelEntry = new CaptionPanel();
		this.lblFileInfo = new System.Windows.Forms.Label();
		this.panelPreview = new CaptionPanel();
		this.btnPlayButton = new ActionButton();
		this.cBoxPreview = new System.Windows.Forms.CheckBox();
		this.cBoxLoopPreview = new System.Windows.Forms.CheckBox();
		this.panelMode = new CaptionPanel();
		this.sliderModeValue = new ParameterSlider();
		this.lblModeValue = new System.Windows.Forms.Label();
		this.radioMode0 = new System.Windows.Forms.RadioButton();
		this.radioMode1 = new System.Windows.Forms.RadioButton();
		this.lblModeValueCaption = new System.Windows.Forms.Label();
		this.numericModeCount = new System.Windows.Forms.NumericUpDown();
		this.radioMode2 = new System.Windows.Forms.RadioButton();
		this.lblModeCountCaption = new System.Windows.Forms.Label();
		this.panelBanks = new CaptionPanel();
		this.btnDeleteBank = new ActionButton();
		this.btnRenameBank = new ActionButton();
		this.btnNewBank = new ActionButton();
		this.lblCheckedCaption = new System.Windows.Forms.Label();
		this.lblCheckedCount = new System.Windows.Forms.Label();
		this.listDispCategoryList = new CustomListView();
		this.panelEntries = new CaptionPanel();
		this.listDispPlayList = new CustomListView();
		this.btnDeleteEntry = new ActionButton();
		this.btnRenameEntry = new ActionButton();
		this.btnImport = new ActionButton();
		this.cBoxAutoPlay = new System.Windows.Forms.CheckBox();
		this.panelSave = new CaptionPanel();
		this.panelSample.SuspendLayout();
		this.panelInfo.SuspendLayout();
		this.panelParameters.SuspendLayout();
		this.panelEntry.SuspendLayout();
		this.panelPreview.SuspendLayout();
		this.panelMode.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.numericModeCount)).BeginInit();
		this.panelBanks.SuspendLayout();
		this.panelEntries.SuspendLayout();
		this.panelSave.SuspendLayout();
		this.SuspendLayout();
		// 
		// presetFileDialog
		// 
		this.presetFileDialog.AddExtension = false;
		this.presetFileDialog.DefaultExt = StringDecoder.Decode(1657581240);
		resources.ApplyResources(this.presetFileDialog, StringDecoder.Decode(1657599675));
		this.presetFileDialog.Multiselect = true;
		this.presetFileDialog.ShowReadOnly = true;
		// 
		// preview_Timer
		// 
		this.preview_Timer.Interval = 250;
		this.preview_Timer.Tick += new System.EventHandler(this.OnTimer);
		// 
		// countTimer
		// 
		this.countTimer.Enabled = true;
		this.countTimer.Tick += new System.EventHandler(this.OnCountTimerTick);
		// 
		// panelSample
		// 
		resources.ApplyResources(this.panelSample, StringDecoder.Decode(1657581230));
		this.panelSample.Controls.Add(this.sliderSamplePan);
		this.panelSample.Controls.Add(this.sliderSampleLevel);
		this.panelSample.Controls.Add(this.btnPlayAll);
		this.panelSample.SetImageName(StringDecoder.Decode(1657592699));
		this.panelSample.Name = StringDecoder.Decode(1657581230);
		this.panelSample.SetTextAlignment(AlteTor.TextAlignFormat.CenterTop);
		this.panelSample.SetPadding(4);
		this.ToolTips.SetToolTip(this.panelSample, resources.GetString(StringDecoder.Decode(1657581211)));
		// 
		// sliderSamplePan
		// 
		resources.ApplyResources(this.sliderSamplePan, StringDecoder.Decode(1657581184));
		this.sliderSamplePan.SetInverted(false);
		this.sliderSamplePan.Cursor = System.Windows.Forms.Cursors.Hand;
		this.sliderSamplePan.SetShowValue(false);
		this.sliderSamplePan.SetHorizontal(true);
		this.sliderSamplePan.SetSkinName(StringDecoder.Decode(1657581425));
		this.sliderSamplePan.Name = StringDecoder.Decode(1657581184);
		this.sliderSamplePan.SetBarColor(System.Drawing.Color.Gold);
		this.sliderSamplePan.SetBorderWidth(1f);
		this.sliderSamplePan.SetCentered(true);
		this.ToolTips.SetToolTip(this.sliderSamplePan, resources.GetString(StringDecoder.Decode(1657581407)));
		this.sliderSamplePan.SetValue(50d);
		this.sliderSamplePan.AddValueChanged(new System.EventHandler(this.OnSampleChanged));
		// 
		// sliderSampleLevel
		// 
		resources.ApplyResources(this.sliderSampleLevel, StringDecoder.Decode(1657581384));
		this.sliderSampleLevel.SetInverted(false);
		this.sliderSampleLevel.Cursor = System.Windows.Forms.Cursors.Hand;
		this.sliderSampleLevel.SetShowValue(true);
		this.sliderSampleLevel.SetHorizontal(true);
		this.sliderSampleLevel.SetSkinName(StringDecoder.Decode(1657581369));
		this.sliderSampleLevel.Name = StringDecoder.Decode(1657581384);
		this.sliderSampleLevel.SetBarColor(System.Drawing.Color.Gold);
		this.sliderSampleLevel.SetBorderWidth(1f);
		this.sliderSampleLevel.SetCentered(false);
		this.ToolTips.SetToolTip(this.sliderSampleLevel, resources.GetString(StringDecoder.Decode(1657581352)));
		this.sliderSampleLevel.SetValue(80d);
		this.sliderSampleLevel.AddValueChanged(new System.EventHandler(this.OnSampleChanged));
		// 
		// btnPlayAll
		// 
		resources.ApplyResources(this.btnPlayAll, StringDecoder.Decode(1657581329));
		this.btnPlayAll.SetCheckable(true);
		this.btnPlayAll.SetChecked(false);
		this.btnPlayAll.SetTextColor(System.Drawing.Color.Black);
		this.btnPlayAll.SetSkinName(StringDecoder.Decode(1657581560));
		this.btnPlayAll.SetFlat(false);
		this.btnPlayAll.Name = StringDecoder.Decode(1657581329);
		this.btnPlayAll.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.btnPlayAll.SetPadding(2);
		this.ToolTips.SetToolTip(this.btnPlayAll, resources.GetString(StringDecoder.Decode(1657581545)));
		this.btnPlayAll.SetAutoRepeat(false);
		this.btnPlayAll.SetHighlighted(false);
		this.btnPlayAll.AddCheckedChanged(new System.EventHandler(this.OnBtnPlayAllClick));
		// 
		// panelInfo
		// 
		resources.ApplyResources(this.panelInfo, StringDecoder.Decode(1657596521));
		this.panelInfo.Controls.Add(this.lblFolderName);
		this.panelInfo.Controls.Add(this.lblPresetName);
		this.panelInfo.Controls.Add(this.lblInfoCaption1);
		this.panelInfo.Controls.Add(this.lblInfoCaption2);
		this.panelInfo.Controls.Add(this.lblInfoCaption3);
		this.panelInfo.Controls.Add(this.lblEditName);
		this.panelInfo.SetImageName(StringDecoder.Decode(1657592699));
		this.panelInfo.Name = StringDecoder.Decode(1657596521);
		this.panelInfo.SetTextAlignment(AlteTor.TextAlignFormat.CenterTop);
		this.panelInfo.SetPadding(4);
		this.ToolTips.SetToolTip(this.panelInfo, resources.GetString(StringDecoder.Decode(1657596479)));
		// 
		// lblFolderName
		// 
		resources.ApplyResources(this.lblFolderName, StringDecoder.Decode(1657581512));
		this.lblFolderName.AutoEllipsis = true;
		this.lblFolderName.Name = StringDecoder.Decode(1657581512);
		this.ToolTips.SetToolTip(this.lblFolderName, resources.GetString(StringDecoder.Decode(1657581496)));
		this.lblFolderName.UseMnemonic = false;
		// 
		// lblPresetName
		// 
		resources.ApplyResources(this.lblPresetName, StringDecoder.Decode(1657581472));
		this.lblPresetName.AutoEllipsis = true;
		this.lblPresetName.Name = StringDecoder.Decode(1657581472);
		this.ToolTips.SetToolTip(this.lblPresetName, resources.GetString(StringDecoder.Decode(1657581457)));
		this.lblPresetName.UseMnemonic = false;
		// 
		// lblInfoCaption1
		// 
		resources.ApplyResources(this.lblInfoCaption1, StringDecoder.Decode(1657585832));
		this.lblInfoCaption1.Name = StringDecoder.Decode(1657585832);
		this.ToolTips.SetToolTip(this.lblInfoCaption1, resources.GetString(StringDecoder.Decode(1657592531)));
		// 
		// lblInfoCaption2
		// 
		resources.ApplyResources(this.lblInfoCaption2, StringDecoder.Decode(1657585846));
		this.lblInfoCaption2.Name = StringDecoder.Decode(1657585846);
		this.ToolTips.SetToolTip(this.lblInfoCaption2, resources.GetString(StringDecoder.Decode(1657580666)));
		// 
		// lblInfoCaption3
		// 
		resources.ApplyResources(this.lblInfoCaption3, StringDecoder.Decode(1657592406));
		this.lblInfoCaption3.Name = StringDecoder.Decode(1657592406);
		this.ToolTips.SetToolTip(this.lblInfoCaption3, resources.GetString(StringDecoder.Decode(1657580644)));
		// 
		// lblEditName
		// 
		resources.ApplyResources(this.lblEditName, StringDecoder.Decode(1657580622));
		this.lblEditName.AutoEllipsis = true;
		this.lblEditName.Name = StringDecoder.Decode(1657580622);
		this.ToolTips.SetToolTip(this.lblEditName, resources.GetString(StringDecoder.Decode(1657580608)));
		this.lblEditName.UseMnemonic = false;
		// 
		// btnSaveAs
		// 
		resources.ApplyResources(this.btnSaveAs, StringDecoder.Decode(1657580586));
		this.btnSaveAs.SetCheckable(false);
		this.btnSaveAs.SetChecked(false);
		this.btnSaveAs.SetTextColor(System.Drawing.Color.Black);
		this.btnSaveAs.SetSkinName(StringDecoder.Decode(1657596643));
		this.btnSaveAs.SetFlat(false);
		this.btnSaveAs.Name = StringDecoder.Decode(1657580586);
		this.btnSaveAs.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.btnSaveAs.SetPadding(2);
		this.ToolTips.SetToolTip(this.btnSaveAs, resources.GetString(StringDecoder.Decode(1657580564)));
		this.btnSaveAs.SetAutoRepeat(false);
		this.btnSaveAs.SetHighlighted(false);
		this.btnSaveAs.Click += new System.EventHandler(this.OnBtnSaveAsClick);
		// 
		// btnSaveOnOK
		// 
		resources.ApplyResources(this.btnSaveOnOK, StringDecoder.Decode(1657580790));
		this.btnSaveOnOK.SetCheckable(false);
		this.btnSaveOnOK.SetChecked(false);
		this.btnSaveOnOK.SetTextColor(System.Drawing.Color.Black);
		this.btnSaveOnOK.SetSkinName(StringDecoder.Decode(1657588902));
		this.btnSaveOnOK.SetFlat(false);
		this.btnSaveOnOK.Name = StringDecoder.Decode(1657580790);
		this.btnSaveOnOK.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.btnSaveOnOK.SetPadding(2);
		this.ToolTips.SetToolTip(this.btnSaveOnOK, resources.GetString(StringDecoder.Decode(1657580770)));
		this.btnSaveOnOK.SetAutoRepeat(false);
		this.btnSaveOnOK.SetHighlighted(false);
		this.btnSaveOnOK.Click += new System.EventHandler(this.OnBtnSaveOkClick);
		// 
		// panelParameters
		// 
		resources.ApplyResources(this.panelParameters, StringDecoder.Decode(1657586570));
		this.panelParameters.Controls.Add(this.lblBandsCaption);
		this.panelParameters.Controls.Add(this.sliderBand1);
		this.panelParameters.Controls.Add(this.sliderBand0);
		this.panelParameters.Controls.Add(this.sliderBand4);
		this.panelParameters.Controls.Add(this.sliderBand6);
		this.panelParameters.Controls.Add(this.sliderBand5);
		this.panelParameters.Controls.Add(this.sliderBand2);
		this.panelParameters.Controls.Add(this.sliderBand7);
		this.panelParameters.Controls.Add(this.sliderBand9);
		this.panelParameters.Controls.Add(this.sliderBand3);
		this.panelParameters.Controls.Add(this.sliderBand8);
		this.panelParameters.Controls.Add(this.buttonReset);
		this.panelParameters.Controls.Add(this.lblParamCaption1);
		this.panelParameters.Controls.Add(this.lblParamCaption2);
		this.panelParameters.Controls.Add(this.sliderLevel4);
		this.panelParameters.Controls.Add(this.sliderLevel3);
		this.panelParameters.Controls.Add(this.lblParamCaption3);
		this.panelParameters.Controls.Add(this.cBoxDefault3);
		this.panelParameters.Controls.Add(this.cBoxDefault4);
		this.panelParameters.Controls.Add(this.lblParamCaption4);
		this.panelParameters.Controls.Add(this.lblParamCaption5);
		this.panelParameters.Controls.Add(this.sliderLevel2);
		this.panelParameters.Controls.Add(this.cBoxDefault2);
		this.panelParameters.Controls.Add(this.cBoxDefault1);
		this.panelParameters.Controls.Add(this.sliderLevel1);
		this.panelParameters.SetImageName(StringDecoder.Decode(1657592699));
		this.panelParameters.Name = StringDecoder.Decode(1657586570);
		this.panelParameters.SetTextAlignment(AlteTor.TextAlignFormat.CenterTop);
		this.panelParameters.SetPadding(4);
		this.ToolTips.SetToolTip(this.panelParameters, resources.GetString(StringDecoder.Decode(1657580742)));
		// 
		// lblBandsCaption
		// 
		resources.ApplyResources(this.lblBandsCaption, StringDecoder.Decode(1657597549));
		this.lblBandsCaption.Name = StringDecoder.Decode(1657597549);
		this.ToolTips.SetToolTip(this.lblBandsCaption, resources.GetString(StringDecoder.Decode(1657580718)));
		// 
		// sliderBand1
		// 
		resources.ApplyResources(this.sliderBand1, StringDecoder.Decode(1657599295));
		this.sliderBand1.SetInverted(false);
		this.sliderBand1.Cursor = System.Windows.Forms.Cursors.Hand;
		this.sliderBand1.SetShowValue(false);
		this.sliderBand1.SetHorizontal(false);
		this.sliderBand1.SetSkinName(StringDecoder.Decode(1657580697));
		this.sliderBand1.Name = StringDecoder.Decode(1657599295);
		this.sliderBand1.SetBarColor(System.Drawing.Color.FromArgb(87, 169, 206));
		this.sliderBand1.SetBorderWidth(2f);
		this.sliderBand1.SetCentered(true);
		this.ToolTips.SetToolTip(this.sliderBand1, resources.GetString(StringDecoder.Decode(1657599273)));
		this.sliderBand1.SetValue(50d);
		this.sliderBand1.AddValueChanged(new System.EventHandler(this.PresetComposited));
		this.sliderBand1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnParameterMouseUp);
		// 
		// sliderBand0
		// 
		resources.ApplyResources(this.sliderBand0, StringDecoder.Decode(1657599252));
		this.sliderBand0.SetInverted(false);
		this.sliderBand0.Cursor = System.Windows.Forms.Cursors.Hand;
		this.sliderBand0.SetShowValue(false);
		this.sliderBand0.SetHorizontal(false);
		this.sliderBand0.SetSkinName(StringDecoder.Decode(1657580697));
		this.sliderBand0.Name = StringDecoder.Decode(1657599252);
		this.sliderBand0.SetBarColor(System.Drawing.Color.FromArgb(87, 169, 206));
		this.sliderBand0.SetBorderWidth(2f);
		this.sliderBand0.SetCentered(true);
		this.ToolTips.SetToolTip(this.sliderBand0, resources.GetString(StringDecoder.Decode(1657599239)));
		this.sliderBand0.SetValue(50d);
		this.sliderBand0.AddValueChanged(new System.EventHandler(this.PresetComposited));
		this.sliderBand0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnParameterMouseUp);
		// 
		// sliderBand4
		// 
		resources.ApplyResources(this.sliderBand4, StringDecoder.Decode(1657599474));
		this.sliderBand4.SetInverted(false);
		this.sliderBand4.Cursor = System.Windows.Forms.Cursors.Hand;
		this.sliderBand4.SetShowValue(false);
		this.sliderBand4.SetHorizontal(false);
		this.sliderBand4.SetSkinName(StringDecoder.Decode(1657580697));
		this.sliderBand4.Name = StringDecoder.Decode(1657599474);
		this.sliderBand4.SetBarColor(System.Drawing.Color.FromArgb(87, 169, 206));
		this.sliderBand4.SetBorderWidth(2f);
		this.sliderBand4.SetCentered(true);
		this.ToolTips.SetToolTip(this.sliderBand4, resources.GetString(StringDecoder.Decode(1657599461)));
		this.sliderBand4.SetValue(50d);
		this.sliderBand4.AddValueChanged(new System.EventHandler(this.PresetComposited));
		this.sliderBand4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnParameterMouseUp);
		// 
		// sliderBand6
		// 
		resources.ApplyResources(this.sliderBand6, StringDecoder.Decode(1657599440));
		this.sliderBand6.SetInverted(false);
		this.sliderBand6.Cursor = System.Windows.Forms.Cursors.Hand;
		this.sliderBand6.SetShowValue(false);
		this.sliderBand6.SetHorizontal(false);
		this.sliderBand6.SetSkinName(StringDecoder.Decode(1657580697));
		this.sliderBand6.Name = StringDecoder.Decode(1657599440);
		this.sliderBand6.SetBarColor(System.Drawing.Color.FromArgb(87, 169, 206));
		this.sliderBand6.SetBorderWidth(2f);
		this.sliderBand6.SetCentered(true);
		this.ToolTips.SetToolTip(this.sliderBand6, resources.GetString(StringDecoder.Decode(1657599427)));
		this.sliderBand6.SetValue(50d);
		this.sliderBand6.AddValueChanged(new System.EventHandler(this.PresetComposited));
		this.sliderBand6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnParameterMouseUp);
		// 
		// sliderBand5
		// 
		resources.ApplyResources(this.sliderBand5, StringDecoder.Decode(1657599406));
		this.sliderBand5.SetInverted(false);
		this.sliderBand5.Cursor = System.Windows.Forms.Cursors.Hand;
		this.sliderBand5.SetShowValue(false);
		this.sliderBand5.SetHorizontal(false);
		this.sliderBand5.SetSkinName(StringDecoder.Decode(1657580697));
		this.sliderBand5.Name = StringDecoder.Decode(1657599406);
		this.sliderBand5.SetBarColor(System.Drawing.Color.FromArgb(87, 169, 206));
		this.sliderBand5.SetBorderWidth(2f);
		this.sliderBand5.SetCentered(true);
		this.ToolTips.SetToolTip(this.sliderBand5, resources.GetString(StringDecoder.Decode(1657599393)));
		this.sliderBand5.SetValue(50d);
		this.sliderBand5.AddValueChanged(new System.EventHandler(this.PresetComposited));
		this.sliderBand5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnParameterMouseUp);
		// 
		// sliderBand2
		// 
		resources.ApplyResources(this.sliderBand2, StringDecoder.Decode(1657598558));
		this.sliderBand2.SetInverted(false);
		this.sliderBand2.Cursor = System.Windows.Forms.Cursors.Hand;
		this.sliderBand2.SetShowValue(false);
		this.sliderBand2.SetHorizontal(false);
		this.sliderBand2.SetSkinName(StringDecoder.Decode(1657580697));
		this.sliderBand2.Name = StringDecoder.Decode(1657598558);
		this.sliderBand2.SetBarColor(System.Drawing.Color.FromArgb(87, 169, 206));
		this.sliderBand2.SetBorderWidth(2f);
		this.sliderBand2.SetCentered(true);
		this.ToolTips.SetToolTip(this.sliderBand2, resources.GetString(StringDecoder.Decode(1657598545)));
		this.sliderBand2.SetValue(50d);
		this.sliderBand2.AddValueChanged(new System.EventHandler(this.PresetComposited));
		this.sliderBand2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnParameterMouseUp);
		// 
		// sliderBand7
		// 
		resources.ApplyResources(this.sliderBand7, StringDecoder.Decode(1657598524));
		this.sliderBand7.SetInverted(false);
		this.sliderBand7.Cursor = System.Windows.Forms.Cursors.Hand;
		this.sliderBand7.SetShowValue(false);
		this.sliderBand7.SetHorizontal(false);
		this.sliderBand7.SetSkinName(StringDecoder.Decode(1657580697));
		this.sliderBand7.Name = StringDecoder.Decode(1657598524);
		this.sliderBand7.SetBarColor(System.Drawing.Color.FromArgb(87, 169, 206));
		this.sliderBand7.SetBorderWidth(2f);
		this.sliderBand7.SetCentered(true);
		this.ToolTips.SetToolTip(this.sliderBand7, resources.GetString(StringDecoder.Decode(1657598511)));
		this.sliderBand7.SetValue(50d);
		this.sliderBand7.AddValueChanged(new System.EventHandler(this.PresetComposited));
		this.sliderBand7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnParameterMouseUp);
		// 
		// sliderBand9
		// 
		resources.ApplyResources(this.sliderBand9, StringDecoder.Decode(1657598490));
		this.sliderBand9.SetInverted(false);
		this.sliderBand9.Cursor = System.Windows.Forms.Cursors.Hand;
		this.sliderBand9.SetShowValue(false);
		this.sliderBand9.SetHorizontal(false);
		this.sliderBand9.SetSkinName(StringDecoder.Decode(1657580697));
		this.sliderBand9.Name = StringDecoder.Decode(1657598490);
		this.sliderBand9.SetBarColor(System.Drawing.Color.FromArgb(87, 169, 206));
		this.sliderBand9.SetBorderWidth(2f);
		this.sliderBand9.SetCentered(true);
		this.ToolTips.SetToolTip(this.sliderBand9, resources.GetString(StringDecoder.Decode(1657598476)));
		this.sliderBand9.SetValue(50d);
		this.sliderBand9.AddValueChanged(new System.EventHandler(this.PresetComposited));
		this.sliderBand9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnParameterMouseUp);
		// 
		// sliderBand3
		// 
		resources.ApplyResources(this.sliderBand3, StringDecoder.Decode(1657598710));
		this.sliderBand3.SetInverted(false);
		this.sliderBand3.Cursor = System.Windows.Forms.Cursors.Hand;
		this.sliderBand3.SetShowValue(false);
		this.sliderBand3.SetHorizontal(false);
		this.sliderBand3.SetSkinName(StringDecoder.Decode(1657580697));
		this.sliderBand3.Name = StringDecoder.Decode(1657598710);
		this.sliderBand3.SetBarColor(System.Drawing.Color.FromArgb(87, 169, 206));
		this.sliderBand3.SetBorderWidth(2f);
		this.sliderBand3.SetCentered(true);
		this.ToolTips.SetToolTip(this.sliderBand3, resources.GetString(StringDecoder.Decode(1657598697)));
		this.sliderBand3.SetValue(50d);
		this.sliderBand3.AddValueChanged(new System.EventHandler(this.PresetComposited));
		this.sliderBand3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnParameterMouseUp);
		// 
		// sliderBand8
		// 
		resources.ApplyResources(this.sliderBand8, StringDecoder.Decode(1657598676));
		this.sliderBand8.SetInverted(false);
		this.sliderBand8.Cursor = System.Windows.Forms.Cursors.Hand;
		this.sliderBand8.SetShowValue(false);
		this.sliderBand8.SetHorizontal(false);
		this.sliderBand8.SetSkinName(StringDecoder.Decode(1657580697));
		this.sliderBand8.Name = StringDecoder.Decode(1657598676);
		this.sliderBand8.SetBarColor(System.Drawing.Color.FromArgb(87, 169, 206));
		this.sliderBand8.SetBorderWidth(2f);
		this.sliderBand8.SetCentered(true);
		this.ToolTips.SetToolTip(this.sliderBand8, resources.GetString(StringDecoder.Decode(1657598663)));
		this.sliderBand8.SetValue(50d);
		this.sliderBand8.AddValueChanged(new System.EventHandler(this.PresetComposited));
		this.sliderBand8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnParameterMouseUp);
		// 
		// buttonReset
		// 
		resources.ApplyResources(this.buttonReset, StringDecoder.Decode(1657580684));
		this.buttonReset.SetCheckable(false);
		this.buttonReset.SetChecked(false);
		this.buttonReset.SetTextColor(System.Drawing.Color.Black);
		this.buttonReset.SetSkinName(StringDecoder.Decode(1657588218));
		this.buttonReset.SetFlat(false);
		this.buttonReset.Name = StringDecoder.Decode(1657580684);
		this.buttonReset.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.buttonReset.SetPadding(4);
		this.ToolTips.SetToolTip(this.buttonReset, resources.GetString(StringDecoder.Decode(1657580923)));
		this.buttonReset.SetAutoRepeat(false);
		this.buttonReset.SetHighlighted(false);
		this.buttonReset.Click += new System.EventHandler(this.OnButtonResetClick);
		// 
		// lblParamCaption1
		// 
		resources.ApplyResources(this.lblParamCaption1, StringDecoder.Decode(1657593424));
		this.lblParamCaption1.Name = StringDecoder.Decode(1657593424);
		this.ToolTips.SetToolTip(this.lblParamCaption1, resources.GetString(StringDecoder.Decode(1657580898)));
		// 
		// lblParamCaption2
		// 
		resources.ApplyResources(this.lblParamCaption2, StringDecoder.Decode(1657586583));
		this.lblParamCaption2.Name = StringDecoder.Decode(1657586583);
		this.ToolTips.SetToolTip(this.lblParamCaption2, resources.GetString(StringDecoder.Decode(1657580876)));
		// 
		// sliderLevel4
		// 
		resources.ApplyResources(this.sliderLevel4, StringDecoder.Decode(1657598039));
		this.sliderLevel4.SetInverted(false);
		this.sliderLevel4.Cursor = System.Windows.Forms.Cursors.Hand;
		this.sliderLevel4.SetShowValue(true);
		this.sliderLevel4.SetHorizontal(true);
		this.sliderLevel4.SetSkinName(StringDecoder.Decode(1657581369));
		this.sliderLevel4.Name = StringDecoder.Decode(1657598039);
		this.sliderLevel4.SetBarColor(System.Drawing.Color.Gold);
		this.sliderLevel4.SetBorderWidth(1f);
		this.sliderLevel4.SetCentered(false);
		this.ToolTips.SetToolTip(this.sliderLevel4, resources.GetString(StringDecoder.Decode(1657598014)));
		this.sliderLevel4.SetValue(30d);
		this.sliderLevel4.AddValueChanged(new System.EventHandler(this.PresetComposited));
		this.sliderLevel4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnParameterMouseUp);
		// 
		// sliderLevel3
		// 
		resources.ApplyResources(this.sliderLevel3, StringDecoder.Decode(1657598114));
		this.sliderLevel3.SetInverted(false);
		this.sliderLevel3.Cursor = System.Windows.Forms.Cursors.Hand;
		this.sliderLevel3.SetShowValue(true);
		this.sliderLevel3.SetHorizontal(true);
		this.sliderLevel3.SetSkinName(StringDecoder.Decode(1657581369));
		this.sliderLevel3.Name = StringDecoder.Decode(1657598114);
		this.sliderLevel3.SetBarColor(System.Drawing.Color.Gold);
		this.sliderLevel3.SetBorderWidth(1f);
		this.sliderLevel3.SetCentered(false);
		this.ToolTips.SetToolTip(this.sliderLevel3, resources.GetString(StringDecoder.Decode(1657598085)));
		this.sliderLevel3.SetValue(30d);
		this.sliderLevel3.AddValueChanged(new System.EventHandler(this.PresetComposited));
		this.sliderLevel3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnParameterMouseUp);
		// 
		// lblParamCaption3
		// 
		resources.ApplyResources(this.lblParamCaption3, StringDecoder.Decode(1657585730));
		this.lblParamCaption3.Name = StringDecoder.Decode(1657585730);
		this.ToolTips.SetToolTip(this.lblParamCaption3, resources.GetString(StringDecoder.Decode(1657580855)));
		// 
		// cBoxDefault3
		// 
		resources.ApplyResources(this.cBoxDefault3, StringDecoder.Decode(1657580834));
		this.cBoxDefault3.Name = StringDecoder.Decode(1657580834);
		this.ToolTips.SetToolTip(this.cBoxDefault3, resources.GetString(StringDecoder.Decode(1657580818)));
		this.cBoxDefault3.UseVisualStyleBackColor = true;
		this.cBoxDefault3.CheckedChanged += new System.EventHandler(this.PresetComposited);
		this.cBoxDefault3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnParameterMouseUp);
		// 
		// cBoxDefault4
		// 
		resources.ApplyResources(this.cBoxDefault4, StringDecoder.Decode(1657581050));
		this.cBoxDefault4.Name = StringDecoder.Decode(1657581050);
		this.ToolTips.SetToolTip(this.cBoxDefault4, resources.GetString(StringDecoder.Decode(1657581036)));
		this.cBoxDefault4.UseVisualStyleBackColor = true;
		this.cBoxDefault4.CheckedChanged += new System.EventHandler(this.PresetComposited);
		this.cBoxDefault4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnParameterMouseUp);
		// 
		// lblParamCaption4
		// 
		resources.ApplyResources(this.lblParamCaption4, StringDecoder.Decode(1657585704));
		this.lblParamCaption4.Name = StringDecoder.Decode(1657585704);
		this.ToolTips.SetToolTip(this.lblParamCaption4, resources.GetString(StringDecoder.Decode(1657592338)));
		// 
		// lblParamCaption5
		// 
		resources.ApplyResources(this.lblParamCaption5, StringDecoder.Decode(1657585717));
		this.lblParamCaption5.Name = StringDecoder.Decode(1657585717);
		this.ToolTips.SetToolTip(this.lblParamCaption5, resources.GetString(StringDecoder.Decode(1657592573)));
		// 
		// sliderLevel2
		// 
		resources.ApplyResources(this.sliderLevel2, StringDecoder.Decode(1657598267));
		this.sliderLevel2.SetInverted(false);
		this.sliderLevel2.Cursor = System.Windows.Forms.Cursors.Hand;
		this.sliderLevel2.SetShowValue(false);
		this.sliderLevel2.SetHorizontal(true);
		this.sliderLevel2.SetSkinName(StringDecoder.Decode(1657581425));
		this.sliderLevel2.Name = StringDecoder.Decode(1657598267);
		this.sliderLevel2.SetBarColor(System.Drawing.Color.Gold);
		this.sliderLevel2.SetBorderWidth(1f);
		this.sliderLevel2.SetCentered(true);
		this.ToolTips.SetToolTip(this.sliderLevel2, resources.GetString(StringDecoder.Decode(1657598240)));
		this.sliderLevel2.SetValue(50d);
		this.sliderLevel2.AddValueChanged(new System.EventHandler(this.PresetComposited));
		this.sliderLevel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnParameterMouseUp);
		// 
		// cBoxDefault2
		// 
		resources.ApplyResources(this.cBoxDefault2, StringDecoder.Decode(1657581014));
		this.cBoxDefault2.Name = StringDecoder.Decode(1657581014);
		this.ToolTips.SetToolTip(this.cBoxDefault2, resources.GetString(StringDecoder.Decode(1657581001)));
		this.cBoxDefault2.UseVisualStyleBackColor = true;
		this.cBoxDefault2.CheckedChanged += new System.EventHandler(this.PresetComposited);
		this.cBoxDefault2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnParameterMouseUp);
		// 
		// cBoxDefault1
		// 
		resources.ApplyResources(this.cBoxDefault1, StringDecoder.Decode(1657580980));
		this.cBoxDefault1.Name = StringDecoder.Decode(1657580980);
		this.ToolTips.SetToolTip(this.cBoxDefault1, resources.GetString(StringDecoder.Decode(1657580967)));
		this.cBoxDefault1.UseVisualStyleBackColor = true;
		this.cBoxDefault1.CheckedChanged += new System.EventHandler(this.PresetComposited);
		this.cBoxDefault1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnParameterMouseUp);
		// 
		// sliderLevel1
		// 
		resources.ApplyResources(this.sliderLevel1, StringDecoder.Decode(1657598800));
		this.sliderLevel1.SetInverted(false);
		this.sliderLevel1.Cursor = System.Windows.Forms.Cursors.Hand;
		this.sliderLevel1.SetShowValue(true);
		this.sliderLevel1.SetHorizontal(true);
		this.sliderLevel1.SetSkinName(StringDecoder.Decode(1657581369));
		this.sliderLevel1.Name = StringDecoder.Decode(1657598800);
		this.sliderLevel1.SetBarColor(System.Drawing.Color.Gold);
		this.sliderLevel1.SetBorderWidth(1f);
		this.sliderLevel1.SetCentered(false);
		this.ToolTips.SetToolTip(this.sliderLevel1, resources.GetString(StringDecoder.Decode(1657598774)));
		this.sliderLevel1.SetValue(80d);
		this.sliderLevel1.AddValueChanged(new System.EventHandler(this.PresetComposited));
		this.sliderLevel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnParameterMouseUp);
		// 
		// lblEntryCaption
		// 
		resources.ApplyResources(this.lblEntryCaption, StringDecoder.Decode(1657586533));
		this.lblEntryCaption.Name = StringDecoder.Decode(1657586533);
		this.ToolTips.SetToolTip(this.lblEntryCaption, resources.GetString(StringDecoder.Decode(1657592552)));
		// 
		// lblEntryName
		// 
		resources.ApplyResources(this.lblEntryName, StringDecoder.Decode(1657580946));
		this.lblEntryName.Name = StringDecoder.Decode(1657580946);
		this.ToolTips.SetToolTip(this.lblEntryName, resources.GetString(StringDecoder.Decode(1657580930)));
		this.lblEntryName.UseMnemonic = false;
		// 
		// panelEntry
		// 
		resources.ApplyResources(this.panelEntry, StringDecoder.Decode(1657580138));
		this.panelEntry.Controls.Add(this.lblFileInfo);
		this.panelEntry.Controls.Add(this.lblEntryCaption);
		this.panelEntry.Controls.Add(this.lblEntryName);
		this.panelEntry.SetImageName(StringDecoder.Decode(1657592699));
		this.panelEntry.Name = StringDecoder.Decode(1657580138);
		this.panelEntry.SetTextAlignment(AlteTor.TextAlignFormat.CenterTop);
		this.panelEntry.SetPadding(4);
		this.ToolTips.SetToolTip(this.panelEntry, resources.GetString(StringDecoder.Decode(1657580119)));
		// 
		// lblFileInfo
		// 
		resources.ApplyResources(this.lblFileInfo, StringDecoder.Decode(1657580092));
		this.lblFileInfo.Name = StringDecoder.Decode(1657580092);
		this.ToolTips.SetToolTip(this.lblFileInfo, resources.GetString(StringDecoder.Decode(1657580074)));
		this.lblFileInfo.UseMnemonic = false;
		// 
		// panelPreview
		// 
		resources.ApplyResources(this.panelPreview, StringDecoder.Decode(1657580048));
		this.panelPreview.Controls.Add(this.btnPlayButton);
		this.panelPreview.Controls.Add(this.cBoxPreview);
		this.panelPreview.Controls.Add(this.cBoxLoopPreview);
		this.panelPreview.SetImageName(StringDecoder.Decode(1657592699));
		this.panelPreview.Name = StringDecoder.Decode(1657580048);
		this.panelPreview.SetTextAlignment(AlteTor.TextAlignFormat.CenterTop);
		this.panelPreview.SetPadding(4);
		this.ToolTips.SetToolTip(this.panelPreview, resources.GetString(StringDecoder.Decode(1657580285)));
		// 
		// btnPlayButton
		// 
		resources.ApplyResources(this.btnPlayButton, StringDecoder.Decode(1657598864));
		this.btnPlayButton.SetCheckable(true);
		this.btnPlayButton.SetChecked(false);
		this.btnPlayButton.SetTextColor(System.Drawing.Color.Black);
		this.btnPlayButton.SetSkinName(StringDecoder.Decode(1657581560));
		this.btnPlayButton.SetFlat(false);
		this.btnPlayButton.Name = StringDecoder.Decode(1657598864);
		this.btnPlayButton.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.btnPlayButton.SetPadding(2);
		this.ToolTips.SetToolTip(this.btnPlayButton, resources.GetString(StringDecoder.Decode(1657598066)));
		this.btnPlayButton.SetAutoRepeat(false);
		this.btnPlayButton.SetHighlighted(false);
		this.btnPlayButton.AddCheckedChanged(new System.EventHandler(this.OnBtnPlayButtonClick));
		// 
		// cBoxPreview
		// 
		resources.ApplyResources(this.cBoxPreview, StringDecoder.Decode(1657580258));
		this.cBoxPreview.Checked = true;
		this.cBoxPreview.CheckState = System.Windows.Forms.CheckState.Checked;
		this.cBoxPreview.Name = StringDecoder.Decode(1657580258);
		this.ToolTips.SetToolTip(this.cBoxPreview, resources.GetString(StringDecoder.Decode(1657580232)));
		this.cBoxPreview.UseVisualStyleBackColor = true;
		// 
		// cBoxLoopPreview
		// 
		resources.ApplyResources(this.cBoxLoopPreview, StringDecoder.Decode(1657580198));
		this.cBoxLoopPreview.Name = StringDecoder.Decode(1657580198);
		this.ToolTips.SetToolTip(this.cBoxLoopPreview, resources.GetString(StringDecoder.Decode(1657580175)));
		this.cBoxLoopPreview.UseVisualStyleBackColor = true;
		this.cBoxLoopPreview.CheckedChanged += new System.EventHandler(this.OnCBoxLoopPreviewCheckedChanged);
		// 
		// panelMode
		// 
		resources.ApplyResources(this.panelMode, StringDecoder.Decode(1657580400));
		this.panelMode.Controls.Add(this.sliderModeValue);
		this.panelMode.Controls.Add(this.lblModeValue);
		this.panelMode.Controls.Add(this.radioMode0);
		this.panelMode.Controls.Add(this.radioMode1);
		this.panelMode.Controls.Add(this.lblModeValueCaption);
		this.panelMode.Controls.Add(this.numericModeCount);
		this.panelMode.Controls.Add(this.radioMode2);
		this.panelMode.Controls.Add(this.lblModeCountCaption);
		this.panelMode.SetImageName(StringDecoder.Decode(1657592699));
		this.panelMode.Name = StringDecoder.Decode(1657580400);
		this.panelMode.SetTextAlignment(AlteTor.TextAlignFormat.CenterTop);
		this.panelMode.SetPadding(4);
		this.ToolTips.SetToolTip(this.panelMode, resources.GetString(StringDecoder.Decode(1657580381)));
		// 
		// sliderModeValue
		// 
		resources.ApplyResources(this.sliderModeValue, StringDecoder.Decode(1657580354));
		this.sliderModeValue.SetInverted(false);
		this.sliderModeValue.Cursor = System.Windows.Forms.Cursors.Hand;
		this.sliderModeValue.SetShowValue(true);
		this.sliderModeValue.SetHorizontal(true);
		this.sliderModeValue.SetSkinName(StringDecoder.Decode(1657581369));
		this.sliderModeValue.Name = StringDecoder.Decode(1657580354);
		this.sliderModeValue.SetBarColor(System.Drawing.Color.Gold);
		this.sliderModeValue.SetBorderWidth(1f);
		this.sliderModeValue.SetCentered(false);
		this.ToolTips.SetToolTip(this.sliderModeValue, resources.GetString(StringDecoder.Decode(1657580340)));
		this.sliderModeValue.SetValue(80d);
		this.sliderModeValue.AddValueChanged(new System.EventHandler(this.PresetComposited));
		this.sliderModeValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnModeValueMouseDown);
		this.sliderModeValue.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnModeValueMouseMove);
		this.sliderModeValue.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnModeValueMouseUp);
		// 
		// lblModeValue
		// 
		resources.ApplyResources(this.lblModeValue, StringDecoder.Decode(1657580318));
		this.lblModeValue.Name = StringDecoder.Decode(1657580318);
		this.ToolTips.SetToolTip(this.lblModeValue, resources.GetString(StringDecoder.Decode(1657580299)));
		// 
		// radioMode0
		// 
		resources.ApplyResources(this.radioMode0, StringDecoder.Decode(1657580528));
		this.radioMode0.Checked = true;
		this.radioMode0.Name = StringDecoder.Decode(1657580528);
		this.radioMode0.TabStop = true;
		this.ToolTips.SetToolTip(this.radioMode0, resources.GetString(StringDecoder.Decode(1657580509)));
		this.radioMode0.UseVisualStyleBackColor = true;
		this.radioMode0.CheckedChanged += new System.EventHandler(this.PresetComposited);
		// 
		// radioMode1
		// 
		resources.ApplyResources(this.radioMode1, StringDecoder.Decode(1657580482));
		this.radioMode1.Name = StringDecoder.Decode(1657580482);
		this.ToolTips.SetToolTip(this.radioMode1, resources.GetString(StringDecoder.Decode(1657580463)));
		this.radioMode1.UseVisualStyleBackColor = true;
		this.radioMode1.CheckedChanged += new System.EventHandler(this.PresetComposited);
		// 
		// lblModeValueCaption
		// 
		resources.ApplyResources(this.lblModeValueCaption, StringDecoder.Decode(1657586483));
		this.lblModeValueCaption.Name = StringDecoder.Decode(1657586483);
		this.ToolTips.SetToolTip(this.lblModeValueCaption, resources.GetString(StringDecoder.Decode(1657580436)));
		// 
		// numericModeCount
		// 
		resources.ApplyResources(this.numericModeCount, StringDecoder.Decode(1657579647));
		this.numericModeCount.Name = StringDecoder.Decode(1657579647);
		this.ToolTips.SetToolTip(this.numericModeCount, resources.GetString(StringDecoder.Decode(1657579639)));
		this.numericModeCount.ValueChanged += new System.EventHandler(this.PresetComposited);
		// 
		// radioMode2
		// 
		resources.ApplyResources(this.radioMode2, StringDecoder.Decode(1657579623));
		this.radioMode2.Name = StringDecoder.Decode(1657579623);
		this.radioMode2.TabStop = true;
		this.ToolTips.SetToolTip(this.radioMode2, resources.GetString(StringDecoder.Decode(1657579604)));
		this.radioMode2.UseVisualStyleBackColor = true;
		this.radioMode2.CheckedChanged += new System.EventHandler(this.PresetComposited);
		// 
		// lblModeCountCaption
		// 
		resources.ApplyResources(this.lblModeCountCaption, StringDecoder.Decode(1657586433));
		this.lblModeCountCaption.Name = StringDecoder.Decode(1657586433);
		this.ToolTips.SetToolTip(this.lblModeCountCaption, resources.GetString(StringDecoder.Decode(1657579577)));
		// 
		// panelBanks
		// 
		resources.ApplyResources(this.panelBanks, StringDecoder.Decode(1657592462));
		this.panelBanks.Controls.Add(this.btnDeleteBank);
		this.panelBanks.Controls.Add(this.btnRenameBank);
		this.panelBanks.Controls.Add(this.btnNewBank);
		this.panelBanks.Controls.Add(this.lblCheckedCaption);
		this.panelBanks.Controls.Add(this.lblCheckedCount);
		this.panelBanks.Controls.Add(this.listDispCategoryList);
		this.panelBanks.SetImageName(StringDecoder.Decode(1657596502));
		this.panelBanks.Name = StringDecoder.Decode(1657592462);
		this.panelBanks.SetTextAlignment(AlteTor.TextAlignFormat.CenterTop);
		this.panelBanks.SetPadding(4);
		this.ToolTips.SetToolTip(this.panelBanks, resources.GetString(StringDecoder.Decode(1657592684)));
		// 
		// btnDeleteBank
		// 
		resources.ApplyResources(this.btnDeleteBank, StringDecoder.Decode(1657579556));
		this.btnDeleteBank.SetCheckable(false);
		this.btnDeleteBank.SetChecked(false);
		this.btnDeleteBank.SetTextColor(System.Drawing.Color.Black);
		this.btnDeleteBank.SetSkinName(StringDecoder.Decode(1657596760));
		this.btnDeleteBank.SetFlat(false);
		this.btnDeleteBank.Name = StringDecoder.Decode(1657579556);
		this.btnDeleteBank.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.btnDeleteBank.SetPadding(2);
		this.ToolTips.SetToolTip(this.btnDeleteBank, resources.GetString(StringDecoder.Decode(1657579528)));
		this.btnDeleteBank.SetAutoRepeat(false);
		this.btnDeleteBank.SetHighlighted(false);
		this.btnDeleteBank.Click += new System.EventHandler(this.OnBtnDeleteBankClick);
		// 
		// btnRenameBank
		// 
		resources.ApplyResources(this.btnRenameBank, StringDecoder.Decode(1657579748));
		this.btnRenameBank.SetCheckable(false);
		this.btnRenameBank.SetChecked(false);
		this.btnRenameBank.SetTextColor(System.Drawing.Color.Black);
		this.btnRenameBank.SetSkinName(StringDecoder.Decode(1657596687));
		this.btnRenameBank.SetFlat(false);
		this.btnRenameBank.Name = StringDecoder.Decode(1657579748);
		this.btnRenameBank.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.btnRenameBank.SetPadding(2);
		this.ToolTips.SetToolTip(this.btnRenameBank, resources.GetString(StringDecoder.Decode(1657579720)));
		this.btnRenameBank.SetAutoRepeat(false);
		this.btnRenameBank.SetHighlighted(false);
		this.btnRenameBank.Click += new System.EventHandler(this.OnBtnBankNameClick);
		// 
		// btnNewBank
		// 
		resources.ApplyResources(this.btnNewBank, StringDecoder.Decode(1657579684));
		this.btnNewBank.SetCheckable(false);
		this.btnNewBank.SetChecked(false);
		this.btnNewBank.SetTextColor(System.Drawing.Color.Black);
		this.btnNewBank.SetSkinName(StringDecoder.Decode(1657589098));
		this.btnNewBank.SetFlat(false);
		this.btnNewBank.Name = StringDecoder.Decode(1657579684);
		this.btnNewBank.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.btnNewBank.SetPadding(2);
		this.ToolTips.SetToolTip(this.btnNewBank, resources.GetString(StringDecoder.Decode(1657579659)));
		this.btnNewBank.SetAutoRepeat(false);
		this.btnNewBank.SetHighlighted(false);
		this.btnNewBank.Click += new System.EventHandler(this.OnBtnBankNameClick);
		// 
		// lblCheckedCaption
		// 
		resources.ApplyResources(this.lblCheckedCaption, StringDecoder.Decode(1657587109));
		this.lblCheckedCaption.BackColor = System.Drawing.Color.Transparent;
		this.lblCheckedCaption.Name = StringDecoder.Decode(1657587109);
		this.ToolTips.SetToolTip(this.lblCheckedCaption, resources.GetString(StringDecoder.Decode(1657579882)));
		// 
		// lblCheckedCount
		// 
		resources.ApplyResources(this.lblCheckedCount, StringDecoder.Decode(1657587123));
		this.lblCheckedCount.BackColor = System.Drawing.Color.Transparent;
		this.lblCheckedCount.Name = StringDecoder.Decode(1657587123);
		this.ToolTips.SetToolTip(this.lblCheckedCount, resources.GetString(StringDecoder.Decode(1657579860)));
		// 
		// listDispCategoryList
		// 
		resources.ApplyResources(this.listDispCategoryList, StringDecoder.Decode(1657596894));
		this.listDispCategoryList.SetAllowReorder(true);
		this.listDispCategoryList.SetItemBackColor(System.Drawing.Color.Empty);
		this.listDispCategoryList.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.listDispCategoryList.SetFirstText(null);
		this.listDispCategoryList.SetSecondText(null);
		this.listDispCategoryList.SetDrawFocusRectangle(false);
		this.listDispCategoryList.SetShowSecondColumn(true);
		this.listDispCategoryList.SetItemForeColor(System.Drawing.Color.Empty);
		this.listDispCategoryList.FullRowSelect = true;
		this.listDispCategoryList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
		this.listDispCategoryList.HideSelection = false;
		this.listDispCategoryList.SetMarkerColor(System.Drawing.Color.Red);
		this.listDispCategoryList.MultiSelect = false;
		this.listDispCategoryList.Name = StringDecoder.Decode(1657596894);
		this.listDispCategoryList.OwnerDraw = true;
		this.listDispCategoryList.SetItemRectColor(System.Drawing.Color.Empty);
		this.listDispCategoryList.ShowGroups = false;
		this.listDispCategoryList.ShowItemToolTips = true;
		this.listDispCategoryList.Sorting = System.Windows.Forms.SortOrder.Ascending;
		this.ToolTips.SetToolTip(this.listDispCategoryList, resources.GetString(StringDecoder.Decode(1657596878)));
		this.listDispCategoryList.UseCompatibleStateImageBehavior = false;
		this.listDispCategoryList.View = System.Windows.Forms.View.Details;
		this.listDispCategoryList.AddDeleteRequested(new System.EventHandler(this.OnBtnDeleteBankClick));
		this.listDispCategoryList.AddItemPainting(new System.EventHandler(this.OnListDispCategoryListItemPainting));
		this.listDispCategoryList.SelectedIndexChanged += new System.EventHandler(this.OnListDispCategoryListSelectedIndexChanged);
		// 
		// panelEntries
		// 
		resources.ApplyResources(this.panelEntries, StringDecoder.Decode(1657579838));
		this.panelEntries.Controls.Add(this.listDispPlayList);
		this.panelEntries.Controls.Add(this.btnDeleteEntry);
		this.panelEntries.Controls.Add(this.btnRenameEntry);
		this.panelEntries.Controls.Add(this.btnImport);
		this.panelEntries.Controls.Add(this.cBoxAutoPlay);
		this.panelEntries.SetImageName(StringDecoder.Decode(1657596502));
		this.panelEntries.Name = StringDecoder.Decode(1657579838);
		this.panelEntries.SetTextAlignment(AlteTor.TextAlignFormat.CenterTop);
		this.panelEntries.SetPadding(4);
		this.ToolTips.SetToolTip(this.panelEntries, resources.GetString(StringDecoder.Decode(1657579819)));
		// 
		// listDispPlayList
		// 
		resources.ApplyResources(this.listDispPlayList, StringDecoder.Decode(1657593347));
		this.listDispPlayList.AllowDrop = true;
		this.listDispPlayList.SetAllowReorder(false);
		this.listDispPlayList.SetItemBackColor(System.Drawing.Color.Empty);
		this.listDispPlayList.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.listDispPlayList.CheckBoxes = true;
		this.listDispPlayList.SetFirstText(null);
		this.listDispPlayList.SetSecondText(null);
		this.listDispPlayList.SetDrawFocusRectangle(false);
		this.listDispPlayList.SetShowSecondColumn(false);
		this.listDispPlayList.SetItemForeColor(System.Drawing.Color.Empty);
		this.listDispPlayList.FullRowSelect = true;
		this.listDispPlayList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
		this.listDispPlayList.HideSelection = false;
		this.listDispPlayList.SetMarkerColor(System.Drawing.Color.Red);
		this.listDispPlayList.Name = StringDecoder.Decode(1657593347);
		this.listDispPlayList.OwnerDraw = true;
		this.listDispPlayList.SetItemRectColor(System.Drawing.Color.Empty);
		this.listDispPlayList.ShowGroups = false;
		this.listDispPlayList.ShowItemToolTips = true;
		this.listDispPlayList.Sorting = System.Windows.Forms.SortOrder.Ascending;
		this.ToolTips.SetToolTip(this.listDispPlayList, resources.GetString(StringDecoder.Decode(1657579792)));
		this.listDispPlayList.UseCompatibleStateImageBehavior = false;
		this.listDispPlayList.View = System.Windows.Forms.View.Details;
		this.listDispPlayList.AddDeleteRequested(new System.EventHandler(this.OnBtnDeleteEntryClick));
		this.listDispPlayList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnListDispPlayListItemCheck);
		this.listDispPlayList.SelectedIndexChanged += new System.EventHandler(this.OnListDispPlayListSelectedIndexChanged);
		this.listDispPlayList.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnListDispPlayListDragDrop);
		this.listDispPlayList.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnListDispPlayListDragEnter);
		// 
		// btnDeleteEntry
		// 
		resources.ApplyResources(this.btnDeleteEntry, StringDecoder.Decode(1657580018));
		this.btnDeleteEntry.SetCheckable(false);
		this.btnDeleteEntry.SetChecked(false);
		this.btnDeleteEntry.SetTextColor(System.Drawing.Color.Black);
		this.btnDeleteEntry.SetSkinName(StringDecoder.Decode(1657596760));
		this.btnDeleteEntry.SetFlat(false);
		this.btnDeleteEntry.Name = StringDecoder.Decode(1657580018);
		this.btnDeleteEntry.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.btnDeleteEntry.SetPadding(2);
		this.ToolTips.SetToolTip(this.btnDeleteEntry, resources.GetString(StringDecoder.Decode(1657579996)));
		this.btnDeleteEntry.SetAutoRepeat(false);
		this.btnDeleteEntry.SetHighlighted(false);
		this.btnDeleteEntry.Click += new System.EventHandler(this.OnBtnDeleteEntryClick);
		// 
		// btnRenameEntry
		// 
		resources.ApplyResources(this.btnRenameEntry, StringDecoder.Decode(1657579966));
		this.btnRenameEntry.SetCheckable(false);
		this.btnRenameEntry.SetChecked(false);
		this.btnRenameEntry.SetTextColor(System.Drawing.Color.Black);
		this.btnRenameEntry.SetSkinName(StringDecoder.Decode(1657596687));
		this.btnRenameEntry.SetFlat(false);
		this.btnRenameEntry.Name = StringDecoder.Decode(1657579966);
		this.btnRenameEntry.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.btnRenameEntry.SetPadding(2);
		this.ToolTips.SetToolTip(this.btnRenameEntry, resources.GetString(StringDecoder.Decode(1657579944)));
		this.btnRenameEntry.SetAutoRepeat(false);
		this.btnRenameEntry.SetHighlighted(false);
		this.btnRenameEntry.Click += new System.EventHandler(this.OnBtnRenameEntryClick);
		// 
		// btnImport
		// 
		resources.ApplyResources(this.btnImport, StringDecoder.Decode(1657579914));
		this.btnImport.SetCheckable(false);
		this.btnImport.SetChecked(false);
		this.btnImport.SetTextColor(System.Drawing.Color.Black);
		this.btnImport.SetSkinName(StringDecoder.Decode(1657589126));
		this.btnImport.SetFlat(false);
		this.btnImport.Name = StringDecoder.Decode(1657579914);
		this.btnImport.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.btnImport.SetPadding(2);
		this.ToolTips.SetToolTip(this.btnImport, resources.GetString(StringDecoder.Decode(1657579124)));
		this.btnImport.SetAutoRepeat(false);
		this.btnImport.SetHighlighted(false);
		this.btnImport.Click += new System.EventHandler(this.OnBtnImportClick);
		// 
		// cBoxAutoPlay
		// 
		resources.ApplyResources(this.cBoxAutoPlay, StringDecoder.Decode(1657579094));
		this.cBoxAutoPlay.BackColor = System.Drawing.Color.Transparent;
		this.cBoxAutoPlay.Checked = true;
		this.cBoxAutoPlay.CheckState = System.Windows.Forms.CheckState.Checked;
		this.cBoxAutoPlay.Name = StringDecoder.Decode(1657579094);
		this.ToolTips.SetToolTip(this.cBoxAutoPlay, resources.GetString(StringDecoder.Decode(1657579074)));
		this.cBoxAutoPlay.UseVisualStyleBackColor = false;
		// 
		// panelSave
		// 
		resources.ApplyResources(this.panelSave, StringDecoder.Decode(1657579046));
		this.panelSave.Controls.Add(this.btnSaveOnOK);
		this.panelSave.Controls.Add(this.btnSaveAs);
		this.panelSave.SetImageName(StringDecoder.Decode(1657592699));
		this.panelSave.Name = StringDecoder.Decode(1657579046);
		this.panelSave.SetTextAlignment(AlteTor.TextAlignFormat.CenterTop);
		this.panelSave.SetPadding(4);
		this.ToolTips.SetToolTip(this.panelSave, resources.GetString(StringDecoder.Decode(1657579027)));
		// 
		// PresetEditor
		// 
		resources.ApplyResources(this, StringDecoder.Decode(1657597507));
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.panelSave);
		this.Controls.Add(this.panelInfo);
		this.Controls.Add(this.panelEntry);
		this.Controls.Add(this.panelEntries);
		this.Controls.Add(this.panelSample);
		this.Controls.Add(this.panelBanks);
		this.Controls.Add(this.panelParameters);
		this.Controls.Add(this.panelPreview);
		this.Controls.Add(this.panelMode);
		this.ForeColor = System.Drawing.Color.White;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = StringDecoder.Decode(1657579256);
		this.Opacity = 0.9900000095367432D;
		this.ToolTips.SetToolTip(this, resources.GetString(StringDecoder.Decode(1657596838)));
		this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
		this.Load += new System.EventHandler(this.OnPresetLoad);
		this.Controls.SetChildIndex(this.panelMode, 0);
		this.Controls.SetChildIndex(this.panelPreview, 0);
		this.Controls.SetChildIndex(this.panelParameters, 0);
		this.Controls.SetChildIndex(this.panelBanks, 0);
		this.Controls.SetChildIndex(this.panelSample, 0);
		this.Controls.SetChildIndex(this.panelEntries, 0);
		this.Controls.SetChildIndex(this.panelEntry, 0);
		this.Controls.SetChildIndex(this.panelInfo, 0);
		this.Controls.SetChildIndex(this.panelSave, 0);
		this.panelSample.ResumeLayout(false);
		this.panelInfo.ResumeLayout(false);
		this.panelInfo.PerformLayout();
		this.panelParameters.ResumeLayout(false);
		this.panelParameters.PerformLayout();
		this.panelEntry.ResumeLayout(false);
		this.panelEntry.PerformLayout();
		this.panelPreview.ResumeLayout(false);
		this.panelPreview.PerformLayout();
		this.panelMode.ResumeLayout(false);
		this.panelMode.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.numericModeCount)).EndInit();
		this.panelBanks.ResumeLayout(false);
		this.panelBanks.PerformLayout();
		this.panelEntries.ResumeLayout(false);
		this.panelEntries.PerformLayout();
		this.panelSave.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
