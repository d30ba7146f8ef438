/*
 * Configures part of the main window's Windows Forms layout: the indicator lights, image lists and
 * status strip, then the main tab control with its Operation and Preferences pages, wiring control
 * events to the form's handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ConnectionUtilityLibrary;
using TalreMex;
using BravaTorLibrary;
using SplashScreenLibrary;

namespace BravaTor
{
	/// <summary>
	/// BravaTor Main User Interface
	/// </summary>
	public partial class BravaTor : System.Windows.Forms.Form
	{
        /// <summary>
        /// Every control field used here must already be constructed, or the first assignment
        /// throws; images and image streams are loaded by name from this form's resources.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BravaTor));
            this.indicatorStatusControllerIndicator.TabIndex = 11;
            this.indicatorStatusControllerIndicator.Text = "Controller Indicator";
            this.indicatorStatusControllerIndicator.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Right;
            this.indicatorStatusControllerIndicator.Value = 0;
            this.indicatorStatusControllerRemoteActive.AutoCheck = false;
            this.indicatorStatusControllerRemoteActive.Images = this.imageListGreenLights;
            this.indicatorStatusControllerRemoteActive.Location = new System.Drawing.Point(313, 86);
            this.indicatorStatusControllerRemoteActive.Name = "indicatorStatusControllerRemoteActive";
            this.indicatorStatusControllerRemoteActive.Size = new System.Drawing.Size(131, 17);
            this.indicatorStatusControllerRemoteActive.TabIndex = 10;
            this.indicatorStatusControllerRemoteActive.Text = "Remote Active";
            this.indicatorStatusControllerRemoteActive.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Right;
            this.indicatorStatusControllerRemoteActive.Value = 0;
            this.indicatorStatusControllerFault.AutoCheck = false;
            this.indicatorStatusControllerFault.Images = this.imageListLightsRed;
            this.indicatorStatusControllerFault.Location = new System.Drawing.Point(313, 69);
            this.indicatorStatusControllerFault.Name = "indicatorStatusControllerFault";
            this.indicatorStatusControllerFault.Size = new System.Drawing.Size(131, 17);
            this.indicatorStatusControllerFault.TabIndex = 9;
            this.indicatorStatusControllerFault.Text = "Controller Fault";
            this.indicatorStatusControllerFault.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Right;
            this.indicatorStatusControllerFault.Value = 0;
            this.indicatorStatusControllerErrorsQueued.AutoCheck = false;
            this.indicatorStatusControllerErrorsQueued.Images = this.imageListLightsRed;
            this.indicatorStatusControllerErrorsQueued.Location = new System.Drawing.Point(313, 52);
            this.indicatorStatusControllerErrorsQueued.Name = "indicatorStatusControllerErrorsQueued";
            this.indicatorStatusControllerErrorsQueued.Size = new System.Drawing.Size(160, 17);
            this.indicatorStatusControllerErrorsQueued.TabIndex = 8;
            this.indicatorStatusControllerErrorsQueued.Text = "Controller Error(s) Queued";
            this.indicatorStatusControllerErrorsQueued.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Right;
            this.indicatorStatusControllerErrorsQueued.Value = 0;
            this.indicatorStatusControllerEnumeration.AutoCheck = false;
            this.indicatorStatusControllerEnumeration.Images = this.imageListGreenLights;
            this.indicatorStatusControllerEnumeration.Location = new System.Drawing.Point(313, 35);
            this.indicatorStatusControllerEnumeration.Name = "indicatorStatusControllerEnumeration";
            this.indicatorStatusControllerEnumeration.Size = new System.Drawing.Size(152, 17);
            this.indicatorStatusControllerEnumeration.TabIndex = 7;
            this.indicatorStatusControllerEnumeration.Text = "Controller Enumeration";
            this.indicatorStatusControllerEnumeration.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Right;
            this.indicatorStatusControllerEnumeration.Value = 0;
            this.indicatorStatusLaserErrorsQueued.AutoCheck = false;
            this.indicatorStatusLaserErrorsQueued.Images = this.imageListLightsRed;
            this.indicatorStatusLaserErrorsQueued.Location = new System.Drawing.Point(150, 18);
            this.indicatorStatusLaserErrorsQueued.Name = "indicatorStatusLaserErrorsQueued";
            this.indicatorStatusLaserErrorsQueued.Size = new System.Drawing.Size(151, 17);
            this.indicatorStatusLaserErrorsQueued.TabIndex = 6;
            this.indicatorStatusLaserErrorsQueued.Text = "Laser Error(s) Queued";
            this.indicatorStatusLaserErrorsQueued.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Right;
            this.indicatorStatusLaserErrorsQueued.Value = 0;
            this.indicatorStatusLaserHWFault.AutoCheck = false;
            this.indicatorStatusLaserHWFault.Images = this.imageListLightsRed;
            this.indicatorStatusLaserHWFault.Location = new System.Drawing.Point(150, 103);
            this.indicatorStatusLaserHWFault.Name = "indicatorStatusLaserHWFault";
            this.indicatorStatusLaserHWFault.Size = new System.Drawing.Size(131, 17);
            this.indicatorStatusLaserHWFault.TabIndex = 5;
            this.indicatorStatusLaserHWFault.Text = "Laser HW Fault";
            this.indicatorStatusLaserHWFault.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Right;
            this.indicatorStatusLaserHWFault.Value = 0;
            this.indicatorStatusLaserCDRH_Delay.AutoCheck = false;
            this.indicatorStatusLaserCDRH_Delay.Images = this.imageListLightsYellow;
            this.indicatorStatusLaserCDRH_Delay.Location = new System.Drawing.Point(6, 87);
            this.indicatorStatusLaserCDRH_Delay.Name = "indicatorStatusLaserCDRH_Delay";
            this.indicatorStatusLaserCDRH_Delay.Size = new System.Drawing.Size(131, 17);
            this.indicatorStatusLaserCDRH_Delay.TabIndex = 4;
            this.indicatorStatusLaserCDRH_Delay.Text = "CDRH Delay";
            this.indicatorStatusLaserCDRH_Delay.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Right;
            this.indicatorStatusLaserCDRH_Delay.Value = 0;
            this.indicatorStatusLaserStandby.AutoCheck = false;
            this.indicatorStatusLaserStandby.Images = this.imageListLightsYellow;
            this.indicatorStatusLaserStandby.Location = new System.Drawing.Point(6, 70);
            this.indicatorStatusLaserStandby.Name = "indicatorStatusLaserStandby";
            this.indicatorStatusLaserStandby.Size = new System.Drawing.Size(131, 17);
            this.indicatorStatusLaserStandby.TabIndex = 3;
            this.indicatorStatusLaserStandby.Text = "Standby";
            this.indicatorStatusLaserStandby.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Right;
            this.indicatorStatusLaserStandby.Value = 0;
            this.indicatorStatusLaserReady.AutoCheck = false;
            this.indicatorStatusLaserReady.Images = this.imageListGreenLights;
            this.indicatorStatusLaserReady.Location = new System.Drawing.Point(6, 19);
            this.indicatorStatusLaserReady.Name = "indicatorStatusLaserReady";
            this.indicatorStatusLaserReady.Size = new System.Drawing.Size(131, 17);
            this.indicatorStatusLaserReady.TabIndex = 2;
            this.indicatorStatusLaserReady.Text = "Laser Ready";
            this.indicatorStatusLaserReady.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Right;
            this.indicatorStatusLaserReady.Value = 0;
            this.indicatorStatusLaserEmission.AutoCheck = false;
            this.indicatorStatusLaserEmission.Images = this.imageListBlueLights;
            this.indicatorStatusLaserEmission.Location = new System.Drawing.Point(6, 52);
            this.indicatorStatusLaserEmission.Name = "indicatorStatusLaserEmission";
            this.indicatorStatusLaserEmission.Size = new System.Drawing.Size(131, 17);
            this.indicatorStatusLaserEmission.TabIndex = 1;
            this.indicatorStatusLaserEmission.Text = "Laser Emission";
            this.indicatorStatusLaserEmission.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Right;
            this.indicatorStatusLaserEmission.Value = 0;
            this.indicatorStatusLaserFault.AutoCheck = false;
            this.indicatorStatusLaserFault.Images = this.imageListLightsRed;
            this.indicatorStatusLaserFault.Location = new System.Drawing.Point(150, 35);
            this.indicatorStatusLaserFault.Name = "indicatorStatusLaserFault";
            this.indicatorStatusLaserFault.Size = new System.Drawing.Size(131, 17);
            this.indicatorStatusLaserFault.TabIndex = 0;
            this.indicatorStatusLaserFault.Text = "Laser Fault";
            this.indicatorStatusLaserFault.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Right;
            this.indicatorStatusLaserFault.Value = 0;
            // 
            // imageListLightsGreenYellow
            // 
            this.imageListLightsGreenYellow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLightsGreenYellow.ImageStream")));
            this.imageListLightsGreenYellow.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLightsGreenYellow.Images.SetKeyName(0, "LightYellowOn.bmp");
            this.imageListLightsGreenYellow.Images.SetKeyName(1, "LightGreenOn.bmp");
            // 
            // imageListGreenYellowRed
            // 
            this.imageListGreenYellowRed.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListGreenYellowRed.ImageStream")));
            this.imageListGreenYellowRed.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListGreenYellowRed.Images.SetKeyName(0, "LightGreenOn.bmp");
            this.imageListGreenYellowRed.Images.SetKeyName(1, "LightYellowOn.bmp");
            this.imageListGreenYellowRed.Images.SetKeyName(2, "LightRedOn.bmp");
            // 
            // imageListWhiteLights
            // 
            this.imageListWhiteLights.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListWhiteLights.ImageStream")));
            this.imageListWhiteLights.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListWhiteLights.Images.SetKeyName(0, "LightWhteOff.bmp");
            this.imageListWhiteLights.Images.SetKeyName(1, "LightWhiteOn.bmp");
            // 
            // Main_StatusStrip
            // 
            this.Main_StatusStrip.Items.AddRange(new ToolStripItem[] { this.toolStripSplitButton1, this.toolStripStatusLabel1,
                    this.CurrentDeviceStatus,this.toolStripStatusLabel2,this.ConnectedDeviceStatus, this.OpsModeStatus,
                    this.EmissionStatus,this.CDRH_DelayStatus, this.CalibrationStatus, this.ModificationStatus,
                    this.RefreshThreadStatus, this.SystemNoiseStatus});
            this.Main_StatusStrip.Location = new System.Drawing.Point(0, 445);
            this.Main_StatusStrip.Name = "Main_StatusStrip";
            this.Main_StatusStrip.Size = new System.Drawing.Size(758, 22);
            this.Main_StatusStrip.TabIndex = 22;
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton1.DropDown = HelpAbout_ContextMenuStrip;
            this.toolStripSplitButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton1.Image")));
            this.toolStripSplitButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(32, 20);
            this.toolStripSplitButton1.Text = "toolStripSplitButtonHelpAbout";
            // 
            // HelpAbout_ContextMenuStrip
            // 
            this.HelpAbout_ContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.HelpAbout_ContextMenuStrip.Name = "contextMenuStripHelpAbout";
            this.HelpAbout_ContextMenuStrip.OwnerItem = this.toolStripSplitButton1;
            this.HelpAbout_ContextMenuStrip.Size = new System.Drawing.Size(108, 48);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripMenuItem.Image")));
            this.helpToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.ToolTipText = "Launch Online Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aboutToolStripMenuItem.Image")));
            this.aboutToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.ToolTipText = "Show About Box";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(58, 17);
            this.toolStripStatusLabel1.Text = "Controller:";
            // 
            // CurrentDeviceStatus
            // 
            this.CurrentDeviceStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurrentDeviceStatus.Name = "CurrentDeviceStatus";
            this.CurrentDeviceStatus.Size = new System.Drawing.Size(110, 17);
            this.CurrentDeviceStatus.Text = "No Primary Device";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(37, 17);
            this.toolStripStatusLabel2.Text = "Laser:";
            // 
            // ConnectedDeviceStatus
            // 
            this.ConnectedDeviceStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ConnectedDeviceStatus.Name = "ConnectedDeviceStatus";
            this.ConnectedDeviceStatus.Size = new System.Drawing.Size(125, 17);
            this.ConnectedDeviceStatus.Text = "No Connected Device";
            // 
            // OpsModeStatus
            // 
            this.OpsModeStatus.BackColor = System.Drawing.Color.Magenta;
            this.OpsModeStatus.Name = "OpsModeStatus";
            this.OpsModeStatus.Size = new System.Drawing.Size(81, 17);
            this.OpsModeStatus.Text = "Current Mode";
            // 
            // EmissionStatus
            // 
            this.EmissionStatus.BackColor = System.Drawing.Color.Green;
            this.EmissionStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EmissionStatus.ForeColor = System.Drawing.Color.White;
            this.EmissionStatus.Name = "EmissionStatus";
            this.EmissionStatus.Size = new System.Drawing.Size(57, 17);
            this.EmissionStatus.Text = "Laser Off";
            // 
            // CDRH_DelayStatus
            // 
            this.CDRH_DelayStatus.BackColor = System.Drawing.Color.Yellow;
            this.CDRH_DelayStatus.Name = "CDRH_DelayStatus";
            this.CDRH_DelayStatus.Size = new System.Drawing.Size(39, 17);
            this.CDRH_DelayStatus.Text = "CDRH";
            // 
            // CalibrationStatus
            // 
            this.CalibrationStatus.BackColor = System.Drawing.Color.Red;
            this.CalibrationStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CalibrationStatus.ForeColor = System.Drawing.Color.White;
            this.CalibrationStatus.Name = "CalibrationStatus";
            this.CalibrationStatus.Size = new System.Drawing.Size(58, 17);
            this.CalibrationStatus.Text = "Cal Mode";
            // 
            // ModificationStatus
            // 
            this.ModificationStatus.BackColor = System.Drawing.Color.Yellow;
            this.ModificationStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ModificationStatus.Name = "ModificationStatus";
            this.ModificationStatus.Size = new System.Drawing.Size(55, 17);
            this.ModificationStatus.Text = "Changes";
            // 
            // RefreshThreadStatus
            // 
            this.RefreshThreadStatus.BackColor = System.Drawing.Color.Red;
            this.RefreshThreadStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.RefreshThreadStatus.Name = "RefreshThreadStatus";
            this.RefreshThreadStatus.Size = new System.Drawing.Size(107, 15);
            this.RefreshThreadStatus.Text = "Refresh Suspended";
            // 
            // SystemNoiseStatus
            // 
            this.SystemNoiseStatus.Name = "SystemNoiseStatus";
            this.SystemNoiseStatus.Size = new System.Drawing.Size(37, 15);
            this.SystemNoiseStatus.Text = "Noise";
            // 
            // tabMain
            // 
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMain.Controls.Add(this.tabPageOperations);
            this.tabMain.Controls.Add(this.tabPageUtility);
            this.tabMain.Controls.Add(this.tabPageControllerInfo);
            this.tabMain.Controls.Add(this.tabStatus);
            this.tabMain.Controls.Add(this.tabPagePersistentSettings);
            this.tabMain.Controls.Add(this.tabPageCalVoltageAndPower);
            this.tabMain.Controls.Add(this.tabPagePowerCalTable);
            this.tabMain.Controls.Add(this.tabPageModCalPdTable);
            this.tabMain.Controls.Add(this.tabPageModulationCal);
            this.tabMain.Controls.Add(this.tabPageModInputCal);
            this.tabMain.Controls.Add(this.tabGPIO_Test);
            this.tabMain.Controls.Add(this.tabTerminal);
            this.tabMain.Location = new System.Drawing.Point(197, 5);
            this.tabMain.Multiline = true;
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(561, 375);
            this.tabMain.TabIndex = 23;
            this.tabMain.Tag = "";
            this.tabMain.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabMain_Selecting);
            this.tabMain.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabMain_Selected);
            this.tabMain.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabMain_Deselecting);
            this.tabMain.Deselected += new System.Windows.Forms.TabControlEventHandler(this.tabMain_Deselected);
            this.tabMain.HelpRequested += new HelpEventHandler(this.tabMain_HelpRequested);
            // 
            // tabPageOperations
            // 
            this.tabPageOperations.Controls.Add(this.groupBoxOpsTemps);
            this.tabPageOperations.Controls.Add(this.groupBoxOpsOutLevels);
            this.tabPageOperations.Controls.Add(this.OperatingModegroupBox);
            this.tabPageOperations.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageOperations.Location = new System.Drawing.Point(4, 40);
            this.tabPageOperations.Name = "tabPageOperations";
            this.tabPageOperations.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOperations.Size = new System.Drawing.Size(553, 331);
            this.tabPageOperations.TabIndex = 8;
            this.tabPageOperations.Text = "Operation";
            this.tabPageOperations.UseVisualStyleBackColor = true;
            // 
            // groupBoxOpsTemps
            // 
            this.groupBoxOpsTemps.Controls.Add(this.DiodeSetTempSlider);
            this.groupBoxOpsTemps.Controls.Add(this.OpsTemperatureGraph2);
            this.groupBoxOpsTemps.Controls.Add(this.OpsTemperatureGraph1);
            this.groupBoxOpsTemps.Location = new System.Drawing.Point(226, 56);
            this.groupBoxOpsTemps.Name = "groupBoxOpsTemps";
            this.groupBoxOpsTemps.Size = new System.Drawing.Size(298, 250);
            this.groupBoxOpsTemps.TabIndex = 29;
            this.groupBoxOpsTemps.TabStop = false;
            this.groupBoxOpsTemps.Text = "Temperatures";
            // 
            // DiodeSetTempSlider
            // 
            this.DiodeSetTempSlider.ArrowFormat = "{0:F1}";
            this.DiodeSetTempSlider.ArrowHeight = 25;
            this.DiodeSetTempSlider.ArrowOffset = 5;
            this.DiodeSetTempSlider.ArrowWidth = 25;
            this.DiodeSetTempSlider.BackColor = System.Drawing.SystemColors.ControlLight;
            this.DiodeSetTempSlider.BarWidth = 8;
            this.DiodeSetTempSlider.CenterOffset = 10;
            this.DiodeSetTempSlider.FillBarOffset = 0;
            this.DiodeSetTempSlider.FillBarWidth = 4;
            this.DiodeSetTempSlider.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.DiodeSetTempSlider.Location = new System.Drawing.Point(8, 14);
            this.DiodeSetTempSlider.MaxValue = 50F;
            this.DiodeSetTempSlider.MinValue = 0F;
            this.DiodeSetTempSlider.Name = "DiodeSetTempSlider";
            this.DiodeSetTempSlider.NormalColor = System.Drawing.Color.Green;
            this.DiodeSetTempSlider.Padding = new System.Windows.Forms.Padding(5);
            this.DiodeSetTempSlider.Size = new System.Drawing.Size(94, 231);
            this.DiodeSetTempSlider.SliderArrowHeight = 25;
            this.DiodeSetTempSlider.SliderArrowOffset = -5;
            this.DiodeSetTempSlider.SliderArrowWidth = 25;
            this.DiodeSetTempSlider.SliderColor = System.Drawing.Color.Gold;
            this.DiodeSetTempSlider.SliderEnabled = true;
            this.DiodeSetTempSlider.SliderFillBarColor = System.Drawing.Color.Gold;
            this.DiodeSetTempSlider.SliderFillBarOffset = -4;
            this.DiodeSetTempSlider.SliderFillBarWidth = 4;
            this.DiodeSetTempSlider.SliderFormat = "{0:F1}";
            this.DiodeSetTempSlider.SliderValue = 30F;
            this.DiodeSetTempSlider.SliderVisible = true;
            this.DiodeSetTempSlider.TabIndex = 3;
            this.DiodeSetTempSlider.Text = "DiodeSetTempSlider";
            this.DiodeSetTempSlider.ThresholdCold = 15F;
            this.DiodeSetTempSlider.ThresholdHot = 40F;
            this.DiodeSetTempSlider.ThresholdWarm = 0F;
            this.DiodeSetTempSlider.TickLargeFrequency = 10;
            this.DiodeSetTempSlider.TickLargeHeight = 3;
            this.DiodeSetTempSlider.TickLargeWidth = 24;
            this.DiodeSetTempSlider.TickSmallFrequency = 5;
            this.DiodeSetTempSlider.TickSmallHeight = 2;
            this.DiodeSetTempSlider.TickSmallWidth = 20;
            this.DiodeSetTempSlider.TickTinyFrequency = 0;
            this.DiodeSetTempSlider.TickTinyHeight = 1;
            this.DiodeSetTempSlider.TickTinyWidth = 12;
            this.DiodeSetTempSlider.Value = 25F;
            this.DiodeSetTempSlider.ValueChanged += new TalreMex.ValueChangedHandler(this.DiodeSetTempSlider_ValueChanged);
            this.DiodeSetTempSlider.DoubleClick += new System.EventHandler(LinearGraphAllTemps_DoubleClick);
            // 
            // OpsTemperatureGraph2
            // 
            this.OpsTemperatureGraph2.ArrowFormat = "{0:F1}";
            this.OpsTemperatureGraph2.ArrowHeight = 25;
            this.OpsTemperatureGraph2.ArrowOffset = 0;
            this.OpsTemperatureGraph2.ArrowWidth = 25;
            this.OpsTemperatureGraph2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.OpsTemperatureGraph2.BarWidth = 8;
            this.OpsTemperatureGraph2.CenterOffset = 0;
            this.OpsTemperatureGraph2.FillBarOffset = 0;
            this.OpsTemperatureGraph2.FillBarWidth = 0;
            this.OpsTemperatureGraph2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OpsTemperatureGraph2.Location = new System.Drawing.Point(191, 13);
            this.OpsTemperatureGraph2.MaxValue = 50F;
            this.OpsTemperatureGraph2.MinValue = 0F;
            this.OpsTemperatureGraph2.Name = "OpsTemperatureGraph2";
            this.OpsTemperatureGraph2.NormalColor = System.Drawing.Color.Green;
            this.OpsTemperatureGraph2.Padding = new System.Windows.Forms.Padding(5);
            this.OpsTemperatureGraph2.Size = new System.Drawing.Size(101, 231);
            this.OpsTemperatureGraph2.TabIndex = 2;
            this.OpsTemperatureGraph2.Text = "linearGraphOpsTemperature2";
            this.OpsTemperatureGraph2.ThresholdCold = 15F;
            this.OpsTemperatureGraph2.ThresholdHot = 40F;
            this.OpsTemperatureGraph2.ThresholdWarm = 0F;
            this.OpsTemperatureGraph2.TickLargeFrequency = 10;
            this.OpsTemperatureGraph2.TickLargeHeight = 3;
            this.OpsTemperatureGraph2.TickLargeWidth = 24;
            this.OpsTemperatureGraph2.TickSmallFrequency = 5;
            this.OpsTemperatureGraph2.TickSmallHeight = 2;
            this.OpsTemperatureGraph2.TickSmallWidth = 20;
            this.OpsTemperatureGraph2.TickTinyFrequency = 0;
            this.OpsTemperatureGraph2.TickTinyHeight = 1;
            this.OpsTemperatureGraph2.TickTinyWidth = 12;
            this.OpsTemperatureGraph2.Value = 25F;
            this.OpsTemperatureGraph2.DoubleClick += new System.EventHandler(LinearGraphAllTemps_DoubleClick);
            // 
            // OpsTemperatureGraph1
            // 
            this.OpsTemperatureGraph1.ArrowFormat = "{0:F1}";
            this.OpsTemperatureGraph1.ArrowHeight = 25;
            this.OpsTemperatureGraph1.ArrowOffset = 0;
            this.OpsTemperatureGraph1.ArrowWidth = 25;
            this.OpsTemperatureGraph1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.OpsTemperatureGraph1.BarWidth = 8;
            this.OpsTemperatureGraph1.CenterOffset = 0;
            this.OpsTemperatureGraph1.FillBarOffset = 0;
            this.OpsTemperatureGraph1.FillBarWidth = 4;
            this.OpsTemperatureGraph1.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OpsTemperatureGraph1.Location = new System.Drawing.Point(102, 13);
            this.OpsTemperatureGraph1.MaxValue = 55F;
            this.OpsTemperatureGraph1.MinValue = 0F;
            this.OpsTemperatureGraph1.Name = "OpsTemperatureGraph1";
            this.OpsTemperatureGraph1.NormalColor = System.Drawing.Color.ForestGreen;
            this.OpsTemperatureGraph1.Padding = new System.Windows.Forms.Padding(5);
            this.OpsTemperatureGraph1.Size = new System.Drawing.Size(98, 231);
            this.OpsTemperatureGraph1.TabIndex = 0;
            this.OpsTemperatureGraph1.Text = "Set in OBISConnection::SetSelectedTemperatureScale()";
            this.OpsTemperatureGraph1.ThresholdCold = 15F;
            this.OpsTemperatureGraph1.ThresholdHot = 50F;
            this.OpsTemperatureGraph1.ThresholdWarm = 40F;
            this.OpsTemperatureGraph1.TickLargeFrequency = 10;
            this.OpsTemperatureGraph1.TickLargeHeight = 3;
            this.OpsTemperatureGraph1.TickLargeWidth = 24;
            this.OpsTemperatureGraph1.TickSmallFrequency = 5;
            this.OpsTemperatureGraph1.TickSmallHeight = 2;
            this.OpsTemperatureGraph1.TickSmallWidth = 20;
            this.OpsTemperatureGraph1.TickTinyFrequency = 0;
            this.OpsTemperatureGraph1.TickTinyHeight = 1;
            this.OpsTemperatureGraph1.TickTinyWidth = 12;
            this.OpsTemperatureGraph1.Value = 0F;
            this.OpsTemperatureGraph1.DoubleClick += new System.EventHandler(LinearGraphAllTemps_DoubleClick);
            // 
            // groupBoxOpsOutLevels
            // 
            this.groupBoxOpsOutLevels.Controls.Add(this.CurrentSlider);
            this.groupBoxOpsOutLevels.Controls.Add(this.buttonClearPower);
            this.groupBoxOpsOutLevels.Controls.Add(this.buttonSetPower);
            this.groupBoxOpsOutLevels.Controls.Add(this.PowerLevel);
            this.groupBoxOpsOutLevels.Controls.Add(this.PowerSlider);
            this.groupBoxOpsOutLevels.Location = new System.Drawing.Point(7, 56);
            this.groupBoxOpsOutLevels.Name = "groupBoxOpsOutLevels";
            this.groupBoxOpsOutLevels.Size = new System.Drawing.Size(213, 250);
            this.groupBoxOpsOutLevels.TabIndex = 28;
            this.groupBoxOpsOutLevels.TabStop = false;
            this.groupBoxOpsOutLevels.Text = "Output Levels";
            // 
            // CurrentSlider
            // 
            this.CurrentSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.CurrentSlider.ArrowFormat = "{0:F0}";
            this.CurrentSlider.ArrowHeight = 25;
            this.CurrentSlider.ArrowOffset = 0;
            this.CurrentSlider.ArrowWidth = 25;
            this.CurrentSlider.BackColor = System.Drawing.SystemColors.ControlLight;
            this.CurrentSlider.BarWidth = 8;
            this.CurrentSlider.CenterOffset = 0;
            this.CurrentSlider.FillBarOffset = 0;
            this.CurrentSlider.FillBarWidth = 6;
            this.CurrentSlider.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurrentSlider.Location = new System.Drawing.Point(112, 14);
            this.CurrentSlider.MaxValue = 150F;
            this.CurrentSlider.MinValue = 0F;
            this.CurrentSlider.Name = "CurrentSlider";
            this.CurrentSlider.NormalColor = System.Drawing.Color.Green;
            this.CurrentSlider.Padding = new System.Windows.Forms.Padding(5);
            this.CurrentSlider.Size = new System.Drawing.Size(95, 230);
            this.CurrentSlider.SliderArrowHeight = 25;
            this.CurrentSlider.SliderArrowOffset = 0;
            this.CurrentSlider.SliderArrowWidth = 25;
            this.CurrentSlider.SliderColor = System.Drawing.Color.Gold;
            this.CurrentSlider.SliderEnabled = true;
            this.CurrentSlider.SliderFillBarColor = System.Drawing.Color.Gold;
            this.CurrentSlider.SliderFillBarOffset = 0;
            this.CurrentSlider.SliderFillBarWidth = 4;
            this.CurrentSlider.SliderFormat = "{0:F0}";
            this.CurrentSlider.SliderValue = 30F;
            this.CurrentSlider.SliderVisible = false;
            this.CurrentSlider.TabIndex = 30;
            this.CurrentSlider.Text = "Output Current ( mA )";
            this.CurrentSlider.ThresholdCold = 20F;
            this.CurrentSlider.ThresholdHot = 110F;
            this.CurrentSlider.ThresholdWarm = 0F;
            this.CurrentSlider.TickLargeFrequency = 50;
            this.CurrentSlider.TickLargeHeight = 3;
            this.CurrentSlider.TickLargeWidth = 24;
            this.CurrentSlider.TickSmallFrequency = 0;
            this.CurrentSlider.TickSmallHeight = 2;
            this.CurrentSlider.TickSmallWidth = 20;
            this.CurrentSlider.TickTinyFrequency = 0;
            this.CurrentSlider.TickTinyHeight = 1;
            this.CurrentSlider.TickTinyWidth = 12;
            this.CurrentSlider.Value = 77F;
            this.CurrentSlider.ValueChanged += new TalreMex.ValueChangedHandler(this.CurrentSlider_ValueChanged);
            // 
            // buttonClearPower
            // 
            this.buttonClearPower.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonClearPower.Location = new System.Drawing.Point(89, 219);
            this.buttonClearPower.Name = "buttonClearPower";
            this.buttonClearPower.Size = new System.Drawing.Size(17, 23);
            this.buttonClearPower.TabIndex = 32;
            this.buttonClearPower.Text = "X";
            this.toolTipMain.SetToolTip(this.buttonClearPower, "Cancel prospective power level change");
            this.buttonClearPower.UseVisualStyleBackColor = true;
            this.buttonClearPower.Click += new System.EventHandler(this.buttonClearPower_Click);
            // 
            // buttonSetPower
            // 
            this.buttonSetPower.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSetPower.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSetPower.Location = new System.Drawing.Point(61, 219);
            this.buttonSetPower.Name = "buttonSetPower";
            this.buttonSetPower.Size = new System.Drawing.Size(28, 23);
            this.buttonSetPower.TabIndex = 31;
            this.buttonSetPower.Text = "Set";
            this.toolTipMain.SetToolTip(this.buttonSetPower, "Change selected laser\'s power level to the indicated level");
            this.buttonSetPower.UseVisualStyleBackColor = true;
            this.buttonSetPower.Click += new System.EventHandler(this.buttonSetPower_Click);
            // 
            // PowerLevel
            // 
            this.PowerLevel.AcceptsReturn = true;
            this.PowerLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PowerLevel.Location = new System.Drawing.Point(6, 220);
            this.PowerLevel.Name = "PowerLevel";
            this.PowerLevel.Size = new System.Drawing.Size(55, 20);
            this.PowerLevel.TabIndex = 27;
            this.PowerLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTipMain.SetToolTip(this.PowerLevel, "Enter output level (in mW) for selected laser");
            this.PowerLevel.TextChanged += new System.EventHandler(this.PowerLevel_TextChanged);
            this.PowerLevel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PowerLevel_KeyPress);
            // 
            // PowerSlider
            // 
            this.PowerSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.PowerSlider.ArrowFormat = "{0:F1}";
            this.PowerSlider.ArrowHeight = 25;
            this.PowerSlider.ArrowOffset = 0;
            this.PowerSlider.ArrowWidth = 25;
            this.PowerSlider.BackColor = System.Drawing.SystemColors.ControlLight;
            this.PowerSlider.BarWidth = 8;
            this.PowerSlider.CenterOffset = 0;
            this.PowerSlider.FillBarOffset = 4;
            this.PowerSlider.FillBarWidth = 6;
            this.PowerSlider.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PowerSlider.Location = new System.Drawing.Point(8, 14);
            this.PowerSlider.MaxValue = 120F;
            this.PowerSlider.MinValue = 0F;
            this.PowerSlider.Name = "PowerSlider";
            this.PowerSlider.NormalColor = System.Drawing.Color.Green;
            this.PowerSlider.Padding = new System.Windows.Forms.Padding(5);
            this.PowerSlider.Size = new System.Drawing.Size(113, 200);
            this.PowerSlider.SliderArrowHeight = 25;
            this.PowerSlider.SliderArrowOffset = 0;
            this.PowerSlider.SliderArrowWidth = 25;
            this.PowerSlider.SliderColor = System.Drawing.Color.Gold;
            this.PowerSlider.SliderEnabled = true;
            this.PowerSlider.SliderFillBarColor = System.Drawing.Color.Gold;
            this.PowerSlider.SliderFillBarOffset = -4;
            this.PowerSlider.SliderFillBarWidth = 6;
            this.PowerSlider.SliderFormat = "{0:F1}";
            this.PowerSlider.SliderValue = 30F;
            this.PowerSlider.SliderVisible = true;
            this.PowerSlider.TabIndex = 29;
            this.PowerSlider.Text = "Output Power ( mW )";
            this.PowerSlider.ThresholdCold = 15F;
            this.PowerSlider.ThresholdHot = 110F;
            this.PowerSlider.ThresholdWarm = 100F;
            this.PowerSlider.TickLargeFrequency = 50;
            this.PowerSlider.TickLargeHeight = 3;
            this.PowerSlider.TickLargeWidth = 24;
            this.PowerSlider.TickSmallFrequency = 10;
            this.PowerSlider.TickSmallHeight = 2;
            this.PowerSlider.TickSmallWidth = 20;
            this.PowerSlider.TickTinyFrequency = 0;
            this.PowerSlider.TickTinyHeight = 1;
            this.PowerSlider.TickTinyWidth = 14;
            this.toolTipMain.SetToolTip(this.PowerSlider, "Drag slider up or down to increase or decrease power setting for selected laser");
            this.PowerSlider.Value = 22F;
            this.PowerSlider.ValueChanged += new TalreMex.ValueChangedHandler(this.PowerSlider_ValueChanged);
            // 
            // OperatingModegroupBox
            // 
            this.OperatingModegroupBox.Controls.Add(this.buttonLaserStartStop);
            this.OperatingModegroupBox.Controls.Add(this.OpModeCombo);
            this.OperatingModegroupBox.Location = new System.Drawing.Point(7, 6);
            this.OperatingModegroupBox.Name = "OperatingModegroupBox";
            this.OperatingModegroupBox.Size = new System.Drawing.Size(272, 48);
            this.OperatingModegroupBox.TabIndex = 27;
            this.OperatingModegroupBox.TabStop = false;
            this.OperatingModegroupBox.Text = "Operating Mode";
            // 
            // buttonLaserStartStop
            // 
            this.buttonLaserStartStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLaserStartStop.Location = new System.Drawing.Point(7, 13);
            this.buttonLaserStartStop.Name = "buttonLaserStartStop";
            this.buttonLaserStartStop.Size = new System.Drawing.Size(82, 28);
            this.buttonLaserStartStop.TabIndex = 20;
            this.buttonLaserStartStop.Text = "Start";
            this.toolTipMain.SetToolTip(this.buttonLaserStartStop, "Start/Stop emission sequence for current laser");
            this.buttonLaserStartStop.UseVisualStyleBackColor = true;
            this.buttonLaserStartStop.Click += new System.EventHandler(this.buttonLaserStartStop_Click);
            // 
            // OpModeCombo
            // 
            this.OpModeCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.OpModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.OpModeCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OpModeCombo.FormattingEnabled = true;
            this.OpModeCombo.Items.AddRange(new object[] {
            "CW Power",
            "SW Current",
            "Digital Modulation",
            "Analog Modulation",
            "A+D Modulation"});
            this.OpModeCombo.Location = new System.Drawing.Point(95, 15);
            this.OpModeCombo.Name = "OpModeCombo";
            this.OpModeCombo.Size = new System.Drawing.Size(171, 24);
            this.OpModeCombo.TabIndex = 19;
            this.toolTipMain.SetToolTip(this.OpModeCombo, "Select operating mode for selected laser");
            this.OpModeCombo.SelectedIndexChanged += new System.EventHandler(this.OpModeCombo_SelectedIndexChanged);
            // 
            // tabPageUtility
            // 
            this.tabPageUtility.Controls.Add(this.Prefs_InvertModInputs);
            this.tabPageUtility.Controls.Add(this.groupBox3);
            this.tabPageUtility.Controls.Add(this.groupBoxPreferencesSelectedDevice);
            this.tabPageUtility.Controls.Add(this.groupBox16);
            this.tabPageUtility.Controls.Add(this.groupBox8);
            this.tabPageUtility.Controls.Add(this.groupBoxSelectedTempScale);
            this.tabPageUtility.Controls.Add(this.groupBoxDeviceHistory);
            this.tabPageUtility.Controls.Add(this.AnalogModGroupBox);
            this.tabPageUtility.Controls.Add(this.groupBoxUserSettings);
            this.tabPageUtility.Controls.Add(this.groupBox15);
            this.tabPageUtility.Location = new System.Drawing.Point(4, 40);
            this.tabPageUtility.Name = "tabPageUtility";
            this.tabPageUtility.Size = new System.Drawing.Size(553, 331);
            this.tabPageUtility.TabIndex = 13;
            this.tabPageUtility.Text = "Preferences";
            this.tabPageUtility.UseVisualStyleBackColor = true;
            // 
            // Prefs_InvertModInputs
            // 
            this.Prefs_InvertModInputs.Controls.Add(this.PrefsDigitalModInvertedCheckBox);
            this.Prefs_InvertModInputs.Controls.Add(this.PrefsAnalogModInvertedCheckBox);
            this.Prefs_InvertModInputs.Location = new System.Drawing.Point(12, 302);
            this.Prefs_InvertModInputs.Name = "Prefs_InvertModInputs";
            this.Prefs_InvertModInputs.Size = new System.Drawing.Size(217, 41);
            this.Prefs_InvertModInputs.TabIndex = 27;
            this.Prefs_InvertModInputs.TabStop = false;
            this.Prefs_InvertModInputs.Text = "Invert Modulation Inputs";
            // 
            // PrefsDigitalModInvertedCheckBox
            // 
            this.PrefsDigitalModInvertedCheckBox.AutoSize = true;
            this.PrefsDigitalModInvertedCheckBox.Location = new System.Drawing.Point(118, 16);
            this.PrefsDigitalModInvertedCheckBox.Name = "PrefsDigitalModInvertedCheckBox";
            this.PrefsDigitalModInvertedCheckBox.Size = new System.Drawing.Size(97, 17);
            this.PrefsDigitalModInvertedCheckBox.TabIndex = 1;
            this.PrefsDigitalModInvertedCheckBox.Text = "Digital Inverted";
            this.PrefsDigitalModInvertedCheckBox.UseVisualStyleBackColor = true;
            this.PrefsDigitalModInvertedCheckBox.CheckedChanged += new System.EventHandler(this.PrefsDigitalModInvertedCheckBox_CheckedChanged);
            // 
            // PrefsAnalogModInvertedCheckBox
            // 
            this.PrefsAnalogModInvertedCheckBox.AutoSize = true;
            this.PrefsAnalogModInvertedCheckBox.Location = new System.Drawing.Point(12, 16);
            this.PrefsAnalogModInvertedCheckBox.Name = "PrefsAnalogModInvertedCheckBox";
            this.PrefsAnalogModInvertedCheckBox.Size = new System.Drawing.Size(101, 17);
            this.PrefsAnalogModInvertedCheckBox.TabIndex = 0;
            this.PrefsAnalogModInvertedCheckBox.Text = "Analog Inverted";
            this.PrefsAnalogModInvertedCheckBox.UseVisualStyleBackColor = true;
            this.PrefsAnalogModInvertedCheckBox.CheckedChanged += new System.EventHandler(this.PrefAnalogModInvertedCheckBox_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.buttonChooseLogfileFolder);
            this.groupBox3.Controls.Add(this.OptionSaveLogsToDisk);
            this.groupBox3.Location = new System.Drawing.Point(401, 148);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(134, 73);
            this.groupBox3.TabIndex = 25;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Log Files";
            // 
            // buttonChooseLogfileFolder
            // 
            this.buttonChooseLogfileFolder.Location = new System.Drawing.Point(10, 39);
            this.buttonChooseLogfileFolder.Name = "buttonChooseLogfileFolder";
            this.buttonChooseLogfileFolder.Size = new System.Drawing.Size(113, 25);
            this.buttonChooseLogfileFolder.TabIndex = 1;
            this.buttonChooseLogfileFolder.Text = "Choose Folder";
            this.buttonChooseLogfileFolder.UseVisualStyleBackColor = true;
            this.buttonChooseLogfileFolder.Click += new System.EventHandler(this.buttonChooseLogfileFolder_Click);
            // 
            // OptionSaveLogsToDisk
            // 
            this.OptionSaveLogsToDisk.AutoSize = true;
            this.OptionSaveLogsToDisk.Location = new System.Drawing.Point(10, 17);
            this.OptionSaveLogsToDisk.Name = "OptionSaveLogsToDisk";
            this.OptionSaveLogsToDisk.Size = new System.Drawing.Size(117, 17);
            this.OptionSaveLogsToDisk.TabIndex = 0;
            this.OptionSaveLogsToDisk.Text = "Save Logs To Disk";
            this.toolTipMain.SetToolTip(this.OptionSaveLogsToDisk, "If checked, a log of all I/O activity to the selected device will be saved on the hard drive (in the product install folder)");
            this.OptionSaveLogsToDisk.UseVisualStyleBackColor = true;
            this.OptionSaveLogsToDisk.CheckedChanged += new System.EventHandler(this.OptionSaveLogsToDisk_CheckedChanged);
            // 
            // groupBoxPreferencesSelectedDevice
            // 
            this.groupBoxPreferencesSelectedDevice.Controls.Add(this.PrefsVersionNumberTextBox);
            this.groupBoxPreferencesSelectedDevice.Controls.Add(this.label21);
            this.groupBoxPreferencesSelectedDevice.Controls.Add(this.liveEditPreferencesNickname);
            this.groupBoxPreferencesSelectedDevice.Controls.Add(this.textBoxPreferencesPort);
            this.groupBoxPreferencesSelectedDevice.Controls.Add(this.label15);
            this.groupBoxPreferencesSelectedDevice.Controls.Add(this.textBoxPreferencesDeviceType);
            this.groupBoxPreferencesSelectedDevice.Controls.Add(this.label14);
            this.groupBoxPreferencesSelectedDevice.Controls.Add(this.textBoxPreferencesSerial);
            this.groupBoxPreferencesSelectedDevice.Controls.Add(this.label13);
            this.groupBoxPreferencesSelectedDevice.Controls.Add(this.label2);
            this.groupBoxPreferencesSelectedDevice.Location = new System.Drawing.Point(7, 8);
            this.groupBoxPreferencesSelectedDevice.Name = "groupBoxPreferencesSelectedDevice";
            this.groupBoxPreferencesSelectedDevice.Size = new System.Drawing.Size(528, 42);
            this.groupBoxPreferencesSelectedDevice.TabIndex = 24;
            this.groupBoxPreferencesSelectedDevice.TabStop = false;
            this.groupBoxPreferencesSelectedDevice.Text = "Selected Device";
            // 
            // PrefsVersionNumberTextBox
            // 
            this.PrefsVersionNumberTextBox.Location = new System.Drawing.Point(366, 16);
            this.PrefsVersionNumberTextBox.Name = "PrefsVersionNumberTextBox";
            this.PrefsVersionNumberTextBox.ReadOnly = true;
            this.PrefsVersionNumberTextBox.Size = new System.Drawing.Size(76, 20);
            this.PrefsVersionNumberTextBox.TabIndex = 10;
            this.PrefsVersionNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(322, 19);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(45, 13);
            this.label21.TabIndex = 9;
            this.label21.Text = "Version:";
            // 
            // liveEditPreferencesNickname
            // 
            this.liveEditPreferencesNickname.Location = new System.Drawing.Point(62, 16);
            this.liveEditPreferencesNickname.Name = "liveEditPreferencesNickname";
            this.liveEditPreferencesNickname.Size = new System.Drawing.Size(65, 21);
            this.liveEditPreferencesNickname.TabIndex = 8;
            this.toolTipMain.SetToolTip(this.liveEditPreferencesNickname, "An arbitrary, user-selectable name for the selected device");
            this.liveEditPreferencesNickname.AcceptChanges += new TalreMex.AcceptChangesHandler(this.liveEditPreferencesNickname_AcceptChanges);
            // 
            // textBoxPreferencesPort
            // 
            this.textBoxPreferencesPort.Location = new System.Drawing.Point(471, 16);
            this.textBoxPreferencesPort.Name = "textBoxPreferencesPort";
            this.textBoxPreferencesPort.ReadOnly = true;
            this.textBoxPreferencesPort.Size = new System.Drawing.Size(50, 20);
            this.textBoxPreferencesPort.TabIndex = 7;
            this.textBoxPreferencesPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTipMain.SetToolTip(this.textBoxPreferencesPort, "Comm port used by the selected device");
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(443, 19);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 13);
            this.label15.TabIndex = 6;
            this.label15.Text = "Port:";
            // 
            // textBoxPreferencesDeviceType
            // 
            this.textBoxPreferencesDeviceType.Location = new System.Drawing.Point(158, 16);
            this.textBoxPreferencesDeviceType.Name = "textBoxPreferencesDeviceType";
            this.textBoxPreferencesDeviceType.ReadOnly = true;
            this.textBoxPreferencesDeviceType.Size = new System.Drawing.Size(52, 20);
            this.textBoxPreferencesDeviceType.TabIndex = 5;
            this.textBoxPreferencesDeviceType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTipMain.SetToolTip(this.textBoxPreferencesDeviceType, "Type of selected device");
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(124, 19);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(34, 13);
            this.label14.TabIndex = 4;
            this.label14.Text = "Type:";
            // 
            // textBoxPreferencesSerial
            // 
            this.textBoxPreferencesSerial.Location = new System.Drawing.Point(250, 16);
            this.textBoxPreferencesSerial.Name = "textBoxPreferencesSerial";
            this.textBoxPreferencesSerial.ReadOnly = true;
            this.textBoxPreferencesSerial.Size = new System.Drawing.Size(64, 20);
            this.textBoxPreferencesSerial.TabIndex = 3;
            this.textBoxPreferencesSerial.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTipMain.SetToolTip(this.textBoxPreferencesSerial, "Selected device\'s serial number");
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(214, 19);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(36, 13);
            this.label13.TabIndex = 2;
            this.label13.Text = "Serial:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Nickname:";
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.label17);
            this.groupBox16.Controls.Add(this.label16);
            this.groupBox16.Controls.Add(this.liveEditUIRefreshInterval);
            this.groupBox16.Controls.Add(this.liveEditStatusRefreshInterval);
            this.groupBox16.Location = new System.Drawing.Point(401, 227);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(135, 72);
            this.groupBox16.TabIndex = 23;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "Refresh Intervals (msec)";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(86, 45);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(18, 13);
            this.label17.TabIndex = 5;
            this.label17.Text = "UI";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(83, 18);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(46, 13);
            this.label16.TabIndex = 4;
            this.label16.Text = "Devices";
            // 
            // liveEditUIRefreshInterval
            // 
            this.liveEditUIRefreshInterval.Location = new System.Drawing.Point(10, 42);
            this.liveEditUIRefreshInterval.Name = "liveEditUIRefreshInterval";
            this.liveEditUIRefreshInterval.Size = new System.Drawing.Size(73, 23);
            this.liveEditUIRefreshInterval.TabIndex = 3;
            this.toolTipMain.SetToolTip(this.liveEditUIRefreshInterval, "Refresh interval of UI in milliseconds");
            this.liveEditUIRefreshInterval.AcceptChanges += new TalreMex.AcceptChangesHandler(this.liveEditUIRefreshInterval_AcceptChanges);
            // 
            // liveEditStatusRefreshInterval
            // 
            this.liveEditStatusRefreshInterval.Location = new System.Drawing.Point(11, 17);
            this.liveEditStatusRefreshInterval.Name = "liveEditStatusRefreshInterval";
            this.liveEditStatusRefreshInterval.Size = new System.Drawing.Size(72, 22);
            this.liveEditStatusRefreshInterval.TabIndex = 2;
            this.toolTipMain.SetToolTip(this.liveEditStatusRefreshInterval, "Polling interval for fetching status of each device, in milliseconds");
            this.liveEditStatusRefreshInterval.AcceptChanges += new TalreMex.AcceptChangesHandler(this.liveEditStatusRefreshInterval_AcceptChanges);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.OptionBlankingEnabledcheckBox);
            this.groupBox8.Controls.Add(this.LaserIndicatorEnabledCheckBox);
            this.groupBox8.Controls.Add(this.OptionAutoStartCheckBox);
            this.groupBox8.Controls.Add(this.OptionCDRHEnabledCheckBox);
            this.groupBox8.Location = new System.Drawing.Point(401, 56);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(134, 93);
            this.groupBox8.TabIndex = 22;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Options";
            // 
            // OptionBlankingEnabledcheckBox
            // 
            this.OptionBlankingEnabledcheckBox.AutoSize = true;
            this.OptionBlankingEnabledcheckBox.Location = new System.Drawing.Point(9, 65);
            this.OptionBlankingEnabledcheckBox.Name = "OptionBlankingEnabledcheckBox";
            this.OptionBlankingEnabledcheckBox.Size = new System.Drawing.Size(109, 17);
            this.OptionBlankingEnabledcheckBox.TabIndex = 4;
            this.OptionBlankingEnabledcheckBox.Text = "Blanking Enabled";
            this.OptionBlankingEnabledcheckBox.UseVisualStyleBackColor = true;
            this.OptionBlankingEnabledcheckBox.CheckedChanged += new System.EventHandler(this.OptionBlankingEnabledcheckBox_CheckedChanged);
            // 
            // LaserIndicatorEnabledCheckBox
            // 
            this.LaserIndicatorEnabledCheckBox.AutoSize = true;
            this.LaserIndicatorEnabledCheckBox.Location = new System.Drawing.Point(9, 48);
            this.LaserIndicatorEnabledCheckBox.Name = "LaserIndicatorEnabledCheckBox";
            this.LaserIndicatorEnabledCheckBox.Size = new System.Drawing.Size(91, 17);
            this.LaserIndicatorEnabledCheckBox.TabIndex = 3;
            this.LaserIndicatorEnabledCheckBox.Text = "Indicator LED";
            this.toolTipMain.SetToolTip(this.LaserIndicatorEnabledCheckBox, "If checked, indicator LED on laser will illuminate; else it will be kept dark");
            this.LaserIndicatorEnabledCheckBox.UseVisualStyleBackColor = true;
            this.LaserIndicatorEnabledCheckBox.CheckedChanged += new System.EventHandler(this.LaserIndicatorEnabledCheckBox_CheckedChanged);
            // 
            // OptionAutoStartCheckBox
            // 
            this.OptionAutoStartCheckBox.AutoSize = true;
            this.OptionAutoStartCheckBox.Location = new System.Drawing.Point(9, 31);
            this.OptionAutoStartCheckBox.Name = "OptionAutoStartCheckBox";
            this.OptionAutoStartCheckBox.Size = new System.Drawing.Size(73, 17);
            this.OptionAutoStartCheckBox.TabIndex = 2;
            this.OptionAutoStartCheckBox.Text = "Auto Start";
            this.toolTipMain.SetToolTip(this.OptionAutoStartCheckBox, "If checked, laser will be enabled for emission soon as power is applied");
            this.OptionAutoStartCheckBox.UseVisualStyleBackColor = true;
            this.OptionAutoStartCheckBox.CheckedChanged += new System.EventHandler(this.OptionAutoStartCheckBox_CheckedChanged);
            // 
            // OptionCDRHEnabledCheckBox
            // 
            this.OptionCDRHEnabledCheckBox.AutoSize = true;
            this.OptionCDRHEnabledCheckBox.Location = new System.Drawing.Point(9, 14);
            this.OptionCDRHEnabledCheckBox.Name = "OptionCDRHEnabledCheckBox";
            this.OptionCDRHEnabledCheckBox.Size = new System.Drawing.Size(87, 17);
            this.OptionCDRHEnabledCheckBox.TabIndex = 1;
            this.OptionCDRHEnabledCheckBox.Text = "CDRH Delay";
            this.toolTipMain.SetToolTip(this.OptionCDRHEnabledCheckBox, "If checked, selected laser will delay initial emissions for 5 seconds after being" +
        " enabled");
            this.OptionCDRHEnabledCheckBox.UseVisualStyleBackColor = true;
            this.OptionCDRHEnabledCheckBox.CheckedChanged += new System.EventHandler(this.OptionCDRHEnabledCheckBox_CheckedChanged);
            // 
            // groupBoxSelectedTempScale
            // 
            this.groupBoxSelectedTempScale.Controls.Add(this.TemperatureScaleComboBox);
            this.groupBoxSelectedTempScale.Location = new System.Drawing.Point(12, 250);
            this.groupBoxSelectedTempScale.Name = "groupBoxSelectedTempScale";
            this.groupBoxSelectedTempScale.Size = new System.Drawing.Size(167, 49);
            this.groupBoxSelectedTempScale.TabIndex = 21;
            this.groupBoxSelectedTempScale.TabStop = false;
            this.groupBoxSelectedTempScale.Text = "Selected Temperature Scale";
            // 
            // TemperatureScaleComboBox
            // 
            this.TemperatureScaleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TemperatureScaleComboBox.FormattingEnabled = true;
            this.TemperatureScaleComboBox.Items.AddRange(new object[] {
            "Celsius",
            "Fahrenheit"});
            this.TemperatureScaleComboBox.Location = new System.Drawing.Point(11, 17);
            this.TemperatureScaleComboBox.Name = "TemperatureScaleComboBox";
            this.TemperatureScaleComboBox.Size = new System.Drawing.Size(146, 21);
            this.TemperatureScaleComboBox.TabIndex = 0;
            this.toolTipMain.SetToolTip(this.TemperatureScaleComboBox, "Select temperature scale for all temperature displays");
            this.TemperatureScaleComboBox.SelectedIndexChanged += new System.EventHandler(this.TemperatureScaleComboBox_SelectedIndexChanged);
        }
    }
}
