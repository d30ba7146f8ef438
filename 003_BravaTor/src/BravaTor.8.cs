/*
 * Configures the device list's context menu and owner-drawn list, the all-laser start and stop
 * buttons, and the image lists, then adds the top-level controls to the form.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

using BravaTorLibrary;
using ConnectionUtilityLibrary;
using SplashScreenLibrary;
using TalreMex;
using System.Net.NetworkInformation;

namespace BravaTor
{
    public partial class BravaTor
    {
        /// <summary>
        /// Ends the layout and initialization batches with ResumeLayout, EndInit and PerformLayout,
        /// so it belongs at the end of component setup.
        /// </summary>
        void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BravaTor));
            //
            // contextMenuStripDeviceNames
            //
            this.DeviceNames_ContextMenuStrip.Name = "contextMenuStripDeviceNames";
            this.DeviceNames_ContextMenuStrip.Size = new System.Drawing.Size(203, 170);
            this.DeviceNames_ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripDeviceNames_Opening);
            // 
            // ejectDeviceToolStripMenuItem
            // 
            this.ejectDeviceToolStripMenuItem.Name = "ejectDeviceToolStripMenuItem";
            this.ejectDeviceToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.ejectDeviceToolStripMenuItem.Text = "Safely Remove Device";
            this.ejectDeviceToolStripMenuItem.Click += new System.EventHandler(this.ejectDeviceToolStripMenuItem_Click);
            // 
            // toolStripMenuItemReset
            // 
            this.toolStripMenuItemReset.Name = "toolStripMenuItemReset";
            this.toolStripMenuItemReset.Size = new System.Drawing.Size(202, 22);
            this.toolStripMenuItemReset.Text = "Reset Selected Device";
            this.toolStripMenuItemReset.Click += new System.EventHandler(this.toolStripMenuItemReset_Click);
            // 
            // renameSelectedDeviceToolStripMenuItem
            // 
            this.renameSelectedDeviceToolStripMenuItem.Name = "renameSelectedDeviceToolStripMenuItem";
            this.renameSelectedDeviceToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.renameSelectedDeviceToolStripMenuItem.Text = "Rename Selected Device";
            this.renameSelectedDeviceToolStripMenuItem.Click += new System.EventHandler(this.renameSelectedDeviceToolStripMenuItem_Click);
            //
            //toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(199, 6);
            // 
            // expandAllEntriesToolStripMenuItem
            // 
            this.expandAllEntriesToolStripMenuItem.Name = "expandAllEntriesToolStripMenuItem";
            this.expandAllEntriesToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.expandAllEntriesToolStripMenuItem.Text = "Expand All Devices";
            this.expandAllEntriesToolStripMenuItem.Click += new System.EventHandler(this.expandAllEntriesToolStripMenuItem_Click);
            // 
            // collapseAllDevicesToolStripMenuItem
            // 
            this.collapseAllDevicesToolStripMenuItem.Name = "collapseAllDevicesToolStripMenuItem";
            this.collapseAllDevicesToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.collapseAllDevicesToolStripMenuItem.Text = "Collapse All Devices";
            this.collapseAllDevicesToolStripMenuItem.Click += new System.EventHandler(this.collapseAllDevicesToolStripMenuItem_Click);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(199, 6);
            // 
            // toolStripMenuItemShowErrorHistory
            // 
            this.toolStripMenuItemShowErrorHistory.Name = "toolStripMenuItemShowErrorHistory";
            this.toolStripMenuItemShowErrorHistory.Size = new System.Drawing.Size(202, 22);
            this.toolStripMenuItemShowErrorHistory.Text = "Show Error History";
            this.toolStripMenuItemShowErrorHistory.Click += new System.EventHandler(this.toolStripMenuItemShowErrorHistory_Click);
            // 
            // reScanDeviceListToolStripMenuItem
            // 
            this.reScanDeviceListToolStripMenuItem.Name = "reScanDeviceListToolStripMenuItem";
            this.reScanDeviceListToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.reScanDeviceListToolStripMenuItem.Text = "Re-Scan Device List";
            this.reScanDeviceListToolStripMenuItem.Click += new System.EventHandler(this.reScanDeviceListToolStripMenuItem_Click);
            //
            // DeviceNames
            //
            this.DeviceNames.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.DeviceNames.ContextMenuStrip = this.DeviceNames_ContextMenuStrip;
            this.DeviceNames.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.DeviceNames.FormattingEnabled = true;
            this.DeviceNames.HorizontalScrollbar = true;
            this.DeviceNames.IntegralHeight = false;
            this.DeviceNames.Location = new System.Drawing.Point(6, 19);
            this.DeviceNames.Name = "DeviceNames";
            this.DeviceNames.Size = new System.Drawing.Size(165, 204);
            this.DeviceNames.TabIndex = 25;
            this.DeviceNames.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DeviceNames_MouseClick);
            this.DeviceNames.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DeviceNames_DrawItem);
            this.DeviceNames.SelectedIndexChanged += new System.EventHandler(this.DeviceNames_SelectedIndexChanged);
            this.DeviceNames.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.DeviceNames_MouseDoubleClick);
            this.DeviceNames.MouseEnter += new System.EventHandler(this.DeviceNames_MouseEnter);
            this.DeviceNames.MouseLeave += new System.EventHandler(this.DeviceNames_MouseLeave);
            this.DeviceNames.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DeviceNames_MouseMove);
            //
            //All Laser Start and Stop Group Box
            //
            this.groupBox9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox9.Controls.Add(this.buttonAllStop);
            this.groupBox9.Controls.Add(this.buttonAllStart);
            this.groupBox9.Location = new System.Drawing.Point(8, 353);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(173, 81);
            this.groupBox9.TabIndex = 35;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "All Lasers";
            //
            // buttonAllStop
            //
            this.buttonAllStop.BackColor = System.Drawing.Color.Transparent;
            this.buttonAllStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAllStop.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonAllStop.Location = new System.Drawing.Point(7, 46);
            this.buttonAllStop.Name = "buttonAllStop";
            this.buttonAllStop.Size = new System.Drawing.Size(156, 28);
            this.buttonAllStop.TabIndex = 1;
            this.buttonAllStop.Text = "All Stop";
            this.toolTipMain.SetToolTip(this.buttonAllStop, "Stop emissions for all lasers that are emitting");
            this.buttonAllStop.UseVisualStyleBackColor = false;
            this.buttonAllStop.Click += new System.EventHandler(this.buttonAllStop_Click);
            // 
            // buttonAllStart
            // 
            this.buttonAllStart.BackColor = System.Drawing.Color.Transparent;
            this.buttonAllStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAllStart.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonAllStart.Location = new System.Drawing.Point(7, 15);
            this.buttonAllStart.Name = "buttonAllStart";
            this.buttonAllStart.Size = new System.Drawing.Size(156, 27);
            this.buttonAllStart.TabIndex = 0;
            this.buttonAllStart.Text = "All Start";
            this.toolTipMain.SetToolTip(this.buttonAllStart, "Start emission sequence for all lasers that are enabled for emissions");
            this.buttonAllStart.UseVisualStyleBackColor = false;
            this.buttonAllStart.Click += new System.EventHandler(this.buttonAllStart_Click);
            //
            // imageListStartStop
            //
            this.imageListStartStop.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStartStop.ImageStream")));
            this.imageListStartStop.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListStartStop.Images.SetKeyName(0, "play_button.png");
            this.imageListStartStop.Images.SetKeyName(1, "stop_button.png");
            //
            // TinyImageList
            //
            this.TinyImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TinyImageList.ImageStream")));
            this.TinyImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.TinyImageList.Images.SetKeyName(0, "TinyUp.bmp");
            this.TinyImageList.Images.SetKeyName(1, "TinyDown.bmp");
            this.TinyImageList.Images.SetKeyName(2, "TinyLeft.bmp");
            this.TinyImageList.Images.SetKeyName(3, "TinyRight.bmp");
            this.TinyImageList.Images.SetKeyName(4, "TinyPlus.bmp");
            this.TinyImageList.Images.SetKeyName(5, "TinyMinus.bmp");
            //
            // DeviceStatusImageList
            //
            this.DeviceStatusImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DeviceStatusImageList.ImageStream")));
            this.DeviceStatusImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.DeviceStatusImageList.Images.SetKeyName(0, "LightWhteOff.bmp");
            this.DeviceStatusImageList.Images.SetKeyName(1, "LightWhiteOn.bmp");
            this.DeviceStatusImageList.Images.SetKeyName(2, "LightGreenOn.bmp");
            this.DeviceStatusImageList.Images.SetKeyName(3, "LightGreenOff.bmp");
            this.DeviceStatusImageList.Images.SetKeyName(4, "LightBlueOn.bmp");
            this.DeviceStatusImageList.Images.SetKeyName(5, "LightRedOn.bmp");
            this.DeviceStatusImageList.Images.SetKeyName(6, "LightYellowOn.bmp");
            //
            // RunningStateImageList
            //
            this.RunningStateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("RunningStateImageList.ImageStream")));
            this.RunningStateImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.RunningStateImageList.Images.SetKeyName(0, "TinyStart.bmp");
            this.RunningStateImageList.Images.SetKeyName(1, "TinyStop.bmp");
            this.RunningStateImageList.Images.SetKeyName(2, "TinyStartDisabled.bmp");
            //
            // label1
            //
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Maroon;
            this.label1.Location = new System.Drawing.Point(443, 375);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(253, 13);
            this.label1.TabIndex = 36;
            this.label1.Text = "Check all grid placement if you change window size!";
            this.label1.Visible = false;
            //
            // BravaTor
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(758, 467);
            this.Controls.Add(this.Main_StatusStrip);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.groupBoxControllerStatus);
            this.Controls.Add(this.groupBoxLaserStatus);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.pictureBoxLogo);
            this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
            this.MinimumSize = new System.Drawing.Size(627, 475);
            this.Name = "BravaTor";
            this.Text = "Title/Version is set in BravaTor.Form_Load";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BravaTor_FormClosing);
            this.Load += new System.EventHandler(this.BravaTor_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BravaTor_HelpRequested);
            this.tabStatus.ResumeLayout(false);
            this.groupBoxSystemFaults.ResumeLayout(false);
            this.groupBoxSystemFaults.PerformLayout();
            this.groupBoxSystemStatus.ResumeLayout(false);
            this.groupBoxSystemStatus.PerformLayout();
            this.Main_StatusStrip.ResumeLayout(false);
            this.Main_StatusStrip.PerformLayout();
            this.HelpAbout_ContextMenuStrip.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabPageOperations.ResumeLayout(false);
            this.groupBoxOpsTemps.ResumeLayout(false);
            this.groupBoxOpsOutLevels.ResumeLayout(false);
            this.groupBoxOpsOutLevels.PerformLayout();
            this.OperatingModegroupBox.ResumeLayout(false);
            this.tabPageUtility.ResumeLayout(false);
            this.Prefs_InvertModInputs.ResumeLayout(false);
            this.Prefs_InvertModInputs.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBoxPreferencesSelectedDevice.ResumeLayout(false);
            this.groupBoxPreferencesSelectedDevice.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBoxSelectedTempScale.ResumeLayout(false);
            this.groupBoxDeviceHistory.ResumeLayout(false);
            this.groupBoxDeviceHistory.PerformLayout();
            this.ClearHistory_ContextMenuStrip.ResumeLayout(false);
            this.AnalogModGroupBox.ResumeLayout(false);
            this.groupBoxUserSettings.ResumeLayout(false);
            this.groupBoxUserSettings.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.tabPageControllerInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceInfo)).EndInit();
            this.PropertiesGrid_contextMenuStrip.ResumeLayout(false);
            this.tabPagePersistentSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CalDataGridView)).EndInit();
            this.CalPropGrid_ContextMenuStrip.ResumeLayout(false);
            this.groupBoxCopySettingsToFromFile.ResumeLayout(false);
            this.groupBoxPermanantSettings.ResumeLayout(false);
            this.tabPageCalVoltageAndPower.ResumeLayout(false);
            this.PhotoDacGroupBox.ResumeLayout(false);
            this.PhotoDacGroupBox.PerformLayout();
            this.groupBoxDiodeMeasurements.ResumeLayout(false);
            this.groupBoxAutomaticPowerCalibration.ResumeLayout(false);
            this.groupBoxAutomaticPowerCalibration.PerformLayout();
            this.groupBoxPowerDAC.ResumeLayout(false);
            this.groupBoxVoltageDAC.ResumeLayout(false);
            this.tabPagePowerCalTable.ResumeLayout(false);
            this.tabPagePowerCalTable.PerformLayout();
            this.CalAmodIndiciesGroupBox.ResumeLayout(false);
            this.CalAmodIndiciesGroupBox.PerformLayout();
            this.groupBoxManCalPower.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLaserPowerCalTable)).EndInit();
            this.tabPageModCalPdTable.ResumeLayout(false);
            this.tabPageModCalPdTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CalPdPage_Grid)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.tabPageModulationCal.ResumeLayout(false);
            this.PrevFieldCalResultsGroupBox.ResumeLayout(false);
            this.PrevFieldCalResultsGroupBox.PerformLayout();
            this.ModCalPowerLevelGroupBox.ResumeLayout(false);
            this.ModCalOpticalFeedbackGroupBox.ResumeLayout(false);
            this.ModCalCurrentFeedbackGroupBox.ResumeLayout(false);
            this.tabPageModInputCal.ResumeLayout(false);
            this.tabGPIO_Test.ResumeLayout(false);
            this.tabGPIO_Test.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tabTerminal.ResumeLayout(false);
            this.tabTerminal.PerformLayout();
            this.TerminalPage_ContextMenu.ResumeLayout(false);
            this.groupBoxControllerStatus.ResumeLayout(false);
            this.Status_ContextMenuStrip.ResumeLayout(false);
            this.groupBoxLaserStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.DeviceNames_ContextMenuStrip.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
