using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using TalreMex;

namespace BravaTor
{
    public partial class BravaTor
    {
        /// <summary>
        /// Continues from the Auto Power Cal page's voltage DAC slider: the Manual Power Cal, Cal PD
        /// Table and Mod Cal pages.
        /// </summary>
        private void InitializeComponentPart4()
        {
            this.CalVoltageDacNumericSlider.Location = new System.Drawing.Point(3, 16);
            this.CalVoltageDacNumericSlider.MaxValue = 4095F;
            this.CalVoltageDacNumericSlider.MinValue = 0F;
            this.CalVoltageDacNumericSlider.Name = "CalVoltageDacNumericSlider";
            this.CalVoltageDacNumericSlider.Size = new System.Drawing.Size(64, 269);
            this.CalVoltageDacNumericSlider.SliderArrowHeight = 15;
            this.CalVoltageDacNumericSlider.SliderArrowOffset = -5;
            this.CalVoltageDacNumericSlider.SliderArrowWidth = 20;
            this.CalVoltageDacNumericSlider.SliderColor = System.Drawing.Color.Gold;
            this.CalVoltageDacNumericSlider.SliderFillBarColor = System.Drawing.Color.Gold;
            this.CalVoltageDacNumericSlider.SliderFillBarOffset = -2;
            this.CalVoltageDacNumericSlider.SliderFillBarWidth = 4;
            this.CalVoltageDacNumericSlider.SliderFormat = "{0:F0}";
            this.CalVoltageDacNumericSlider.SliderValue = 0F;
            this.CalVoltageDacNumericSlider.TabIndex = 0;
            this.CalVoltageDacNumericSlider.ThresholdCold = 0F;
            this.CalVoltageDacNumericSlider.ThresholdHot = 0F;
            this.CalVoltageDacNumericSlider.ThresholdWarm = 0F;
            this.CalVoltageDacNumericSlider.TickLargeFrequency = 1000F;
            this.CalVoltageDacNumericSlider.TickSmallFrequency = 0F;
            this.CalVoltageDacNumericSlider.Value = 0F;
            this.CalVoltageDacNumericSlider.ValueChanged += new TalreMex.ValueChangedHandler(this.VoltageDACnumericSlider_ValueChanged);
            // 
            // tabPagePowerCalTable
            // 
            this.tabPagePowerCalTable.Controls.Add(this.CalAmodIndiciesGroupBox);
            this.tabPagePowerCalTable.Controls.Add(this.buttonManCalSaveFile);
            this.tabPagePowerCalTable.Controls.Add(this.buttonManCalLoadFile);
            this.tabPagePowerCalTable.Controls.Add(this.buttonManCalClearNewSetting);
            this.tabPagePowerCalTable.Controls.Add(this.textBoxManCalPrompt);
            this.tabPagePowerCalTable.Controls.Add(this.buttonManCalAddNewSettings);
            this.tabPagePowerCalTable.Controls.Add(this.buttonManCalStartNewTable);
            this.tabPagePowerCalTable.Controls.Add(this.groupBoxManCalPower);
            this.tabPagePowerCalTable.Controls.Add(this.buttonManCalOnOff);
            this.tabPagePowerCalTable.Controls.Add(this.buttonManCalResetDevice);
            this.tabPagePowerCalTable.Controls.Add(this.buttonManCalAbandonChanges);
            this.tabPagePowerCalTable.Controls.Add(this.buttonManCalSaveChanges);
            this.tabPagePowerCalTable.Controls.Add(this.dataGridViewLaserPowerCalTable);
            this.tabPagePowerCalTable.Location = new System.Drawing.Point(4, 40);
            this.tabPagePowerCalTable.Name = "tabPagePowerCalTable";
            this.tabPagePowerCalTable.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePowerCalTable.Size = new System.Drawing.Size(553, 331);
            this.tabPagePowerCalTable.TabIndex = 11;
            this.tabPagePowerCalTable.Text = "Manual Power Cal";
            this.tabPagePowerCalTable.UseVisualStyleBackColor = true;
            // 
            // CalAmodIndiciesGroupBox
            // 
            this.CalAmodIndiciesGroupBox.Controls.Add(this.CalAmodIndexHighTextBox);
            this.CalAmodIndiciesGroupBox.Controls.Add(this.CalAmodIndexLowTextBox);
            this.CalAmodIndiciesGroupBox.Controls.Add(this.label18);
            this.CalAmodIndiciesGroupBox.Controls.Add(this.label12);
            this.CalAmodIndiciesGroupBox.Location = new System.Drawing.Point(395, 226);
            this.CalAmodIndiciesGroupBox.Name = "CalAmodIndiciesGroupBox";
            this.CalAmodIndiciesGroupBox.Size = new System.Drawing.Size(150, 70);
            this.CalAmodIndiciesGroupBox.TabIndex = 12;
            this.CalAmodIndiciesGroupBox.TabStop = false;
            this.CalAmodIndiciesGroupBox.Text = "Analog Modulation Indices";
            // 
            // CalAmodIndexHighTextBox
            // 
            this.CalAmodIndexHighTextBox.Location = new System.Drawing.Point(64, 43);
            this.CalAmodIndexHighTextBox.Name = "CalAmodIndexHighTextBox";
            this.CalAmodIndexHighTextBox.Size = new System.Drawing.Size(78, 20);
            this.CalAmodIndexHighTextBox.TabIndex = 3;
            this.CalAmodIndexHighTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTipMain.SetToolTip(this.CalAmodIndexHighTextBox, "Analog modulation index, high");
            this.CalAmodIndexHighTextBox.TextChanged += new System.EventHandler(this.CalAmodIndexHighLowTextBox_TextChanged);
            // 
            // CalAmodIndexLowTextBox
            // 
            this.CalAmodIndexLowTextBox.Location = new System.Drawing.Point(64, 17);
            this.CalAmodIndexLowTextBox.Name = "CalAmodIndexLowTextBox";
            this.CalAmodIndexLowTextBox.Size = new System.Drawing.Size(78, 20);
            this.CalAmodIndexLowTextBox.TabIndex = 1;
            this.CalAmodIndexLowTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTipMain.SetToolTip(this.CalAmodIndexLowTextBox, "Analog modulation index, low");
            this.CalAmodIndexLowTextBox.TextChanged += new System.EventHandler(this.CalAmodIndexHighLowTextBox_TextChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 46);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(29, 13);
            this.label18.TabIndex = 2;
            this.label18.Text = "High";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 20);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(27, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Low";
            // 
            // buttonManCalSaveFile
            // 
            this.buttonManCalSaveFile.Location = new System.Drawing.Point(395, 168);
            this.buttonManCalSaveFile.Name = "buttonManCalSaveFile";
            this.buttonManCalSaveFile.Size = new System.Drawing.Size(150, 23);
            this.buttonManCalSaveFile.TabIndex = 8;
            this.buttonManCalSaveFile.Text = "Save Table to File...";
            this.toolTipMain.SetToolTip(this.buttonManCalSaveFile, "Save the power calibration table shown to a file");
            this.buttonManCalSaveFile.UseVisualStyleBackColor = true;
            this.buttonManCalSaveFile.Click += new System.EventHandler(this.buttonManCalSaveFile_Click);
            // 
            // buttonManCalLoadFile
            // 
            this.buttonManCalLoadFile.Location = new System.Drawing.Point(395, 195);
            this.buttonManCalLoadFile.Name = "buttonManCalLoadFile";
            this.buttonManCalLoadFile.Size = new System.Drawing.Size(150, 23);
            this.buttonManCalLoadFile.TabIndex = 9;
            this.buttonManCalLoadFile.Text = "Load Table from File...";
            this.toolTipMain.SetToolTip(this.buttonManCalLoadFile, "Load a power calibration table from a file into the grid");
            this.buttonManCalLoadFile.UseVisualStyleBackColor = true;
            this.buttonManCalLoadFile.Click += new System.EventHandler(this.buttonManCalLoadFile_Click);
            // 
            // buttonManCalClearNewSetting
            // 
            this.buttonManCalClearNewSetting.Location = new System.Drawing.Point(395, 60);
            this.buttonManCalClearNewSetting.Name = "buttonManCalClearNewSetting";
            this.buttonManCalClearNewSetting.Size = new System.Drawing.Size(150, 23);
            this.buttonManCalClearNewSetting.TabIndex = 4;
            this.buttonManCalClearNewSetting.Text = "Clear New Setting";
            this.toolTipMain.SetToolTip(this.buttonManCalClearNewSetting, "Clear the last row of the new table");
            this.buttonManCalClearNewSetting.UseVisualStyleBackColor = true;
            this.buttonManCalClearNewSetting.Click += new System.EventHandler(this.buttonClearNewSetting_Click);
            // 
            // textBoxManCalPrompt
            // 
            this.textBoxManCalPrompt.Location = new System.Drawing.Point(6, 305);
            this.textBoxManCalPrompt.Name = "textBoxManCalPrompt";
            this.textBoxManCalPrompt.ReadOnly = true;
            this.textBoxManCalPrompt.Size = new System.Drawing.Size(539, 20);
            this.textBoxManCalPrompt.TabIndex = 13;
            // 
            // buttonManCalAddNewSettings
            // 
            this.buttonManCalAddNewSettings.Location = new System.Drawing.Point(395, 33);
            this.buttonManCalAddNewSettings.Name = "buttonManCalAddNewSettings";
            this.buttonManCalAddNewSettings.Size = new System.Drawing.Size(150, 23);
            this.buttonManCalAddNewSettings.TabIndex = 3;
            this.buttonManCalAddNewSettings.Text = "Add New Setting";
            this.toolTipMain.SetToolTip(this.buttonManCalAddNewSettings, "Add the next row to the new table");
            this.buttonManCalAddNewSettings.UseVisualStyleBackColor = true;
            this.buttonManCalAddNewSettings.Click += new System.EventHandler(this.buttonManCalAddNewSetting_Click);
            // 
            // buttonManCalStartNewTable
            // 
            this.buttonManCalStartNewTable.Location = new System.Drawing.Point(395, 6);
            this.buttonManCalStartNewTable.Name = "buttonManCalStartNewTable";
            this.buttonManCalStartNewTable.Size = new System.Drawing.Size(150, 23);
            this.buttonManCalStartNewTable.TabIndex = 2;
            this.buttonManCalStartNewTable.Text = "Start New Table";
            this.toolTipMain.SetToolTip(this.buttonManCalStartNewTable, "Clear the table and enter the calibration values anew");
            this.buttonManCalStartNewTable.UseVisualStyleBackColor = true;
            this.buttonManCalStartNewTable.Click += new System.EventHandler(this.buttonManStartNewTable_Click);
            // 
            // groupBoxManCalPower
            // 
            this.groupBoxManCalPower.Controls.Add(this.ManCalPowerDACsliderNumeric);
            this.groupBoxManCalPower.Location = new System.Drawing.Point(312, 44);
            this.groupBoxManCalPower.Name = "groupBoxManCalPower";
            this.groupBoxManCalPower.Size = new System.Drawing.Size(77, 255);
            this.groupBoxManCalPower.TabIndex = 1;
            this.groupBoxManCalPower.TabStop = false;
            this.groupBoxManCalPower.Text = "Power DAC";
            // 
            // ManCalPowerDACsliderNumeric
            // 
            this.ManCalPowerDACsliderNumeric.ArrowFormat = "{0:F0}";
            this.ManCalPowerDACsliderNumeric.ArrowHeight = 15;
            this.ManCalPowerDACsliderNumeric.ArrowOffset = 5;
            this.ManCalPowerDACsliderNumeric.ArrowWidth = 20;
            this.ManCalPowerDACsliderNumeric.BarWidth = 8;
            this.ManCalPowerDACsliderNumeric.Caption = "Power DAC";
            this.ManCalPowerDACsliderNumeric.CenterOffset = 10;
            this.ManCalPowerDACsliderNumeric.FillBarOffset = 2;
            this.ManCalPowerDACsliderNumeric.FillBarWidth = 4;
            this.ManCalPowerDACsliderNumeric.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ManCalPowerDACsliderNumeric.Location = new System.Drawing.Point(3, 16);
            this.ManCalPowerDACsliderNumeric.MaxValue = 65535F;
            this.ManCalPowerDACsliderNumeric.MinValue = 0F;
            this.ManCalPowerDACsliderNumeric.Name = "ManCalPowerDACsliderNumeric";
            this.ManCalPowerDACsliderNumeric.Size = new System.Drawing.Size(66, 233);
            this.ManCalPowerDACsliderNumeric.SliderArrowHeight = 15;
            this.ManCalPowerDACsliderNumeric.SliderArrowOffset = -5;
            this.ManCalPowerDACsliderNumeric.SliderArrowWidth = 20;
            this.ManCalPowerDACsliderNumeric.SliderColor = System.Drawing.Color.Gold;
            this.ManCalPowerDACsliderNumeric.SliderFillBarColor = System.Drawing.Color.Gold;
            this.ManCalPowerDACsliderNumeric.SliderFillBarOffset = -2;
            this.ManCalPowerDACsliderNumeric.SliderFillBarWidth = 4;
            this.ManCalPowerDACsliderNumeric.SliderFormat = "{0:F0}";
            this.ManCalPowerDACsliderNumeric.SliderValue = 0F;
            this.ManCalPowerDACsliderNumeric.TabIndex = 0;
            this.ManCalPowerDACsliderNumeric.ThresholdCold = 0F;
            this.ManCalPowerDACsliderNumeric.ThresholdHot = 0F;
            this.ManCalPowerDACsliderNumeric.ThresholdWarm = 0F;
            this.ManCalPowerDACsliderNumeric.TickLargeFrequency = 10000F;
            this.ManCalPowerDACsliderNumeric.TickSmallFrequency = 0F;
            this.ManCalPowerDACsliderNumeric.Value = 0F;
            this.ManCalPowerDACsliderNumeric.ValueChanged += new TalreMex.ValueChangedHandler(this.ManCalPowerDACsliderNumeric_ValueChanged);
            // 
            // buttonManCalOnOff
            // 
            this.buttonManCalOnOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonManCalOnOff.Location = new System.Drawing.Point(312, 6);
            this.buttonManCalOnOff.Name = "buttonManCalOnOff";
            this.buttonManCalOnOff.Size = new System.Drawing.Size(77, 32);
            this.buttonManCalOnOff.TabIndex = 0;
            this.buttonManCalOnOff.Text = "Start";
            this.buttonManCalOnOff.UseVisualStyleBackColor = true;
            this.buttonManCalOnOff.Click += new System.EventHandler(this.buttonManCalOnOff_Click);
            // 
            // buttonManCalResetDevice
            // 
            this.buttonManCalResetDevice.Location = new System.Drawing.Point(395, 141);
            this.buttonManCalResetDevice.Name = "buttonManCalResetDevice";
            this.buttonManCalResetDevice.Size = new System.Drawing.Size(150, 23);
            this.buttonManCalResetDevice.TabIndex = 7;
            this.buttonManCalResetDevice.Text = "Reset Device...";
            this.toolTipMain.SetToolTip(this.buttonManCalResetDevice, "Reset the selected laser");
            this.buttonManCalResetDevice.UseVisualStyleBackColor = true;
            this.buttonManCalResetDevice.Click += new System.EventHandler(this.buttonManCalResetDevice_Click);
            // 
            // buttonManCalAbandonChanges
            // 
            this.buttonManCalAbandonChanges.Location = new System.Drawing.Point(395, 114);
            this.buttonManCalAbandonChanges.Name = "buttonManCalAbandonChanges";
            this.buttonManCalAbandonChanges.Size = new System.Drawing.Size(150, 23);
            this.buttonManCalAbandonChanges.TabIndex = 6;
            this.buttonManCalAbandonChanges.Text = "Abandon Changes";
            this.toolTipMain.SetToolTip(this.buttonManCalAbandonChanges, "Reload the table from the laser");
            this.buttonManCalAbandonChanges.UseVisualStyleBackColor = true;
            this.buttonManCalAbandonChanges.Click += new System.EventHandler(this.buttonAbandonManualCalChanges_Click);
            // 
            // buttonManCalSaveChanges
            // 
            this.buttonManCalSaveChanges.Location = new System.Drawing.Point(395, 87);
            this.buttonManCalSaveChanges.Name = "buttonManCalSaveChanges";
            this.buttonManCalSaveChanges.Size = new System.Drawing.Size(150, 23);
            this.buttonManCalSaveChanges.TabIndex = 5;
            this.buttonManCalSaveChanges.Text = "Save Changes";
            this.toolTipMain.SetToolTip(this.buttonManCalSaveChanges, "Write the table to the laser");
            this.buttonManCalSaveChanges.UseVisualStyleBackColor = true;
            this.buttonManCalSaveChanges.Click += new System.EventHandler(this.buttonSaveManualCalChanges_Click);
            // 
            // dataGridViewLaserPowerCalTable
            // 
            this.dataGridViewLaserPowerCalTable.AllowUserToAddRows = false;
            this.dataGridViewLaserPowerCalTable.AllowUserToDeleteRows = false;
            this.dataGridViewLaserPowerCalTable.AllowUserToResizeRows = false;
            this.dataGridViewLaserPowerCalTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewLaserPowerCalTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TableIndex,
            this.TablePowerLevel,
            this.DAC_Count,
            this.PdCount});
            this.dataGridViewLaserPowerCalTable.Location = new System.Drawing.Point(6, 6);
            this.dataGridViewLaserPowerCalTable.Name = "dataGridViewLaserPowerCalTable";
            this.dataGridViewLaserPowerCalTable.RowHeadersVisible = false;
            this.dataGridViewLaserPowerCalTable.Size = new System.Drawing.Size(300, 293);
            this.dataGridViewLaserPowerCalTable.TabIndex = 10;
            this.dataGridViewLaserPowerCalTable.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewLaserPowerCalTable_CellValidating);
            // 
            // TableIndex
            // 
            this.TableIndex.HeaderText = "Index";
            this.TableIndex.Name = "TableIndex";
            this.TableIndex.ReadOnly = true;
            this.TableIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TableIndex.Width = 45;
            // 
            // TablePowerLevel
            // 
            this.TablePowerLevel.HeaderText = "Power (mW)";
            this.TablePowerLevel.Name = "TablePowerLevel";
            this.TablePowerLevel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TablePowerLevel.Width = 85;
            // 
            // DAC_Count
            // 
            this.DAC_Count.HeaderText = "Power DAC";
            this.DAC_Count.Name = "DAC_Count";
            this.DAC_Count.ReadOnly = true;
            this.DAC_Count.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DAC_Count.Width = 80;
            // 
            // PdCount
            // 
            this.PdCount.HeaderText = "PD Count";
            this.PdCount.Name = "PdCount";
            this.PdCount.ReadOnly = true;
            this.PdCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PdCount.Width = 80;
            // 
            // tabPageModCalPdTable
            // 
            this.tabPageModCalPdTable.Controls.Add(this.label20);
            this.tabPageModCalPdTable.Controls.Add(this.label19);
            this.tabPageModCalPdTable.Controls.Add(this.CalPdPage_MaxSigmaTextBox);
            this.tabPageModCalPdTable.Controls.Add(this.CalPdPage_AutoFillTableButton);
            this.tabPageModCalPdTable.Controls.Add(this.CalPdPage_AutoFillSettingButton);
            this.tabPageModCalPdTable.Controls.Add(this.CalPdPage_Grid);
            this.tabPageModCalPdTable.Controls.Add(this.CalPdPage_StatusTextbox);
            this.tabPageModCalPdTable.Controls.Add(this.groupBox4);
            this.tabPageModCalPdTable.Controls.Add(this.CalPdPage_OnOffButton);
            this.tabPageModCalPdTable.Controls.Add(this.CalPdPage_SaveFileButton);
            this.tabPageModCalPdTable.Controls.Add(this.CalPdPage_LoadFileButton);
            this.tabPageModCalPdTable.Controls.Add(this.CalPdPage_ClearNewButton);
            this.tabPageModCalPdTable.Controls.Add(this.CalPdPage_StartNewButton);
            this.tabPageModCalPdTable.Controls.Add(this.CalPdPage_AbandonChangesButton);
            this.tabPageModCalPdTable.Controls.Add(this.CalPdPage_CommitChangesButton);
            this.tabPageModCalPdTable.Controls.Add(this.CalPdPage_AddNewButton);
            this.tabPageModCalPdTable.Location = new System.Drawing.Point(4, 40);
            this.tabPageModCalPdTable.Name = "tabPageModCalPdTable";
            this.tabPageModCalPdTable.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageModCalPdTable.Size = new System.Drawing.Size(553, 331);
            this.tabPageModCalPdTable.TabIndex = 12;
            this.tabPageModCalPdTable.Text = "Cal PD Table";
            this.tabPageModCalPdTable.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(395, 276);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(150, 40);
            this.label20.TabIndex = 15;
            this.label20.Text = "A reading is stable once its standard deviation is below Max Sigma.";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(395, 253);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(56, 13);
            this.label19.TabIndex = 13;
            this.label19.Text = "Max Sigma";
            // 
            // CalPdPage_MaxSigmaTextBox
            // 
            this.CalPdPage_MaxSigmaTextBox.Location = new System.Drawing.Point(470, 250);
            this.CalPdPage_MaxSigmaTextBox.Name = "CalPdPage_MaxSigmaTextBox";
            this.CalPdPage_MaxSigmaTextBox.Size = new System.Drawing.Size(75, 20);
            this.CalPdPage_MaxSigmaTextBox.TabIndex = 14;
            this.CalPdPage_MaxSigmaTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTipMain.SetToolTip(this.CalPdPage_MaxSigmaTextBox, "Largest standard deviation of a stable photodiode reading");
            this.CalPdPage_MaxSigmaTextBox.TextChanged += new System.EventHandler(this.CalPdPage_MaxSigmaTextBox_TextChanged);
            // 
            // CalPdPage_AutoFillTableButton
            // 
            this.CalPdPage_AutoFillTableButton.Location = new System.Drawing.Point(395, 114);
            this.CalPdPage_AutoFillTableButton.Name = "CalPdPage_AutoFillTableButton";
            this.CalPdPage_AutoFillTableButton.Size = new System.Drawing.Size(150, 23);
            this.CalPdPage_AutoFillTableButton.TabIndex = 6;
            this.CalPdPage_AutoFillTableButton.Text = "Auto Fill Table";
            this.toolTipMain.SetToolTip(this.CalPdPage_AutoFillTableButton, "Find the Pfo DAC of every remaining row");
            this.CalPdPage_AutoFillTableButton.UseVisualStyleBackColor = true;
            this.CalPdPage_AutoFillTableButton.Click += new System.EventHandler(this.CalPdPage_AutoFillTableButton_Click);
            // 
            // CalPdPage_AutoFillSettingButton
            // 
            this.CalPdPage_AutoFillSettingButton.Location = new System.Drawing.Point(395, 87);
            this.CalPdPage_AutoFillSettingButton.Name = "CalPdPage_AutoFillSettingButton";
            this.CalPdPage_AutoFillSettingButton.Size = new System.Drawing.Size(150, 23);
            this.CalPdPage_AutoFillSettingButton.TabIndex = 5;
            this.CalPdPage_AutoFillSettingButton.Text = "Auto Fill Setting";
            this.toolTipMain.SetToolTip(this.CalPdPage_AutoFillSettingButton, "Find the Pfo DAC of the current row");
            this.CalPdPage_AutoFillSettingButton.UseVisualStyleBackColor = true;
            this.CalPdPage_AutoFillSettingButton.Click += new System.EventHandler(this.CalPdPage_AutoFillSettingButton_Click);
            // 
            // CalPdPage_Grid
            // 
            this.CalPdPage_Grid.AllowUserToAddRows = false;
            this.CalPdPage_Grid.AllowUserToDeleteRows = false;
            this.CalPdPage_Grid.AllowUserToResizeRows = false;
            this.CalPdPage_Grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CalPdPage_Grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7});
            this.CalPdPage_Grid.Location = new System.Drawing.Point(6, 6);
            this.CalPdPage_Grid.Name = "CalPdPage_Grid";
            this.CalPdPage_Grid.RowHeadersVisible = false;
            this.CalPdPage_Grid.Size = new System.Drawing.Size(300, 263);
            this.CalPdPage_Grid.TabIndex = 10;
            this.CalPdPage_Grid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.CalPdPage_Grid_CellValidating);
            this.CalPdPage_Grid.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.CalPdPage_Grid_CellValidated);
            this.CalPdPage_Grid.CurrentCellChanged += new System.EventHandler(this.CalPdPage_Grid_CurrentCellChanged);
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Index";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn4.Width = 45;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "Target PD Count";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn5.Width = 85;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "PD Count";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn6.Width = 80;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.HeaderText = "Pfo DAC";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn7.Width = 80;
            // 
            // CalPdPage_StatusTextbox
            // 
            this.CalPdPage_StatusTextbox.Location = new System.Drawing.Point(6, 275);
            this.CalPdPage_StatusTextbox.Multiline = true;
            this.CalPdPage_StatusTextbox.Name = "CalPdPage_StatusTextbox";
            this.CalPdPage_StatusTextbox.ReadOnly = true;
            this.CalPdPage_StatusTextbox.Size = new System.Drawing.Size(300, 50);
            this.CalPdPage_StatusTextbox.TabIndex = 11;
            this.CalPdPage_StatusTextbox.DoubleClick += new System.EventHandler(this.CalPdPage_StatusTextbox_DoubleClick);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.CalPdTab_PfoSlider);
            this.groupBox4.Location = new System.Drawing.Point(312, 44);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(77, 281);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Pfo DAC";
            // 
            // CalPdTab_PfoSlider
            // 
            this.CalPdTab_PfoSlider.ArrowFormat = "{0:F0}";
            this.CalPdTab_PfoSlider.ArrowHeight = 15;
            this.CalPdTab_PfoSlider.ArrowOffset = 5;
            this.CalPdTab_PfoSlider.ArrowWidth = 20;
            this.CalPdTab_PfoSlider.BarWidth = 8;
            this.CalPdTab_PfoSlider.Caption = "Pfo DAC";
            this.CalPdTab_PfoSlider.CenterOffset = 10;
            this.CalPdTab_PfoSlider.FillBarOffset = 2;
            this.CalPdTab_PfoSlider.FillBarWidth = 4;
            this.CalPdTab_PfoSlider.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CalPdTab_PfoSlider.Location = new System.Drawing.Point(3, 16);
            this.CalPdTab_PfoSlider.MaxValue = 65535F;
            this.CalPdTab_PfoSlider.MinValue = 0F;
            this.CalPdTab_PfoSlider.Name = "CalPdTab_PfoSlider";
            this.CalPdTab_PfoSlider.Size = new System.Drawing.Size(66, 259);
            this.CalPdTab_PfoSlider.SliderArrowHeight = 15;
            this.CalPdTab_PfoSlider.SliderArrowOffset = -5;
            this.CalPdTab_PfoSlider.SliderArrowWidth = 20;
            this.CalPdTab_PfoSlider.SliderColor = System.Drawing.Color.Gold;
            this.CalPdTab_PfoSlider.SliderFillBarColor = System.Drawing.Color.Gold;
            this.CalPdTab_PfoSlider.SliderFillBarOffset = -2;
            this.CalPdTab_PfoSlider.SliderFillBarWidth = 4;
            this.CalPdTab_PfoSlider.SliderFormat = "{0:F0}";
            this.CalPdTab_PfoSlider.SliderValue = 0F;
            this.CalPdTab_PfoSlider.TabIndex = 0;
            this.CalPdTab_PfoSlider.ThresholdCold = 0F;
            this.CalPdTab_PfoSlider.ThresholdHot = 0F;
            this.CalPdTab_PfoSlider.ThresholdWarm = 0F;
            this.CalPdTab_PfoSlider.TickLargeFrequency = 10000F;
            this.CalPdTab_PfoSlider.TickSmallFrequency = 0F;
            this.CalPdTab_PfoSlider.Value = 0F;
            this.CalPdTab_PfoSlider.ValueChanged += new TalreMex.ValueChangedHandler(this.CalPdPage_PfoSlider_ValueChanged);
            // 
            // CalPdPage_OnOffButton
            // 
            this.CalPdPage_OnOffButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CalPdPage_OnOffButton.Location = new System.Drawing.Point(312, 6);
            this.CalPdPage_OnOffButton.Name = "CalPdPage_OnOffButton";
            this.CalPdPage_OnOffButton.Size = new System.Drawing.Size(77, 32);
            this.CalPdPage_OnOffButton.TabIndex = 0;
            this.CalPdPage_OnOffButton.Text = "Start";
            this.CalPdPage_OnOffButton.UseVisualStyleBackColor = true;
            this.CalPdPage_OnOffButton.Click += new System.EventHandler(this.CalPdPage_OnOffButton_Click);
            // 
            // CalPdPage_SaveFileButton
            // 
            this.CalPdPage_SaveFileButton.Location = new System.Drawing.Point(395, 195);
            this.CalPdPage_SaveFileButton.Name = "CalPdPage_SaveFileButton";
            this.CalPdPage_SaveFileButton.Size = new System.Drawing.Size(150, 23);
            this.CalPdPage_SaveFileButton.TabIndex = 9;
            this.CalPdPage_SaveFileButton.Text = "Save Table to File...";
            this.toolTipMain.SetToolTip(this.CalPdPage_SaveFileButton, "Save the Pfo DAC table to a file");
            this.CalPdPage_SaveFileButton.UseVisualStyleBackColor = true;
            this.CalPdPage_SaveFileButton.Click += new System.EventHandler(this.CalPdPage_SaveFileButton_Click);
            // 
            // CalPdPage_LoadFileButton
            // 
            this.CalPdPage_LoadFileButton.Location = new System.Drawing.Point(395, 222);
            this.CalPdPage_LoadFileButton.Name = "CalPdPage_LoadFileButton";
            this.CalPdPage_LoadFileButton.Size = new System.Drawing.Size(150, 23);
            this.CalPdPage_LoadFileButton.TabIndex = 12;
            this.CalPdPage_LoadFileButton.Text = "Load Table from File...";
            this.toolTipMain.SetToolTip(this.CalPdPage_LoadFileButton, "Load a Pfo DAC table from a file into the grid");
            this.CalPdPage_LoadFileButton.UseVisualStyleBackColor = true;
            this.CalPdPage_LoadFileButton.Click += new System.EventHandler(this.CalPdPage_LoadFileButton_Click);
            // 
            // CalPdPage_ClearNewButton
            // 
            this.CalPdPage_ClearNewButton.Location = new System.Drawing.Point(395, 60);
            this.CalPdPage_ClearNewButton.Name = "CalPdPage_ClearNewButton";
            this.CalPdPage_ClearNewButton.Size = new System.Drawing.Size(150, 23);
            this.CalPdPage_ClearNewButton.TabIndex = 4;
            this.CalPdPage_ClearNewButton.Text = "Clear New Setting";
            this.toolTipMain.SetToolTip(this.CalPdPage_ClearNewButton, "Clear the last row of the new table");
            this.CalPdPage_ClearNewButton.UseVisualStyleBackColor = true;
            this.CalPdPage_ClearNewButton.Click += new System.EventHandler(this.CalPdPage_ClearNewButton_Click);
            // 
            // CalPdPage_StartNewButton
            // 
            this.CalPdPage_StartNewButton.Location = new System.Drawing.Point(395, 6);
            this.CalPdPage_StartNewButton.Name = "CalPdPage_StartNewButton";
            this.CalPdPage_StartNewButton.Size = new System.Drawing.Size(150, 23);
            this.CalPdPage_StartNewButton.TabIndex = 2;
            this.CalPdPage_StartNewButton.Text = "Start New Table";
            this.toolTipMain.SetToolTip(this.CalPdPage_StartNewButton, "Clear the Pfo DAC column and enter it anew");
            this.CalPdPage_StartNewButton.UseVisualStyleBackColor = true;
            this.CalPdPage_StartNewButton.Click += new System.EventHandler(this.CalPdPage_StartNewButton_Click);
            // 
            // CalPdPage_AbandonChangesButton
            // 
            this.CalPdPage_AbandonChangesButton.Location = new System.Drawing.Point(395, 168);
            this.CalPdPage_AbandonChangesButton.Name = "CalPdPage_AbandonChangesButton";
            this.CalPdPage_AbandonChangesButton.Size = new System.Drawing.Size(150, 23);
            this.CalPdPage_AbandonChangesButton.TabIndex = 8;
            this.CalPdPage_AbandonChangesButton.Text = "Abandon Changes";
            this.toolTipMain.SetToolTip(this.CalPdPage_AbandonChangesButton, "Reload the table from the laser");
            this.CalPdPage_AbandonChangesButton.UseVisualStyleBackColor = true;
            this.CalPdPage_AbandonChangesButton.Click += new System.EventHandler(this.CalPdPage_AbandonChangesButton_Click);
            // 
            // CalPdPage_CommitChangesButton
            // 
            this.CalPdPage_CommitChangesButton.Location = new System.Drawing.Point(395, 141);
            this.CalPdPage_CommitChangesButton.Name = "CalPdPage_CommitChangesButton";
            this.CalPdPage_CommitChangesButton.Size = new System.Drawing.Size(150, 23);
            this.CalPdPage_CommitChangesButton.TabIndex = 7;
            this.CalPdPage_CommitChangesButton.Text = "Commit Changes";
            this.toolTipMain.SetToolTip(this.CalPdPage_CommitChangesButton, "Write the table to the laser");
            this.CalPdPage_CommitChangesButton.UseVisualStyleBackColor = true;
            this.CalPdPage_CommitChangesButton.Click += new System.EventHandler(this.CalPdPage_CommitChangesButton_Click);
            // 
            // CalPdPage_AddNewButton
            // 
            this.CalPdPage_AddNewButton.Location = new System.Drawing.Point(395, 33);
            this.CalPdPage_AddNewButton.Name = "CalPdPage_AddNewButton";
            this.CalPdPage_AddNewButton.Size = new System.Drawing.Size(150, 23);
            this.CalPdPage_AddNewButton.TabIndex = 3;
            this.CalPdPage_AddNewButton.Text = "Add New Setting";
            this.toolTipMain.SetToolTip(this.CalPdPage_AddNewButton, "Go on to the next row");
            this.CalPdPage_AddNewButton.UseVisualStyleBackColor = true;
            this.CalPdPage_AddNewButton.Click += new System.EventHandler(this.CalPdPage_AddNewButton_Click);
            // 
            // tabPageModulationCal
            // 
            this.tabPageModulationCal.Controls.Add(this.PrevFieldCalResultsGroupBox);
            this.tabPageModulationCal.Controls.Add(this.ModCalStartStopButton);
            this.tabPageModulationCal.Controls.Add(this.ModCalOpModeCombo);
            this.tabPageModulationCal.Controls.Add(this.ModCalAbandonChangesButton);
            this.tabPageModulationCal.Controls.Add(this.ModCalSaveChangesButton);
            this.tabPageModulationCal.Controls.Add(this.ModCalPowerLevelGroupBox);
            this.tabPageModulationCal.Controls.Add(this.ModCalOpticalFeedbackGroupBox);
            this.tabPageModulationCal.Controls.Add(this.ModCalCurrentFeedbackGroupBox);
            this.tabPageModulationCal.Controls.Add(this.ModCalPowerMonitorSlider);
            this.tabPageModulationCal.Controls.Add(this.ModCalBlankingLevelSlider);
            this.tabPageModulationCal.Location = new System.Drawing.Point(4, 40);
            this.tabPageModulationCal.Name = "tabPageModulationCal";
            this.tabPageModulationCal.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageModulationCal.Size = new System.Drawing.Size(553, 331);
            this.tabPageModulationCal.TabIndex = 13;
            this.tabPageModulationCal.Text = "Mod Cal";
            this.tabPageModulationCal.UseVisualStyleBackColor = true;
            // 
            // PrevFieldCalResultsGroupBox
            // 
            this.PrevFieldCalResultsGroupBox.Controls.Add(this.ModCalCorrectedCFGtextBox);
            this.PrevFieldCalResultsGroupBox.Controls.Add(this.ModCalCorrectedCFOtextBox);
            this.PrevFieldCalResultsGroupBox.Location = new System.Drawing.Point(372, 255);
            this.PrevFieldCalResultsGroupBox.Name = "PrevFieldCalResultsGroupBox";
            this.PrevFieldCalResultsGroupBox.Size = new System.Drawing.Size(174, 70);
            this.PrevFieldCalResultsGroupBox.TabIndex = 9;
            this.PrevFieldCalResultsGroupBox.TabStop = false;
            this.PrevFieldCalResultsGroupBox.Text = "Corrected CFG / CFO";
            // 
            // ModCalCorrectedCFGtextBox
            // 
            this.ModCalCorrectedCFGtextBox.Location = new System.Drawing.Point(8, 19);
            this.ModCalCorrectedCFGtextBox.Name = "ModCalCorrectedCFGtextBox";
            this.ModCalCorrectedCFGtextBox.ReadOnly = true;
            this.ModCalCorrectedCFGtextBox.Size = new System.Drawing.Size(158, 20);
            this.ModCalCorrectedCFGtextBox.TabIndex = 0;
            this.ModCalCorrectedCFGtextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTipMain.SetToolTip(this.ModCalCorrectedCFGtextBox, "Current feedback gain corrected by the last field calibration");
            // 
            // ModCalCorrectedCFOtextBox
            // 
            this.ModCalCorrectedCFOtextBox.Location = new System.Drawing.Point(8, 43);
            this.ModCalCorrectedCFOtextBox.Name = "ModCalCorrectedCFOtextBox";
            this.ModCalCorrectedCFOtextBox.ReadOnly = true;
            this.ModCalCorrectedCFOtextBox.Size = new System.Drawing.Size(158, 20);
            this.ModCalCorrectedCFOtextBox.TabIndex = 1;
            this.ModCalCorrectedCFOtextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTipMain.SetToolTip(this.ModCalCorrectedCFOtextBox, "Current feedback offset corrected by the last field calibration");
            // 
            // ModCalStartStopButton
            // 
            this.ModCalStartStopButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ModCalStartStopButton.Location = new System.Drawing.Point(6, 6);
            this.ModCalStartStopButton.Name = "ModCalStartStopButton";
            this.ModCalStartStopButton.Size = new System.Drawing.Size(77, 28);
            this.ModCalStartStopButton.TabIndex = 0;
            this.ModCalStartStopButton.Text = "Start";
            this.toolTipMain.SetToolTip(this.ModCalStartStopButton, "Start/Stop emission of the selected laser");
            this.ModCalStartStopButton.UseVisualStyleBackColor = true;
            this.ModCalStartStopButton.Click += new System.EventHandler(this.ModCalStartStopButton_Click);
            // 
            // ModCalOpModeCombo
            // 
            this.ModCalOpModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ModCalOpModeCombo.FormattingEnabled = true;
            this.ModCalOpModeCombo.Location = new System.Drawing.Point(89, 10);
            this.ModCalOpModeCombo.Name = "ModCalOpModeCombo";
            this.ModCalOpModeCombo.Size = new System.Drawing.Size(200, 21);
            this.ModCalOpModeCombo.TabIndex = 1;
            this.toolTipMain.SetToolTip(this.ModCalOpModeCombo, "Operating mode whose modulation settings are shown");
            this.ModCalOpModeCombo.SelectedIndexChanged += new System.EventHandler(this.ModCalOpsModeComboBox_SelectedIndexChanged);
            // 
            // ModCalAbandonChangesButton
            // 
            this.ModCalAbandonChangesButton.Location = new System.Drawing.Point(441, 6);
            this.ModCalAbandonChangesButton.Name = "ModCalAbandonChangesButton";
            this.ModCalAbandonChangesButton.Size = new System.Drawing.Size(105, 28);
            this.ModCalAbandonChangesButton.TabIndex = 3;
            this.ModCalAbandonChangesButton.Text = "Abandon Changes";
            this.toolTipMain.SetToolTip(this.ModCalAbandonChangesButton, "Restore the settings the laser had");
            this.ModCalAbandonChangesButton.UseVisualStyleBackColor = true;
            this.ModCalAbandonChangesButton.Click += new System.EventHandler(this.ModCalAbandonChangesButton_Click);
            // 
            // ModCalSaveChangesButton
            // 
            this.ModCalSaveChangesButton.Location = new System.Drawing.Point(330, 6);
            this.ModCalSaveChangesButton.Name = "ModCalSaveChangesButton";
            this.ModCalSaveChangesButton.Size = new System.Drawing.Size(105, 28);
            this.ModCalSaveChangesButton.TabIndex = 2;
            this.ModCalSaveChangesButton.Text = "Save Changes";
            this.toolTipMain.SetToolTip(this.ModCalSaveChangesButton, "Commit the settings to the laser");
            this.ModCalSaveChangesButton.UseVisualStyleBackColor = true;
            this.ModCalSaveChangesButton.Click += new System.EventHandler(this.ModCalSaveChangesButton_Click);
            // 
            // ModCalPowerLevelGroupBox
            // 
            this.ModCalPowerLevelGroupBox.Controls.Add(this.ModCalPowerLevelSlider);
            this.ModCalPowerLevelGroupBox.Location = new System.Drawing.Point(6, 40);
            this.ModCalPowerLevelGroupBox.Name = "ModCalPowerLevelGroupBox";
            this.ModCalPowerLevelGroupBox.Size = new System.Drawing.Size(76, 285);
            this.ModCalPowerLevelGroupBox.TabIndex = 4;
            this.ModCalPowerLevelGroupBox.TabStop = false;
            this.ModCalPowerLevelGroupBox.Text = "Power";
            // 
            // ModCalPowerLevelSlider
            // 
            this.ModCalPowerLevelSlider.ArrowFormat = "{0:F0}";
            this.ModCalPowerLevelSlider.ArrowHeight = 15;
            this.ModCalPowerLevelSlider.ArrowOffset = 5;
            this.ModCalPowerLevelSlider.ArrowWidth = 20;
            this.ModCalPowerLevelSlider.BarWidth = 8;
            this.ModCalPowerLevelSlider.Caption = "Power Level ( mW )";
            this.ModCalPowerLevelSlider.CenterOffset = 10;
            this.ModCalPowerLevelSlider.FillBarOffset = 2;
            this.ModCalPowerLevelSlider.FillBarWidth = 4;
            this.ModCalPowerLevelSlider.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ModCalPowerLevelSlider.Location = new System.Drawing.Point(3, 16);
            this.ModCalPowerLevelSlider.MaxValue = 110F;
            this.ModCalPowerLevelSlider.MinValue = 0F;
            this.ModCalPowerLevelSlider.Name = "ModCalPowerLevelSlider";
            this.ModCalPowerLevelSlider.Size = new System.Drawing.Size(68, 263);
            this.ModCalPowerLevelSlider.SliderArrowHeight = 15;
            this.ModCalPowerLevelSlider.SliderArrowOffset = -5;
            this.ModCalPowerLevelSlider.SliderArrowWidth = 20;
            this.ModCalPowerLevelSlider.SliderColor = System.Drawing.Color.Gold;
            this.ModCalPowerLevelSlider.SliderFillBarColor = System.Drawing.Color.Gold;
            this.ModCalPowerLevelSlider.SliderFillBarOffset = -2;
            this.ModCalPowerLevelSlider.SliderFillBarWidth = 4;
            this.ModCalPowerLevelSlider.SliderFormat = "{0:F0}";
            this.ModCalPowerLevelSlider.SliderValue = 0F;
            this.ModCalPowerLevelSlider.TabIndex = 0;
            this.ModCalPowerLevelSlider.ThresholdCold = 0F;
            this.ModCalPowerLevelSlider.ThresholdHot = 0F;
            this.ModCalPowerLevelSlider.ThresholdWarm = 0F;
            this.ModCalPowerLevelSlider.TickLargeFrequency = 50F;
            this.ModCalPowerLevelSlider.TickSmallFrequency = 10F;
            this.ModCalPowerLevelSlider.Value = 0F;
            this.ModCalPowerLevelSlider.ValueChanged += new TalreMex.ValueChangedHandler(this.ModCalPowerLevelSlider_ValueChanged);
            // 
            // ModCalOpticalFeedbackGroupBox
            // 
            this.ModCalOpticalFeedbackGroupBox.Controls.Add(this.ModCalPfgSlider);
            this.ModCalOpticalFeedbackGroupBox.Controls.Add(this.ModCalPfoSlider);
            this.ModCalOpticalFeedbackGroupBox.Location = new System.Drawing.Point(86, 40);
            this.ModCalOpticalFeedbackGroupBox.Name = "ModCalOpticalFeedbackGroupBox";
            this.ModCalOpticalFeedbackGroupBox.Size = new System.Drawing.Size(141, 285);
            this.ModCalOpticalFeedbackGroupBox.TabIndex = 5;
            this.ModCalOpticalFeedbackGroupBox.TabStop = false;
            this.ModCalOpticalFeedbackGroupBox.Text = "Optical Feedback";
            // 
            // ModCalPfgSlider
            // 
            this.ModCalPfgSlider.ArrowFormat = "{0:F0}";
            this.ModCalPfgSlider.ArrowHeight = 15;
            this.ModCalPfgSlider.ArrowOffset = 5;
            this.ModCalPfgSlider.ArrowWidth = 20;
            this.ModCalPfgSlider.BarWidth = 8;
            this.ModCalPfgSlider.Caption = "Optical Feedback Gain [PFG]";
            this.ModCalPfgSlider.CenterOffset = 10;
            this.ModCalPfgSlider.FillBarOffset = 2;
            this.ModCalPfgSlider.FillBarWidth = 4;
            this.ModCalPfgSlider.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ModCalPfgSlider.Location = new System.Drawing.Point(3, 16);
            this.ModCalPfgSlider.MaxValue = 255F;
            this.ModCalPfgSlider.MinValue = 0F;
            this.ModCalPfgSlider.Name = "ModCalPfgSlider";
            this.ModCalPfgSlider.Size = new System.Drawing.Size(66, 263);
            this.ModCalPfgSlider.SliderArrowHeight = 15;
            this.ModCalPfgSlider.SliderArrowOffset = -5;
            this.ModCalPfgSlider.SliderArrowWidth = 20;
            this.ModCalPfgSlider.SliderColor = System.Drawing.Color.Gold;
            this.ModCalPfgSlider.SliderFillBarColor = System.Drawing.Color.Gold;
            this.ModCalPfgSlider.SliderFillBarOffset = -2;
            this.ModCalPfgSlider.SliderFillBarWidth = 4;
            this.ModCalPfgSlider.SliderFormat = "{0:F0}";
            this.ModCalPfgSlider.SliderValue = 0F;
            this.ModCalPfgSlider.TabIndex = 0;
            this.ModCalPfgSlider.ThresholdCold = 0F;
            this.ModCalPfgSlider.ThresholdHot = 0F;
            this.ModCalPfgSlider.ThresholdWarm = 0F;
            this.ModCalPfgSlider.TickLargeFrequency = 50F;
            this.ModCalPfgSlider.TickSmallFrequency = 0F;
            this.ModCalPfgSlider.Value = 0F;
            this.ModCalPfgSlider.ValueChanged += new TalreMex.ValueChangedHandler(this.ModCalPfgSlider_ValueChanged);
            // 
            // ModCalPfoSlider
            // 
            this.ModCalPfoSlider.ArrowFormat = "{0:F0}";
            this.ModCalPfoSlider.ArrowHeight = 15;
            this.ModCalPfoSlider.ArrowOffset = 5;
            this.ModCalPfoSlider.ArrowWidth = 20;
            this.ModCalPfoSlider.BarWidth = 8;
            this.ModCalPfoSlider.Caption = "Optical Feedback Offset [PFO]";
            this.ModCalPfoSlider.CenterOffset = 10;
            this.ModCalPfoSlider.FillBarOffset = 2;
            this.ModCalPfoSlider.FillBarWidth = 4;
            this.ModCalPfoSlider.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ModCalPfoSlider.Location = new System.Drawing.Point(71, 16);
            this.ModCalPfoSlider.MaxValue = 65535F;
            this.ModCalPfoSlider.MinValue = 0F;
            this.ModCalPfoSlider.Name = "ModCalPfoSlider";
            this.ModCalPfoSlider.Size = new System.Drawing.Size(66, 263);
            this.ModCalPfoSlider.SliderArrowHeight = 15;
            this.ModCalPfoSlider.SliderArrowOffset = -5;
            this.ModCalPfoSlider.SliderArrowWidth = 20;
            this.ModCalPfoSlider.SliderColor = System.Drawing.Color.Gold;
            this.ModCalPfoSlider.SliderFillBarColor = System.Drawing.Color.Gold;
            this.ModCalPfoSlider.SliderFillBarOffset = -2;
            this.ModCalPfoSlider.SliderFillBarWidth = 4;
            this.ModCalPfoSlider.SliderFormat = "{0:F0}";
            this.ModCalPfoSlider.SliderValue = 0F;
            this.ModCalPfoSlider.TabIndex = 1;
            this.ModCalPfoSlider.ThresholdCold = 0F;
            this.ModCalPfoSlider.ThresholdHot = 0F;
            this.ModCalPfoSlider.ThresholdWarm = 0F;
            this.ModCalPfoSlider.TickLargeFrequency = 10000F;
            this.ModCalPfoSlider.TickSmallFrequency = 0F;
            this.ModCalPfoSlider.Value = 0F;
            this.ModCalPfoSlider.ValueChanged += new TalreMex.ValueChangedHandler(this.ModCalPfoSlider_ValueChanged);
            // 
            // ModCalCurrentFeedbackGroupBox
            // 
            this.ModCalCurrentFeedbackGroupBox.Controls.Add(this.ModCalCfgSlider);
            this.ModCalCurrentFeedbackGroupBox.Controls.Add(this.ModCalCfoSlider);
            this.ModCalCurrentFeedbackGroupBox.Location = new System.Drawing.Point(231, 40);
            this.ModCalCurrentFeedbackGroupBox.Name = "ModCalCurrentFeedbackGroupBox";
            this.ModCalCurrentFeedbackGroupBox.Size = new System.Drawing.Size(141, 211);
            this.ModCalCurrentFeedbackGroupBox.TabIndex = 6;
            this.ModCalCurrentFeedbackGroupBox.TabStop = false;
            this.ModCalCurrentFeedbackGroupBox.Text = "Current Feedback";
            // 
            // ModCalCfgSlider
            // 
            this.ModCalCfgSlider.ArrowFormat = "{0:F0}";
            this.ModCalCfgSlider.ArrowHeight = 15;
            this.ModCalCfgSlider.ArrowOffset = 5;
            this.ModCalCfgSlider.ArrowWidth = 20;
            this.ModCalCfgSlider.BarWidth = 8;
            this.ModCalCfgSlider.Caption = "Current Feedback Gain";
            this.ModCalCfgSlider.CenterOffset = 10;
            this.ModCalCfgSlider.FillBarOffset = 2;
            this.ModCalCfgSlider.FillBarWidth = 4;
            this.ModCalCfgSlider.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ModCalCfgSlider.Location = new System.Drawing.Point(3, 16);
            this.ModCalCfgSlider.MaxValue = 255F;
            this.ModCalCfgSlider.MinValue = 0F;
            this.ModCalCfgSlider.Name = "ModCalCfgSlider";
            this.ModCalCfgSlider.Size = new System.Drawing.Size(66, 189);
            this.ModCalCfgSlider.SliderArrowHeight = 15;
            this.ModCalCfgSlider.SliderArrowOffset = -5;
            this.ModCalCfgSlider.SliderArrowWidth = 20;
            this.ModCalCfgSlider.SliderColor = System.Drawing.Color.Gold;
            this.ModCalCfgSlider.SliderFillBarColor = System.Drawing.Color.Gold;
            this.ModCalCfgSlider.SliderFillBarOffset = -2;
            this.ModCalCfgSlider.SliderFillBarWidth = 4;
            this.ModCalCfgSlider.SliderFormat = "{0:F0}";
            this.ModCalCfgSlider.SliderValue = 0F;
            this.ModCalCfgSlider.TabIndex = 0;
            this.ModCalCfgSlider.ThresholdCold = 0F;
            this.ModCalCfgSlider.ThresholdHot = 0F;
            this.ModCalCfgSlider.ThresholdWarm = 0F;
            this.ModCalCfgSlider.TickLargeFrequency = 50F;
            this.ModCalCfgSlider.TickSmallFrequency = 0F;
            this.ModCalCfgSlider.Value = 0F;
            this.ModCalCfgSlider.ValueChanged += new TalreMex.ValueChangedHandler(this.ModCalCfgSlider_ValueChanged);
            // 
            // ModCalCfoSlider
            // 
            this.ModCalCfoSlider.ArrowFormat = "{0:F0}";
            this.ModCalCfoSlider.ArrowHeight = 15;
            this.ModCalCfoSlider.ArrowOffset = 5;
            this.ModCalCfoSlider.ArrowWidth = 20;
            this.ModCalCfoSlider.BarWidth = 8;
            this.ModCalCfoSlider.Caption = "Current Feedback Offset";
            this.ModCalCfoSlider.CenterOffset = 10;
            this.ModCalCfoSlider.FillBarOffset = 2;
            this.ModCalCfoSlider.FillBarWidth = 4;
            this.ModCalCfoSlider.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ModCalCfoSlider.Location = new System.Drawing.Point(71, 16);
            this.ModCalCfoSlider.MaxValue = 65535F;
            this.ModCalCfoSlider.MinValue = 0F;
            this.ModCalCfoSlider.Name = "ModCalCfoSlider";
            this.ModCalCfoSlider.Size = new System.Drawing.Size(66, 189);
            this.ModCalCfoSlider.SliderArrowHeight = 15;
            this.ModCalCfoSlider.SliderArrowOffset = -5;
            this.ModCalCfoSlider.SliderArrowWidth = 20;
            this.ModCalCfoSlider.SliderColor = System.Drawing.Color.Gold;
            this.ModCalCfoSlider.SliderFillBarColor = System.Drawing.Color.Gold;
            this.ModCalCfoSlider.SliderFillBarOffset = -2;
            this.ModCalCfoSlider.SliderFillBarWidth = 4;
            this.ModCalCfoSlider.SliderFormat = "{0:F0}";
            this.ModCalCfoSlider.SliderValue = 0F;
            this.ModCalCfoSlider.TabIndex = 1;
            this.ModCalCfoSlider.ThresholdCold = 0F;
            this.ModCalCfoSlider.ThresholdHot = 0F;
            this.ModCalCfoSlider.ThresholdWarm = 0F;
            this.ModCalCfoSlider.TickLargeFrequency = 10000F;
            this.ModCalCfoSlider.TickSmallFrequency = 0F;
            this.ModCalCfoSlider.Value = 0F;
            this.ModCalCfoSlider.ValueChanged += new TalreMex.ValueChangedHandler(this.ModCalCfoSlider_ValueChanged);
            // 
            // ModCalPowerMonitorSlider
            // 
            this.ModCalPowerMonitorSlider.ArrowFormat = "{0:F0}";
            this.ModCalPowerMonitorSlider.ArrowHeight = 15;
            this.ModCalPowerMonitorSlider.ArrowOffset = 5;
            this.ModCalPowerMonitorSlider.ArrowWidth = 20;
            this.ModCalPowerMonitorSlider.BarWidth = 8;
            this.ModCalPowerMonitorSlider.Caption = "Power Monitor DAC";
            this.ModCalPowerMonitorSlider.CenterOffset = 10;
            this.ModCalPowerMonitorSlider.FillBarOffset = 2;
            this.ModCalPowerMonitorSlider.FillBarWidth = 4;
            this.ModCalPowerMonitorSlider.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ModCalPowerMonitorSlider.Location = new System.Drawing.Point(378, 40);
            this.ModCalPowerMonitorSlider.MaxValue = 65535F;
            this.ModCalPowerMonitorSlider.MinValue = 0F;
            this.ModCalPowerMonitorSlider.Name = "ModCalPowerMonitorSlider";
            this.ModCalPowerMonitorSlider.Size = new System.Drawing.Size(80, 211);
            this.ModCalPowerMonitorSlider.SliderArrowHeight = 15;
            this.ModCalPowerMonitorSlider.SliderArrowOffset = -5;
            this.ModCalPowerMonitorSlider.SliderArrowWidth = 20;
            this.ModCalPowerMonitorSlider.SliderColor = System.Drawing.Color.Gold;
            this.ModCalPowerMonitorSlider.SliderFillBarColor = System.Drawing.Color.Gold;
            this.ModCalPowerMonitorSlider.SliderFillBarOffset = -2;
            this.ModCalPowerMonitorSlider.SliderFillBarWidth = 4;
            this.ModCalPowerMonitorSlider.SliderFormat = "{0:F0}";
            this.ModCalPowerMonitorSlider.SliderValue = 0F;
            this.ModCalPowerMonitorSlider.TabIndex = 7;
            this.ModCalPowerMonitorSlider.ThresholdCold = 0F;
            this.ModCalPowerMonitorSlider.ThresholdHot = 0F;
            this.ModCalPowerMonitorSlider.ThresholdWarm = 0F;
            this.ModCalPowerMonitorSlider.TickLargeFrequency = 10000F;
            this.ModCalPowerMonitorSlider.TickSmallFrequency = 0F;
            this.ModCalPowerMonitorSlider.Value = 0F;
            this.ModCalPowerMonitorSlider.ValueChanged += new TalreMex.ValueChangedHandler(this.PowerMonitorSlider_ValueChanged);
            // 
            // ModCalBlankingLevelSlider
            // 
            this.ModCalBlankingLevelSlider.ArrowFormat = "{0:F0}";
            this.ModCalBlankingLevelSlider.ArrowHeight = 15;
            this.ModCalBlankingLevelSlider.ArrowOffset = 5;
            this.ModCalBlankingLevelSlider.ArrowWidth = 20;
            this.ModCalBlankingLevelSlider.BarWidth = 8;
            this.ModCalBlankingLevelSlider.Caption = "Blanking Level DAC";
            this.ModCalBlankingLevelSlider.CenterOffset = 10;
            this.ModCalBlankingLevelSlider.FillBarOffset = 2;
            this.ModCalBlankingLevelSlider.FillBarWidth = 4;
            this.ModCalBlankingLevelSlider.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ModCalBlankingLevelSlider.Location = new System.Drawing.Point(464, 40);
            this.ModCalBlankingLevelSlider.MaxValue = 65535F;
            this.ModCalBlankingLevelSlider.MinValue = 0F;
            this.ModCalBlankingLevelSlider.Name = "ModCalBlankingLevelSlider";
            this.ModCalBlankingLevelSlider.Size = new System.Drawing.Size(80, 211);
            this.ModCalBlankingLevelSlider.SliderArrowHeight = 15;
            this.ModCalBlankingLevelSlider.SliderArrowOffset = -5;
            this.ModCalBlankingLevelSlider.SliderArrowWidth = 20;
            this.ModCalBlankingLevelSlider.SliderColor = System.Drawing.Color.Gold;
            this.ModCalBlankingLevelSlider.SliderFillBarColor = System.Drawing.Color.Gold;
            this.ModCalBlankingLevelSlider.SliderFillBarOffset = -2;
            this.ModCalBlankingLevelSlider.SliderFillBarWidth = 4;
            this.ModCalBlankingLevelSlider.SliderFormat = "{0:F0}";
            this.ModCalBlankingLevelSlider.SliderValue = 0F;
            this.ModCalBlankingLevelSlider.TabIndex = 8;
            this.ModCalBlankingLevelSlider.ThresholdCold = 0F;
            this.ModCalBlankingLevelSlider.ThresholdHot = 0F;
            this.ModCalBlankingLevelSlider.ThresholdWarm = 0F;
            this.ModCalBlankingLevelSlider.TickLargeFrequency = 10000F;
            this.ModCalBlankingLevelSlider.TickSmallFrequency = 0F;
            this.ModCalBlankingLevelSlider.Value = 0F;
            this.ModCalBlankingLevelSlider.ValueChanged += new TalreMex.ValueChangedHandler(this.ModCalBlankingLevelSlider_ValueChanged);
        }

        /// <summary>
        /// The Mod Input Cal, GPIO Test and Terminal pages, the status lights below the pages, the
        /// logo and the device list.
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BravaTor));
            // 
            // tabPageModInputCal
            // 
            this.tabPageModInputCal.Controls.Add(this.ModInputCal_AbandonButton);
            this.tabPageModInputCal.Controls.Add(this.ModInputCal_CommitButton);
            this.tabPageModInputCal.Controls.Add(this.ModInputCal_GainSlider);
            this.tabPageModInputCal.Controls.Add(this.ModInputCal_OffsetSlider);
            this.tabPageModInputCal.Location = new System.Drawing.Point(4, 40);
            this.tabPageModInputCal.Name = "tabPageModInputCal";
            this.tabPageModInputCal.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageModInputCal.Size = new System.Drawing.Size(553, 331);
            this.tabPageModInputCal.TabIndex = 14;
            this.tabPageModInputCal.Text = "Mod Input Cal";
            this.tabPageModInputCal.UseVisualStyleBackColor = true;
            // 
            // ModInputCal_AbandonButton
            // 
            this.ModInputCal_AbandonButton.Location = new System.Drawing.Point(184, 44);
            this.ModInputCal_AbandonButton.Name = "ModInputCal_AbandonButton";
            this.ModInputCal_AbandonButton.Size = new System.Drawing.Size(120, 28);
            this.ModInputCal_AbandonButton.TabIndex = 3;
            this.ModInputCal_AbandonButton.Text = "Abandon";
            this.toolTipMain.SetToolTip(this.ModInputCal_AbandonButton, "Restore the controller's offset and gain");
            this.ModInputCal_AbandonButton.UseVisualStyleBackColor = true;
            this.ModInputCal_AbandonButton.Click += new System.EventHandler(this.ModInputCal_AbandonButton_Click);
            // 
            // ModInputCal_CommitButton
            // 
            this.ModInputCal_CommitButton.Location = new System.Drawing.Point(184, 10);
            this.ModInputCal_CommitButton.Name = "ModInputCal_CommitButton";
            this.ModInputCal_CommitButton.Size = new System.Drawing.Size(120, 28);
            this.ModInputCal_CommitButton.TabIndex = 2;
            this.ModInputCal_CommitButton.Text = "Commit";
            this.toolTipMain.SetToolTip(this.ModInputCal_CommitButton, "Commit the offset and gain to the controller");
            this.ModInputCal_CommitButton.UseVisualStyleBackColor = true;
            this.ModInputCal_CommitButton.Click += new System.EventHandler(this.ModInputCal_CommitButton_Click);
            // 
            // ModInputCal_GainSlider
            // 
            this.ModInputCal_GainSlider.ArrowFormat = "{0:F0}";
            this.ModInputCal_GainSlider.ArrowHeight = 15;
            this.ModInputCal_GainSlider.ArrowOffset = 5;
            this.ModInputCal_GainSlider.ArrowWidth = 20;
            this.ModInputCal_GainSlider.BarWidth = 8;
            this.ModInputCal_GainSlider.Caption = "Gain DAC";
            this.ModInputCal_GainSlider.CenterOffset = 10;
            this.ModInputCal_GainSlider.FillBarOffset = 2;
            this.ModInputCal_GainSlider.FillBarWidth = 4;
            this.ModInputCal_GainSlider.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ModInputCal_GainSlider.Location = new System.Drawing.Point(94, 10);
            this.ModInputCal_GainSlider.MaxValue = 255F;
            this.ModInputCal_GainSlider.MinValue = 0F;
            this.ModInputCal_GainSlider.Name = "ModInputCal_GainSlider";
            this.ModInputCal_GainSlider.Size = new System.Drawing.Size(80, 310);
            this.ModInputCal_GainSlider.SliderArrowHeight = 15;
            this.ModInputCal_GainSlider.SliderArrowOffset = -5;
            this.ModInputCal_GainSlider.SliderArrowWidth = 20;
            this.ModInputCal_GainSlider.SliderColor = System.Drawing.Color.Gold;
            this.ModInputCal_GainSlider.SliderFillBarColor = System.Drawing.Color.Gold;
            this.ModInputCal_GainSlider.SliderFillBarOffset = -2;
            this.ModInputCal_GainSlider.SliderFillBarWidth = 4;
            this.ModInputCal_GainSlider.SliderFormat = "{0:F0}";
            this.ModInputCal_GainSlider.SliderValue = 0F;
            this.ModInputCal_GainSlider.TabIndex = 1;
            this.ModInputCal_GainSlider.ThresholdCold = 0F;
            this.ModInputCal_GainSlider.ThresholdHot = 0F;
            this.ModInputCal_GainSlider.ThresholdWarm = 0F;
            this.ModInputCal_GainSlider.TickLargeFrequency = 50F;
            this.ModInputCal_GainSlider.TickSmallFrequency = 0F;
            this.ModInputCal_GainSlider.Value = 0F;
            this.ModInputCal_GainSlider.ValueChanged += new TalreMex.ValueChangedHandler(this.ModInputCal_GainSlider_ValueChanged);
            // 
            // ModInputCal_OffsetSlider
            // 
            this.ModInputCal_OffsetSlider.ArrowFormat = "{0:F0}";
            this.ModInputCal_OffsetSlider.ArrowHeight = 15;
            this.ModInputCal_OffsetSlider.ArrowOffset = 5;
            this.ModInputCal_OffsetSlider.ArrowWidth = 20;
            this.ModInputCal_OffsetSlider.BarWidth = 8;
            this.ModInputCal_OffsetSlider.Caption = "Offset DAC";
            this.ModInputCal_OffsetSlider.CenterOffset = 10;
            this.ModInputCal_OffsetSlider.FillBarOffset = 2;
            this.ModInputCal_OffsetSlider.FillBarWidth = 4;
            this.ModInputCal_OffsetSlider.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ModInputCal_OffsetSlider.Location = new System.Drawing.Point(6, 10);
            this.ModInputCal_OffsetSlider.MaxValue = 4095F;
            this.ModInputCal_OffsetSlider.MinValue = 0F;
            this.ModInputCal_OffsetSlider.Name = "ModInputCal_OffsetSlider";
            this.ModInputCal_OffsetSlider.Size = new System.Drawing.Size(80, 310);
            this.ModInputCal_OffsetSlider.SliderArrowHeight = 15;
            this.ModInputCal_OffsetSlider.SliderArrowOffset = -5;
            this.ModInputCal_OffsetSlider.SliderArrowWidth = 20;
            this.ModInputCal_OffsetSlider.SliderColor = System.Drawing.Color.Gold;
            this.ModInputCal_OffsetSlider.SliderFillBarColor = System.Drawing.Color.Gold;
            this.ModInputCal_OffsetSlider.SliderFillBarOffset = -2;
            this.ModInputCal_OffsetSlider.SliderFillBarWidth = 4;
            this.ModInputCal_OffsetSlider.SliderFormat = "{0:F0}";
            this.ModInputCal_OffsetSlider.SliderValue = 0F;
            this.ModInputCal_OffsetSlider.TabIndex = 0;
            this.ModInputCal_OffsetSlider.ThresholdCold = 0F;
            this.ModInputCal_OffsetSlider.ThresholdHot = 0F;
            this.ModInputCal_OffsetSlider.ThresholdWarm = 0F;
            this.ModInputCal_OffsetSlider.TickLargeFrequency = 1000F;
            this.ModInputCal_OffsetSlider.TickSmallFrequency = 0F;
            this.ModInputCal_OffsetSlider.Value = 0F;
            this.ModInputCal_OffsetSlider.ValueChanged += new TalreMex.ValueChangedHandler(this.ModInputCal_OffsetSlider_ValueChanged);
            // 
            // tabGPIO_Test
            // 
            this.tabGPIO_Test.Controls.Add(this.labelGpioErrorMessage);
            this.tabGPIO_Test.Controls.Add(this.groupBox2);
            this.tabGPIO_Test.Controls.Add(this.groupBox1);
            this.tabGPIO_Test.Location = new System.Drawing.Point(4, 40);
            this.tabGPIO_Test.Name = "tabGPIO_Test";
            this.tabGPIO_Test.Padding = new System.Windows.Forms.Padding(3);
            this.tabGPIO_Test.Size = new System.Drawing.Size(553, 331);
            this.tabGPIO_Test.TabIndex = 15;
            this.tabGPIO_Test.Text = "GPIO Test";
            this.tabGPIO_Test.UseVisualStyleBackColor = true;
            // 
            // labelGpioErrorMessage
            // 
            this.labelGpioErrorMessage.AutoSize = true;
            this.labelGpioErrorMessage.ForeColor = System.Drawing.Color.Maroon;
            this.labelGpioErrorMessage.Location = new System.Drawing.Point(6, 8);
            this.labelGpioErrorMessage.Name = "labelGpioErrorMessage";
            this.labelGpioErrorMessage.Size = new System.Drawing.Size(320, 13);
            this.labelGpioErrorMessage.TabIndex = 0;
            this.labelGpioErrorMessage.Text = "Select an OBIS Mini-Controller to read and set its GPIO lines.";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.USBVbusInterrupt);
            this.groupBox2.Controls.Add(this.LOW10vdc);
            this.groupBox2.Controls.Add(this.Local5vdcOK);
            this.groupBox2.Controls.Add(this.SDRConnected);
            this.groupBox2.Controls.Add(this.Rs232Connected);
            this.groupBox2.Controls.Add(this.StandbySwitch);
            this.groupBox2.Controls.Add(this.InterlockOpen);
            this.groupBox2.Controls.Add(this.LD5vdcOK);
            this.groupBox2.Controls.Add(this.AutostartSwitch);
            this.groupBox2.Location = new System.Drawing.Point(6, 30);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(260, 295);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Inputs (read only)";
            // 
            // USBVbusInterrupt
            // 
            this.USBVbusInterrupt.AutoCheck = false;
            this.USBVbusInterrupt.Images = this.imageListGreenLights;
            this.USBVbusInterrupt.Location = new System.Drawing.Point(10, 228);
            this.USBVbusInterrupt.Name = "USBVbusInterrupt";
            this.USBVbusInterrupt.Size = new System.Drawing.Size(240, 17);
            this.USBVbusInterrupt.TabIndex = 0;
            this.USBVbusInterrupt.Text = "USB Vbus Interrupt (GPIO 61)";
            this.USBVbusInterrupt.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.toolTipMain.SetToolTip(this.USBVbusInterrupt, "GPIO 61 of the selected controller");
            this.USBVbusInterrupt.Value = 0;
            // 
            // LOW10vdc
            // 
            this.LOW10vdc.AutoCheck = false;
            this.LOW10vdc.Images = this.imageListGreenLights;
            this.LOW10vdc.Location = new System.Drawing.Point(10, 202);
            this.LOW10vdc.Name = "LOW10vdc";
            this.LOW10vdc.Size = new System.Drawing.Size(240, 17);
            this.LOW10vdc.TabIndex = 1;
            this.LOW10vdc.Text = "Low 10 VDC (GPIO 54)";
            this.LOW10vdc.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.toolTipMain.SetToolTip(this.LOW10vdc, "GPIO 54 of the selected controller");
            this.LOW10vdc.Value = 0;
            // 
            // Local5vdcOK
            // 
            this.Local5vdcOK.AutoCheck = false;
            this.Local5vdcOK.Images = this.imageListGreenLights;
            this.Local5vdcOK.Location = new System.Drawing.Point(10, 176);
            this.Local5vdcOK.Name = "Local5vdcOK";
            this.Local5vdcOK.Size = new System.Drawing.Size(240, 17);
            this.Local5vdcOK.TabIndex = 2;
            this.Local5vdcOK.Text = "Local 5 VDC OK (GPIO 53)";
            this.Local5vdcOK.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.toolTipMain.SetToolTip(this.Local5vdcOK, "GPIO 53 of the selected controller");
            this.Local5vdcOK.Value = 0;
            // 
            // SDRConnected
            // 
            this.SDRConnected.AutoCheck = false;
            this.SDRConnected.Images = this.imageListGreenLights;
            this.SDRConnected.Location = new System.Drawing.Point(10, 150);
            this.SDRConnected.Name = "SDRConnected";
            this.SDRConnected.Size = new System.Drawing.Size(240, 17);
            this.SDRConnected.TabIndex = 3;
            this.SDRConnected.Text = "SDR Connected (GPIO 52)";
            this.SDRConnected.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.toolTipMain.SetToolTip(this.SDRConnected, "GPIO 52 of the selected controller");
            this.SDRConnected.Value = 0;
            // 
            // Rs232Connected
            // 
            this.Rs232Connected.AutoCheck = false;
            this.Rs232Connected.Images = this.imageListGreenLights;
            this.Rs232Connected.Location = new System.Drawing.Point(10, 124);
            this.Rs232Connected.Name = "Rs232Connected";
            this.Rs232Connected.Size = new System.Drawing.Size(240, 17);
            this.Rs232Connected.TabIndex = 4;
            this.Rs232Connected.Text = "RS-232 Connected (GPIO 51)";
            this.Rs232Connected.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.toolTipMain.SetToolTip(this.Rs232Connected, "GPIO 51 of the selected controller");
            this.Rs232Connected.Value = 0;
            // 
            // StandbySwitch
            // 
            this.StandbySwitch.AutoCheck = false;
            this.StandbySwitch.Images = this.imageListGreenLights;
            this.StandbySwitch.Location = new System.Drawing.Point(10, 98);
            this.StandbySwitch.Name = "StandbySwitch";
            this.StandbySwitch.Size = new System.Drawing.Size(240, 17);
            this.StandbySwitch.TabIndex = 5;
            this.StandbySwitch.Text = "Standby Switch (GPIO 40)";
            this.StandbySwitch.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.toolTipMain.SetToolTip(this.StandbySwitch, "GPIO 40 of the selected controller");
            this.StandbySwitch.Value = 0;
            // 
            // InterlockOpen
            // 
            this.InterlockOpen.AutoCheck = false;
            this.InterlockOpen.Images = this.imageListGreenLights;
            this.InterlockOpen.Location = new System.Drawing.Point(10, 72);
            this.InterlockOpen.Name = "InterlockOpen";
            this.InterlockOpen.Size = new System.Drawing.Size(240, 17);
            this.InterlockOpen.TabIndex = 6;
            this.InterlockOpen.Text = "Interlock Open (GPIO 39)";
            this.InterlockOpen.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.toolTipMain.SetToolTip(this.InterlockOpen, "GPIO 39 of the selected controller");
            this.InterlockOpen.Value = 0;
            // 
            // LD5vdcOK
            // 
            this.LD5vdcOK.AutoCheck = false;
            this.LD5vdcOK.Images = this.imageListGreenLights;
            this.LD5vdcOK.Location = new System.Drawing.Point(10, 46);
            this.LD5vdcOK.Name = "LD5vdcOK";
            this.LD5vdcOK.Size = new System.Drawing.Size(240, 17);
            this.LD5vdcOK.TabIndex = 7;
            this.LD5vdcOK.Text = "LD 5 VDC OK (GPIO 38)";
            this.LD5vdcOK.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.toolTipMain.SetToolTip(this.LD5vdcOK, "GPIO 38 of the selected controller");
            this.LD5vdcOK.Value = 0;
            // 
            // AutostartSwitch
            // 
            this.AutostartSwitch.AutoCheck = false;
            this.AutostartSwitch.Images = this.imageListGreenLights;
            this.AutostartSwitch.Location = new System.Drawing.Point(10, 20);
            this.AutostartSwitch.Name = "AutostartSwitch";
            this.AutostartSwitch.Size = new System.Drawing.Size(240, 17);
            this.AutostartSwitch.TabIndex = 8;
            this.AutostartSwitch.Text = "Autostart Switch (GPIO 29)";
            this.AutostartSwitch.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.toolTipMain.SetToolTip(this.AutostartSwitch, "GPIO 29 of the selected controller");
            this.AutostartSwitch.Value = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.LaserPowerEnable);
            this.groupBox1.Controls.Add(this.LaserPowerEnableRetry);
            this.groupBox1.Controls.Add(this.SDRPowerEnable);
            this.groupBox1.Controls.Add(this.EmissionLED);
            this.groupBox1.Controls.Add(this.DebugLed2);
            this.groupBox1.Controls.Add(this.DebugLed1);
            this.groupBox1.Controls.Add(this.CCBInhibit);
            this.groupBox1.Controls.Add(this.RemoteLED);
            this.groupBox1.Controls.Add(this.FaultLED);
            this.groupBox1.Controls.Add(this.ReadyLED);
            this.groupBox1.Location = new System.Drawing.Point(280, 30);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(266, 295);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Outputs (click to switch)";
            // 
            // LaserPowerEnable
            // 
            this.LaserPowerEnable.AutoCheck = true;
            this.LaserPowerEnable.Images = this.imageListSwitches;
            this.LaserPowerEnable.Location = new System.Drawing.Point(10, 254);
            this.LaserPowerEnable.Name = "LaserPowerEnable";
            this.LaserPowerEnable.Size = new System.Drawing.Size(246, 17);
            this.LaserPowerEnable.TabIndex = 0;
            this.LaserPowerEnable.Text = "Laser Power Enable (GPIO 57)";
            this.LaserPowerEnable.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.toolTipMain.SetToolTip(this.LaserPowerEnable, "Click to switch GPIO 57 of the selected controller");
            this.LaserPowerEnable.Value = 0;
            this.LaserPowerEnable.Click += new System.EventHandler(this.LaserPowerEnable_Clicked);
            // 
            // LaserPowerEnableRetry
            // 
            this.LaserPowerEnableRetry.AutoCheck = true;
            this.LaserPowerEnableRetry.Images = this.imageListSwitches;
            this.LaserPowerEnableRetry.Location = new System.Drawing.Point(10, 228);
            this.LaserPowerEnableRetry.Name = "LaserPowerEnableRetry";
            this.LaserPowerEnableRetry.Size = new System.Drawing.Size(246, 17);
            this.LaserPowerEnableRetry.TabIndex = 1;
            this.LaserPowerEnableRetry.Text = "Laser Power Enable Retry (GPIO 37)";
            this.LaserPowerEnableRetry.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.toolTipMain.SetToolTip(this.LaserPowerEnableRetry, "Click to switch GPIO 37 of the selected controller");
            this.LaserPowerEnableRetry.Value = 0;
            this.LaserPowerEnableRetry.Click += new System.EventHandler(this.LaserPowerEnableRetry_Clicked);
            // 
            // SDRPowerEnable
            // 
            this.SDRPowerEnable.AutoCheck = true;
            this.SDRPowerEnable.Images = this.imageListSwitches;
            this.SDRPowerEnable.Location = new System.Drawing.Point(10, 202);
            this.SDRPowerEnable.Name = "SDRPowerEnable";
            this.SDRPowerEnable.Size = new System.Drawing.Size(246, 17);
            this.SDRPowerEnable.TabIndex = 2;
            this.SDRPowerEnable.Text = "SDR Power Enable (GPIO 30)";
            this.SDRPowerEnable.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.toolTipMain.SetToolTip(this.SDRPowerEnable, "Click to switch GPIO 30 of the selected controller");
            this.SDRPowerEnable.Value = 0;
            this.SDRPowerEnable.Click += new System.EventHandler(this.SDRPowerEnable_Clicked);
            // 
            // EmissionLED
            // 
            this.EmissionLED.AutoCheck = true;
            this.EmissionLED.Images = this.imageListSwitches;
            this.EmissionLED.Location = new System.Drawing.Point(10, 176);
            this.EmissionLED.Name = "EmissionLED";
            this.EmissionLED.Size = new System.Drawing.Size(246, 17);
            this.EmissionLED.TabIndex = 3;
            this.EmissionLED.Text = "Emission LED (GPIO 23)";
            this.EmissionLED.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.toolTipMain.SetToolTip(this.EmissionLED, "Click to switch GPIO 23 of the selected controller");
            this.EmissionLED.Value = 0;
            this.EmissionLED.Click += new System.EventHandler(this.EmissionLED_Clicked);
            // 
            // DebugLed2
            // 
            this.DebugLed2.AutoCheck = true;
            this.DebugLed2.Images = this.imageListSwitches;
            this.DebugLed2.Location = new System.Drawing.Point(10, 150);
            this.DebugLed2.Name = "DebugLed2";
            this.DebugLed2.Size = new System.Drawing.Size(246, 17);
            this.DebugLed2.TabIndex = 4;
            this.DebugLed2.Text = "Debug LED 2 (GPIO 15)";
            this.DebugLed2.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.toolTipMain.SetToolTip(this.DebugLed2, "Click to switch GPIO 15 of the selected controller");
            this.DebugLed2.Value = 0;
            this.DebugLed2.Click += new System.EventHandler(this.DebugLed2_Clicked);
            // 
            // DebugLed1
            // 
            this.DebugLed1.AutoCheck = true;
            this.DebugLed1.Images = this.imageListSwitches;
            this.DebugLed1.Location = new System.Drawing.Point(10, 124);
            this.DebugLed1.Name = "DebugLed1";
            this.DebugLed1.Size = new System.Drawing.Size(246, 17);
            this.DebugLed1.TabIndex = 5;
            this.DebugLed1.Text = "Debug LED 1 (GPIO 14)";
            this.DebugLed1.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.toolTipMain.SetToolTip(this.DebugLed1, "Click to switch GPIO 14 of the selected controller");
            this.DebugLed1.Value = 0;
            this.DebugLed1.Click += new System.EventHandler(this.DebugLed1_Clicked);
            // 
            // CCBInhibit
            // 
            this.CCBInhibit.AutoCheck = true;
            this.CCBInhibit.Images = this.imageListSwitches;
            this.CCBInhibit.Location = new System.Drawing.Point(10, 98);
            this.CCBInhibit.Name = "CCBInhibit";
            this.CCBInhibit.Size = new System.Drawing.Size(246, 17);
            this.CCBInhibit.TabIndex = 6;
            this.CCBInhibit.Text = "CCB Inhibit (GPIO 11)";
            this.CCBInhibit.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.toolTipMain.SetToolTip(this.CCBInhibit, "Click to switch GPIO 11 of the selected controller");
            this.CCBInhibit.Value = 0;
            this.CCBInhibit.Click += new System.EventHandler(this.CCBInhibit_Clicked);
            // 
            // RemoteLED
            // 
            this.RemoteLED.AutoCheck = true;
            this.RemoteLED.Images = this.imageListSwitches;
            this.RemoteLED.Location = new System.Drawing.Point(10, 72);
            this.RemoteLED.Name = "RemoteLED";
            this.RemoteLED.Size = new System.Drawing.Size(246, 17);
            this.RemoteLED.TabIndex = 7;
            this.RemoteLED.Text = "Remote LED (GPIO 10)";
            this.RemoteLED.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.toolTipMain.SetToolTip(this.RemoteLED, "Click to switch GPIO 10 of the selected controller");
            this.RemoteLED.Value = 0;
            this.RemoteLED.Click += new System.EventHandler(this.RemoteLED_Clicked);
            // 
            // FaultLED
            // 
            this.FaultLED.AutoCheck = true;
            this.FaultLED.Images = this.imageListSwitches;
            this.FaultLED.Location = new System.Drawing.Point(10, 46);
            this.FaultLED.Name = "FaultLED";
            this.FaultLED.Size = new System.Drawing.Size(246, 17);
            this.FaultLED.TabIndex = 8;
            this.FaultLED.Text = "Fault LED (GPIO 9)";
            this.FaultLED.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.toolTipMain.SetToolTip(this.FaultLED, "Click to switch GPIO 9 of the selected controller");
            this.FaultLED.Value = 0;
            this.FaultLED.Click += new System.EventHandler(this.FaultLED_Clicked);
            // 
            // ReadyLED
            // 
            this.ReadyLED.AutoCheck = true;
            this.ReadyLED.Images = this.imageListSwitches;
            this.ReadyLED.Location = new System.Drawing.Point(10, 20);
            this.ReadyLED.Name = "ReadyLED";
            this.ReadyLED.Size = new System.Drawing.Size(246, 17);
            this.ReadyLED.TabIndex = 9;
            this.ReadyLED.Text = "Ready LED (GPIO 8)";
            this.ReadyLED.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.toolTipMain.SetToolTip(this.ReadyLED, "Click to switch GPIO 8 of the selected controller");
            this.ReadyLED.Value = 0;
            this.ReadyLED.Click += new System.EventHandler(this.ReadyLED_Clicked);
            // 
            // imageListSwitches
            // 
            this.imageListSwitches.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSwitches.ImageStream")));
            this.imageListSwitches.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListSwitches.Images.SetKeyName(0, "SwitchOff.bmp");
            this.imageListSwitches.Images.SetKeyName(1, "SwitchOn.bmp");
            // 
            // tabTerminal
            // 
            this.tabTerminal.Controls.Add(this.textBoxTerminalPortName);
            this.tabTerminal.Controls.Add(this.textEntry);
            this.tabTerminal.Controls.Add(this.textTerminal);
            this.tabTerminal.Location = new System.Drawing.Point(4, 40);
            this.tabTerminal.Name = "tabTerminal";
            this.tabTerminal.Padding = new System.Windows.Forms.Padding(3);
            this.tabTerminal.Size = new System.Drawing.Size(553, 331);
            this.tabTerminal.TabIndex = 16;
            this.tabTerminal.Text = "Terminal";
            this.tabTerminal.UseVisualStyleBackColor = true;
            // 
            // textBoxTerminalPortName
            // 
            this.textBoxTerminalPortName.Location = new System.Drawing.Point(6, 6);
            this.textBoxTerminalPortName.Name = "textBoxTerminalPortName";
            this.textBoxTerminalPortName.ReadOnly = true;
            this.textBoxTerminalPortName.Size = new System.Drawing.Size(150, 20);
            this.textBoxTerminalPortName.TabIndex = 0;
            this.toolTipMain.SetToolTip(this.textBoxTerminalPortName, "Port of the selected device");
            // 
            // textEntry
            // 
            this.textEntry.Location = new System.Drawing.Point(162, 6);
            this.textEntry.Name = "textEntry";
            this.textEntry.Size = new System.Drawing.Size(385, 20);
            this.textEntry.TabIndex = 1;
            this.toolTipMain.SetToolTip(this.textEntry, "Type a command and press Enter; Up and Down recall earlier commands");
            this.textEntry.Enter += new System.EventHandler(this.textEntry_Enter);
            this.textEntry.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEntry_KeyDown);
            this.textEntry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textEntry_KeyPress);
            // 
            // textTerminal
            // 
            this.textTerminal.BackColor = System.Drawing.SystemColors.Window;
            this.textTerminal.ContextMenuStrip = this.TerminalPage_ContextMenu;
            this.textTerminal.ContextMenu = null;
            this.textTerminal.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textTerminal.Location = new System.Drawing.Point(6, 32);
            this.textTerminal.Multiline = true;
            this.textTerminal.Name = "textTerminal";
            this.textTerminal.ReadOnly = true;
            this.textTerminal.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textTerminal.Size = new System.Drawing.Size(541, 293);
            this.textTerminal.TabIndex = 2;
            // 
            // TerminalPage_ContextMenu
            // 
            this.TerminalPage_ContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearScreenToolStripMenuItem,
            this.autoScrollToolStripMenuItem,
            this.enableWatchdogToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.CopyAllToClipboardTerminalMenuItem,
            this.EnterCommandsFromFileToolStripMenuItem});
            this.TerminalPage_ContextMenu.Name = "TerminalPage_ContextMenu";
            this.TerminalPage_ContextMenu.Size = new System.Drawing.Size(231, 136);
            // 
            // clearScreenToolStripMenuItem
            // 
            this.clearScreenToolStripMenuItem.Name = "clearScreenToolStripMenuItem";
            this.clearScreenToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.clearScreenToolStripMenuItem.Text = "Clear Screen";
            this.clearScreenToolStripMenuItem.Click += new System.EventHandler(this.clearScreenToolStripMenuItem_Click);
            // 
            // autoScrollToolStripMenuItem
            // 
            this.autoScrollToolStripMenuItem.Checked = true;
            this.autoScrollToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoScrollToolStripMenuItem.CheckOnClick = true;
            this.autoScrollToolStripMenuItem.Name = "autoScrollToolStripMenuItem";
            this.autoScrollToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.autoScrollToolStripMenuItem.Text = "Auto Scroll";
            this.autoScrollToolStripMenuItem.Click += new System.EventHandler(this.autoScrollToolStripMenuItem_Click);
            // 
            // enableWatchdogToolStripMenuItem
            // 
            this.enableWatchdogToolStripMenuItem.CheckOnClick = true;
            this.enableWatchdogToolStripMenuItem.Name = "enableWatchdogToolStripMenuItem";
            this.enableWatchdogToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.enableWatchdogToolStripMenuItem.Text = "Enable Watchdog";
            this.enableWatchdogToolStripMenuItem.Click += new System.EventHandler(this.enableWatchdogToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.saveAsToolStripMenuItem.Text = "Save As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // CopyAllToClipboardTerminalMenuItem
            // 
            this.CopyAllToClipboardTerminalMenuItem.Name = "CopyAllToClipboardTerminalMenuItem";
            this.CopyAllToClipboardTerminalMenuItem.Size = new System.Drawing.Size(230, 22);
            this.CopyAllToClipboardTerminalMenuItem.Text = "Copy All to Clipboard";
            this.CopyAllToClipboardTerminalMenuItem.Click += new System.EventHandler(this.CopyAllToClipboardTerminalMenuItem_Click);
            // 
            // EnterCommandsFromFileToolStripMenuItem
            // 
            this.EnterCommandsFromFileToolStripMenuItem.Name = "EnterCommandsFromFileToolStripMenuItem";
            this.EnterCommandsFromFileToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.EnterCommandsFromFileToolStripMenuItem.Text = "Enter Commands From File...";
            this.EnterCommandsFromFileToolStripMenuItem.Click += new System.EventHandler(this.EnterCommandsFromFileToolStripMenuItem_Click);
            // 
            // groupBoxControllerStatus
            // 
            this.groupBoxControllerStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxControllerStatus.ContextMenuStrip = this.Status_ContextMenuStrip;
            this.groupBoxControllerStatus.Controls.Add(this.indicatorControllerStatusKeySwitchOpen);
            this.groupBoxControllerStatus.Controls.Add(this.indicatorControllerStatusError);
            this.groupBoxControllerStatus.Controls.Add(this.indicatorControllerStatusEnumerated);
            this.groupBoxControllerStatus.Controls.Add(this.indicatorControllerStatusFault);
            this.groupBoxControllerStatus.Controls.Add(this.indicatorControllerStatusRemoteActive);
            this.groupBoxControllerStatus.Location = new System.Drawing.Point(197, 380);
            this.groupBoxControllerStatus.Name = "groupBoxControllerStatus";
            this.groupBoxControllerStatus.Size = new System.Drawing.Size(220, 63);
            this.groupBoxControllerStatus.TabIndex = 37;
            this.groupBoxControllerStatus.TabStop = false;
            this.groupBoxControllerStatus.Text = "Controller Status";
            // 
            // Status_ContextMenuStrip
            // 
            this.Status_ContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showFaultPanelToolStripMenuItem});
            this.Status_ContextMenuStrip.Name = "Status_ContextMenuStrip";
            this.Status_ContextMenuStrip.Size = new System.Drawing.Size(166, 26);
            // 
            // showFaultPanelToolStripMenuItem
            // 
            this.showFaultPanelToolStripMenuItem.Name = "showFaultPanelToolStripMenuItem";
            this.showFaultPanelToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.showFaultPanelToolStripMenuItem.Text = "Show Fault Panel";
            this.showFaultPanelToolStripMenuItem.Click += new System.EventHandler(this.showFaultPanelToolStripMenuItem_Click);
            // 
            // indicatorControllerStatusKeySwitchOpen
            // 
            this.indicatorControllerStatusKeySwitchOpen.AutoCheck = false;
            this.indicatorControllerStatusKeySwitchOpen.Images = this.imageListLightsYellow;
            this.indicatorControllerStatusKeySwitchOpen.Location = new System.Drawing.Point(6, 48);
            this.indicatorControllerStatusKeySwitchOpen.Name = "indicatorControllerStatusKeySwitchOpen";
            this.indicatorControllerStatusKeySwitchOpen.Size = new System.Drawing.Size(100, 17);
            this.indicatorControllerStatusKeySwitchOpen.TabIndex = 2;
            this.indicatorControllerStatusKeySwitchOpen.Text = "Key Standby";
            this.indicatorControllerStatusKeySwitchOpen.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorControllerStatusKeySwitchOpen.Value = 0;
            // 
            // indicatorControllerStatusError
            // 
            this.indicatorControllerStatusError.AutoCheck = false;
            this.indicatorControllerStatusError.Images = this.imageListLightsRed;
            this.indicatorControllerStatusError.Location = new System.Drawing.Point(112, 14);
            this.indicatorControllerStatusError.Name = "indicatorControllerStatusError";
            this.indicatorControllerStatusError.Size = new System.Drawing.Size(100, 17);
            this.indicatorControllerStatusError.TabIndex = 3;
            this.indicatorControllerStatusError.Text = "Error";
            this.indicatorControllerStatusError.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorControllerStatusError.Value = 0;
            // 
            // indicatorControllerStatusEnumerated
            // 
            this.indicatorControllerStatusEnumerated.AutoCheck = false;
            this.indicatorControllerStatusEnumerated.Images = this.imageListGreenLights;
            this.indicatorControllerStatusEnumerated.Location = new System.Drawing.Point(6, 14);
            this.indicatorControllerStatusEnumerated.Name = "indicatorControllerStatusEnumerated";
            this.indicatorControllerStatusEnumerated.Size = new System.Drawing.Size(100, 17);
            this.indicatorControllerStatusEnumerated.TabIndex = 0;
            this.indicatorControllerStatusEnumerated.Text = "Laser Found";
            this.indicatorControllerStatusEnumerated.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorControllerStatusEnumerated.Value = 0;
            // 
            // indicatorControllerStatusFault
            // 
            this.indicatorControllerStatusFault.AutoCheck = false;
            this.indicatorControllerStatusFault.Images = this.imageListLightsRed;
            this.indicatorControllerStatusFault.Location = new System.Drawing.Point(112, 31);
            this.indicatorControllerStatusFault.Name = "indicatorControllerStatusFault";
            this.indicatorControllerStatusFault.Size = new System.Drawing.Size(100, 17);
            this.indicatorControllerStatusFault.TabIndex = 4;
            this.indicatorControllerStatusFault.Text = "Fault";
            this.indicatorControllerStatusFault.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorControllerStatusFault.Value = 0;
            // 
            // indicatorControllerStatusRemoteActive
            // 
            this.indicatorControllerStatusRemoteActive.AutoCheck = false;
            this.indicatorControllerStatusRemoteActive.Images = this.imageListGreenLights;
            this.indicatorControllerStatusRemoteActive.Location = new System.Drawing.Point(6, 31);
            this.indicatorControllerStatusRemoteActive.Name = "indicatorControllerStatusRemoteActive";
            this.indicatorControllerStatusRemoteActive.Size = new System.Drawing.Size(100, 17);
            this.indicatorControllerStatusRemoteActive.TabIndex = 1;
            this.indicatorControllerStatusRemoteActive.Text = "Remote Active";
            this.indicatorControllerStatusRemoteActive.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorControllerStatusRemoteActive.Value = 0;
            // 
            // groupBoxLaserStatus
            // 
            this.groupBoxLaserStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxLaserStatus.ContextMenuStrip = this.Status_ContextMenuStrip;
            this.groupBoxLaserStatus.Controls.Add(this.indicatorLightLaserDiodePower);
            this.groupBoxLaserStatus.Controls.Add(this.indicatorLightLaserStatusWarmup);
            this.groupBoxLaserStatus.Controls.Add(this.indicatorLightLaserStatusCalGood);
            this.groupBoxLaserStatus.Controls.Add(this.indicatorLightLaserStatusFault);
            this.groupBoxLaserStatus.Controls.Add(this.indicatorLightLaserStatusError);
            this.groupBoxLaserStatus.Controls.Add(this.indicatorLightLaserStatusStandby);
            this.groupBoxLaserStatus.Controls.Add(this.indicatorLightLaserStatusCDRH_Delay);
            this.groupBoxLaserStatus.Controls.Add(this.indicatorLightLaserStatusEmission);
            this.groupBoxLaserStatus.Controls.Add(this.indicatorLightLaserStatusReady);
            this.groupBoxLaserStatus.Location = new System.Drawing.Point(421, 380);
            this.groupBoxLaserStatus.Name = "groupBoxLaserStatus";
            this.groupBoxLaserStatus.Size = new System.Drawing.Size(334, 63);
            this.groupBoxLaserStatus.TabIndex = 38;
            this.groupBoxLaserStatus.TabStop = false;
            this.groupBoxLaserStatus.Text = "Laser Status";
            // 
            // indicatorLightLaserDiodePower
            // 
            this.indicatorLightLaserDiodePower.AutoCheck = false;
            this.indicatorLightLaserDiodePower.Images = this.imageListGreenLights;
            this.indicatorLightLaserDiodePower.Location = new System.Drawing.Point(222, 48);
            this.indicatorLightLaserDiodePower.Name = "indicatorLightLaserDiodePower";
            this.indicatorLightLaserDiodePower.Size = new System.Drawing.Size(106, 17);
            this.indicatorLightLaserDiodePower.TabIndex = 8;
            this.indicatorLightLaserDiodePower.Text = "Diode Power";
            this.indicatorLightLaserDiodePower.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorLightLaserDiodePower.Value = 0;
            // 
            // indicatorLightLaserStatusWarmup
            // 
            this.indicatorLightLaserStatusWarmup.AutoCheck = false;
            this.indicatorLightLaserStatusWarmup.Images = this.imageListLightsYellow;
            this.indicatorLightLaserStatusWarmup.Location = new System.Drawing.Point(114, 31);
            this.indicatorLightLaserStatusWarmup.Name = "indicatorLightLaserStatusWarmup";
            this.indicatorLightLaserStatusWarmup.Size = new System.Drawing.Size(106, 17);
            this.indicatorLightLaserStatusWarmup.TabIndex = 4;
            this.indicatorLightLaserStatusWarmup.Text = "Warm Up";
            this.indicatorLightLaserStatusWarmup.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorLightLaserStatusWarmup.Value = 0;
            // 
            // indicatorLightLaserStatusCalGood
            // 
            this.indicatorLightLaserStatusCalGood.AutoCheck = false;
            this.indicatorLightLaserStatusCalGood.Images = this.imageListCalGoodLight;
            this.indicatorLightLaserStatusCalGood.Location = new System.Drawing.Point(114, 48);
            this.indicatorLightLaserStatusCalGood.Name = "indicatorLightLaserStatusCalGood";
            this.indicatorLightLaserStatusCalGood.Size = new System.Drawing.Size(106, 17);
            this.indicatorLightLaserStatusCalGood.TabIndex = 5;
            this.indicatorLightLaserStatusCalGood.Text = "Calibrated";
            this.indicatorLightLaserStatusCalGood.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorLightLaserStatusCalGood.Value = 0;
            // 
            // indicatorLightLaserStatusFault
            // 
            this.indicatorLightLaserStatusFault.AutoCheck = false;
            this.indicatorLightLaserStatusFault.Images = this.imageListLightsRed;
            this.indicatorLightLaserStatusFault.Location = new System.Drawing.Point(222, 31);
            this.indicatorLightLaserStatusFault.Name = "indicatorLightLaserStatusFault";
            this.indicatorLightLaserStatusFault.Size = new System.Drawing.Size(106, 17);
            this.indicatorLightLaserStatusFault.TabIndex = 7;
            this.indicatorLightLaserStatusFault.Text = "Fault";
            this.indicatorLightLaserStatusFault.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorLightLaserStatusFault.Value = 0;
            // 
            // indicatorLightLaserStatusError
            // 
            this.indicatorLightLaserStatusError.AutoCheck = false;
            this.indicatorLightLaserStatusError.Images = this.imageListLightsRed;
            this.indicatorLightLaserStatusError.Location = new System.Drawing.Point(222, 14);
            this.indicatorLightLaserStatusError.Name = "indicatorLightLaserStatusError";
            this.indicatorLightLaserStatusError.Size = new System.Drawing.Size(106, 17);
            this.indicatorLightLaserStatusError.TabIndex = 6;
            this.indicatorLightLaserStatusError.Text = "Error";
            this.indicatorLightLaserStatusError.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorLightLaserStatusError.Value = 0;
            // 
            // indicatorLightLaserStatusStandby
            // 
            this.indicatorLightLaserStatusStandby.AutoCheck = false;
            this.indicatorLightLaserStatusStandby.Images = this.imageListLightsYellow;
            this.indicatorLightLaserStatusStandby.Location = new System.Drawing.Point(114, 14);
            this.indicatorLightLaserStatusStandby.Name = "indicatorLightLaserStatusStandby";
            this.indicatorLightLaserStatusStandby.Size = new System.Drawing.Size(106, 17);
            this.indicatorLightLaserStatusStandby.TabIndex = 3;
            this.indicatorLightLaserStatusStandby.Text = "Standby";
            this.indicatorLightLaserStatusStandby.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorLightLaserStatusStandby.Value = 0;
            // 
            // indicatorLightLaserStatusCDRH_Delay
            // 
            this.indicatorLightLaserStatusCDRH_Delay.AutoCheck = false;
            this.indicatorLightLaserStatusCDRH_Delay.Images = this.imageListLightsYellow;
            this.indicatorLightLaserStatusCDRH_Delay.Location = new System.Drawing.Point(6, 48);
            this.indicatorLightLaserStatusCDRH_Delay.Name = "indicatorLightLaserStatusCDRH_Delay";
            this.indicatorLightLaserStatusCDRH_Delay.Size = new System.Drawing.Size(106, 17);
            this.indicatorLightLaserStatusCDRH_Delay.TabIndex = 2;
            this.indicatorLightLaserStatusCDRH_Delay.Text = "CDRH Delay";
            this.indicatorLightLaserStatusCDRH_Delay.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorLightLaserStatusCDRH_Delay.Value = 0;
            // 
            // indicatorLightLaserStatusEmission
            // 
            this.indicatorLightLaserStatusEmission.AutoCheck = false;
            this.indicatorLightLaserStatusEmission.Images = this.imageListBlueLights;
            this.indicatorLightLaserStatusEmission.Location = new System.Drawing.Point(6, 31);
            this.indicatorLightLaserStatusEmission.Name = "indicatorLightLaserStatusEmission";
            this.indicatorLightLaserStatusEmission.Size = new System.Drawing.Size(106, 17);
            this.indicatorLightLaserStatusEmission.TabIndex = 1;
            this.indicatorLightLaserStatusEmission.Text = "Emission";
            this.indicatorLightLaserStatusEmission.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorLightLaserStatusEmission.Value = 0;
            // 
            // indicatorLightLaserStatusReady
            // 
            this.indicatorLightLaserStatusReady.AutoCheck = false;
            this.indicatorLightLaserStatusReady.Images = this.imageListGreenLights;
            this.indicatorLightLaserStatusReady.Location = new System.Drawing.Point(6, 14);
            this.indicatorLightLaserStatusReady.Name = "indicatorLightLaserStatusReady";
            this.indicatorLightLaserStatusReady.Size = new System.Drawing.Size(106, 17);
            this.indicatorLightLaserStatusReady.TabIndex = 0;
            this.indicatorLightLaserStatusReady.Text = "Ready";
            this.indicatorLightLaserStatusReady.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorLightLaserStatusReady.Value = 0;
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Location = new System.Drawing.Point(8, 5);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(177, 100);
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxLogo.TabIndex = 33;
            this.pictureBoxLogo.TabStop = false;
            // 
            // groupBox10
            // 
            this.groupBox10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox10.Controls.Add(this.textBoxNoDeviceFound);
            this.groupBox10.Controls.Add(this.DeviceNames);
            this.groupBox10.Location = new System.Drawing.Point(8, 110);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(177, 237);
            this.groupBox10.TabIndex = 34;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Devices";
            // 
            // textBoxNoDeviceFound
            // 
            this.textBoxNoDeviceFound.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxNoDeviceFound.Location = new System.Drawing.Point(8, 21);
            this.textBoxNoDeviceFound.Multiline = true;
            this.textBoxNoDeviceFound.Name = "textBoxNoDeviceFound";
            this.textBoxNoDeviceFound.ReadOnly = true;
            this.textBoxNoDeviceFound.Size = new System.Drawing.Size(161, 200);
            this.textBoxNoDeviceFound.TabIndex = 26;
            this.textBoxNoDeviceFound.TabStop = false;
            this.textBoxNoDeviceFound.Text = "\r\n\r\nNo device found.\r\n\r\nConnect a laser or a controller; the ports are scanned again every few seconds.";
            this.textBoxNoDeviceFound.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxNoDeviceFound.Visible = false;
            // 
            // DeviceNames_ContextMenuStrip (items)
            // 
            this.DeviceNames_ContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ejectDeviceToolStripMenuItem,
            this.toolStripMenuItemReset,
            this.renameSelectedDeviceToolStripMenuItem,
            this.toolStripSeparator2,
            this.expandAllEntriesToolStripMenuItem,
            this.collapseAllDevicesToolStripMenuItem,
            this.toolStripSeparator1,
            this.toolStripMenuItemShowErrorHistory,
            this.reScanDeviceListToolStripMenuItem});
        }
    }
}
