using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Diagnostics;

namespace SyviRen
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.buttonGetData = new System.Windows.Forms.Button();
            this.listBoxHeaders = new System.Windows.Forms.ListBox();
            this.lblTestBoxSerial = new System.Windows.Forms.Label();
            this.listBoxHeadersIndex = new System.Windows.Forms.ListBox();
            this.listBoxUnitGroup = new System.Windows.Forms.ListBox();
            this.labelNo_Data = new System.Windows.Forms.Label();
            this.listBoxRecords = new System.Windows.Forms.ListBox();
            this.listBoxUnitGroup_Index = new System.Windows.Forms.ListBox();
            this.listBoxOutput = new System.Windows.Forms.ListBox();
            this.labelIndexHeader = new System.Windows.Forms.Label();
            this.labelCalibrateDue = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.textBoxTemplate = new System.Windows.Forms.TextBox();
            this.buttonReportTemplate = new System.Windows.Forms.Button();
            this.buttonDestinationDir = new System.Windows.Forms.Button();
            this.textBoxDestinationDir = new System.Windows.Forms.TextBox();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBoxAIS_report = new System.Windows.Forms.GroupBox();
            this.checkBoxShowMeasurements = new System.Windows.Forms.CheckBox();
            this.buttonShowFieldContains = new System.Windows.Forms.Button();
            this.buttonGenerateFields = new System.Windows.Forms.Button();
            this.buttonGenerateAISReport = new System.Windows.Forms.Button();
            this.buttonTemplateFields = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.listBoxUnitGroupType = new System.Windows.Forms.ListBox();
            this.checkBoxDebugInfo = new System.Windows.Forms.CheckBox();
            this.textBoxReportName = new System.Windows.Forms.TextBox();
            this.buttonSaveResults = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setLimitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CheckForUpdateAtStartupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();

            this.groupBoxSaveResult = new System.Windows.Forms.GroupBox();
            this.textBox2 = new System.Windows.Forms.TextBox();

            this.groupBoxEPIRB_Report = new System.Windows.Forms.GroupBox();
            this.buttonShowEPIRBFieldContains = new System.Windows.Forms.Button();
            this.buttonGenerateEPIRBFields = new System.Windows.Forms.Button();
            this.buttonEPRIB_Generate = new System.Windows.Forms.Button();
            this.buttonEPIRB_Fields = new System.Windows.Forms.Button();
            this.textBoxEPRIB_Template = new System.Windows.Forms.TextBox();
            this.buttonEPIRB_Destination = new System.Windows.Forms.Button();
            this.textBoxEPRIB_Report = new System.Windows.Forms.TextBox();
            this.buttonEPIRB_Template = new System.Windows.Forms.Button();
            this.textBoxEPIRB_Destination = new System.Windows.Forms.TextBox();
            this.groupBoxLimits = new System.Windows.Forms.GroupBox();


            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSavelimits = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelHz = new System.Windows.Forms.Label();
            this.textBoxAIS_Reverse = new System.Windows.Forms.TextBox();
            this.textBoxAIS_Forward = new System.Windows.Forms.TextBox();
            this.textBoxCH70_Reverse = new System.Windows.Forms.TextBox();
            this.textBoxCH70_Forward = new System.Windows.Forms.TextBox();
            this.textBoxCH70_Delta = new System.Windows.Forms.TextBox();
            this.textBoxAIS_Delta = new System.Windows.Forms.TextBox();
            this.checkUseLimits = new System.Windows.Forms.CheckBox();


            this.groupBoxAIS_report.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.groupBoxSaveResult.SuspendLayout();

            this.groupBoxEPIRB_Report.SuspendLayout();

            this.groupBoxLimits.SuspendLayout();

            this.SuspendLayout();
            // 
            // buttonGetData
            // 
            this.buttonGetData.Location = new System.Drawing.Point(13, 46);
            this.buttonGetData.Name = "buttonGetData";
            this.buttonGetData.Size = new System.Drawing.Size(75, 23);
            this.buttonGetData.TabIndex = 0;
            this.buttonGetData.Text = "Get list";
            this.buttonGetData.UseVisualStyleBackColor = true;
            this.buttonGetData.Click += new System.EventHandler(this.buttonGetData_Click);
            // 
            // listBoxHeaders
            // 
            this.listBoxHeaders.FormattingEnabled = true;
            this.listBoxHeaders.Location = new System.Drawing.Point(13, 91);
            this.listBoxHeaders.Name = "listBoxHeaders";
            this.listBoxHeaders.Size = new System.Drawing.Size(218, 420);
            this.listBoxHeaders.TabIndex = 1;
            this.listBoxHeaders.SelectedIndexChanged += new System.EventHandler(this.listBoxHeaders_SelectedIndexChanged);
            // 
            // lblTestBoxSerial
            // 
            this.lblTestBoxSerial.AutoSize = true;
            this.lblTestBoxSerial.Location = new System.Drawing.Point(103, 51);
            this.lblTestBoxSerial.Name = "lblTestBoxSerial";
            this.lblTestBoxSerial.Size = new System.Drawing.Size(120, 13);
            this.lblTestBoxSerial.TabIndex = 2;
            this.lblTestBoxSerial.Text = "Zensavio MKII Serial no.:";
            // 
            // listBoxHeadersIndex
            // 
            this.listBoxHeadersIndex.FormattingEnabled = true;
            this.listBoxHeadersIndex.Location = new System.Drawing.Point(1396, 51);
            this.listBoxHeadersIndex.Name = "listBoxHeadersIndex";
            this.listBoxHeadersIndex.Size = new System.Drawing.Size(120, 303);
            this.listBoxHeadersIndex.TabIndex = 3;
            // 
            // listBoxUnitGroup
            // 
            this.listBoxUnitGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxUnitGroup.FormattingEnabled = true;
            this.listBoxUnitGroup.Location = new System.Drawing.Point(237, 91);
            this.listBoxUnitGroup.Name = "listBoxUnitGroup";
            this.listBoxUnitGroup.Size = new System.Drawing.Size(330, 342);
            this.listBoxUnitGroup.TabIndex = 5;
            this.listBoxUnitGroup.SelectedIndexChanged += new System.EventHandler(this.listBoxUnitGroup_SelectedIndexChanged);
            // 
            // labelNo_Data
            // 
            this.labelNo_Data.AutoSize = true;
            this.labelNo_Data.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNo_Data.Location = new System.Drawing.Point(432, 46);
            this.labelNo_Data.Name = "labelNo_Data";
            this.labelNo_Data.Size = new System.Drawing.Size(134, 20);
            this.labelNo_Data.TabIndex = 8;
            this.labelNo_Data.Text = "No data for report";
            this.labelNo_Data.Visible = false;
            // 
            // listBoxRecords
            // 
            this.listBoxRecords.FormattingEnabled = true;
            this.listBoxRecords.Location = new System.Drawing.Point(1118, 194);
            this.listBoxRecords.Name = "listBoxRecords";
            this.listBoxRecords.Size = new System.Drawing.Size(424, 576);
            this.listBoxRecords.TabIndex = 9;
            // 
            // listBoxUnitGroup_Index
            // 
            this.listBoxUnitGroup_Index.FormattingEnabled = true;
            this.listBoxUnitGroup_Index.Location = new System.Drawing.Point(1183, 426);
            this.listBoxUnitGroup_Index.Name = "listBoxUnitGroup_Index";
            this.listBoxUnitGroup_Index.Size = new System.Drawing.Size(55, 433);
            this.listBoxUnitGroup_Index.TabIndex = 10;
            // 
            // listBoxOutput
            // 
            this.listBoxOutput.FormattingEnabled = true;
            this.listBoxOutput.Location = new System.Drawing.Point(693, 39);
            this.listBoxOutput.Name = "listBoxOutput";
            this.listBoxOutput.Size = new System.Drawing.Size(431, 290);
            this.listBoxOutput.TabIndex = 12;
            // 
            // labelIndexHeader
            // 
            this.labelIndexHeader.AutoSize = true;
            this.labelIndexHeader.Location = new System.Drawing.Point(36, 76);
            this.labelIndexHeader.Name = "labelIndexHeader";
            this.labelIndexHeader.Size = new System.Drawing.Size(135, 13);
            this.labelIndexHeader.TabIndex = 13;
            this.labelIndexHeader.Text = "MMSI        Time  and Date ";
            this.labelIndexHeader.Visible = false;
            // 
            // labelCalibrateDue
            // 
            this.labelCalibrateDue.AutoSize = true;
            this.labelCalibrateDue.Location = new System.Drawing.Point(243, 51);
            this.labelCalibrateDue.Name = "labelCalibrateDue";
            this.labelCalibrateDue.Size = new System.Drawing.Size(74, 13);
            this.labelCalibrateDue.TabIndex = 14;
            this.labelCalibrateDue.Text = "Calibrate Due:";
            this.labelCalibrateDue.Visible = false;
            this.labelCalibrateDue.Click += new System.EventHandler(this.labelCalibrateDue_Click);
            // 
            // textBoxTemplate
            // 
            this.textBoxTemplate.Location = new System.Drawing.Point(6, 19);
            this.textBoxTemplate.Name = "textBoxTemplate";
            this.textBoxTemplate.Size = new System.Drawing.Size(134, 20);
            this.textBoxTemplate.TabIndex = 15;
            // 
            // buttonReportTemplate
            // 
            this.buttonReportTemplate.Location = new System.Drawing.Point(146, 16);
            this.buttonReportTemplate.Name = "buttonReportTemplate";
            this.buttonReportTemplate.Size = new System.Drawing.Size(75, 23);
            this.buttonReportTemplate.TabIndex = 16;
            this.buttonReportTemplate.Text = "Template";
            this.buttonReportTemplate.UseVisualStyleBackColor = true;
            this.buttonReportTemplate.Click += new System.EventHandler(this.buttonReportTemplate_Click);
            // 
            // buttonDestinationDir
            // 
            this.buttonDestinationDir.Location = new System.Drawing.Point(146, 45);
            this.buttonDestinationDir.Name = "buttonDestinationDir";
            this.buttonDestinationDir.Size = new System.Drawing.Size(75, 23);
            this.buttonDestinationDir.TabIndex = 18;
            this.buttonDestinationDir.Text = "Destination";
            this.buttonDestinationDir.UseVisualStyleBackColor = true;
            this.buttonDestinationDir.Click += new System.EventHandler(this.buttonDestinationDir_Click);
            // 
            // textBoxDestinationDir
            // 
            this.textBoxDestinationDir.Location = new System.Drawing.Point(6, 47);
            this.textBoxDestinationDir.Name = "textBoxDestinationDir";
            this.textBoxDestinationDir.Size = new System.Drawing.Size(134, 20);
            this.textBoxDestinationDir.TabIndex = 17;

            // textBoxFileName
            // 
            this.textBoxFileName.Location = new System.Drawing.Point(6, 73);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(134, 20);
            this.textBoxFileName.TabIndex = 19;
            // 
            // groupBoxAIS_report
            // 
            this.groupBoxAIS_report.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxAIS_report.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxAIS_report.Controls.Add(this.checkBoxShowMeasurements);
            this.groupBoxAIS_report.Controls.Add(this.buttonShowFieldContains);
            this.groupBoxAIS_report.Controls.Add(this.buttonGenerateFields);
            this.groupBoxAIS_report.Controls.Add(this.buttonGenerateAISReport);
            this.groupBoxAIS_report.Controls.Add(this.buttonTemplateFields);
            this.groupBoxAIS_report.Controls.Add(this.textBoxTemplate);
            this.groupBoxAIS_report.Controls.Add(this.buttonDestinationDir);
            this.groupBoxAIS_report.Controls.Add(this.textBoxFileName);
            this.groupBoxAIS_report.Controls.Add(this.buttonReportTemplate);
            this.groupBoxAIS_report.Controls.Add(this.textBoxDestinationDir);
            this.groupBoxAIS_report.Location = new System.Drawing.Point(29, 670);
            this.groupBoxAIS_report.Name = "groupBoxAIS_report";
            this.groupBoxAIS_report.Size = new System.Drawing.Size(274, 121);
            this.groupBoxAIS_report.TabIndex = 20;
            this.groupBoxAIS_report.TabStop = false;
            this.groupBoxAIS_report.Text = "AIS report";
            // 
            // checkBoxShowMeasurements
            // 
            this.checkBoxShowMeasurements.AutoSize = true;
            this.checkBoxShowMeasurements.Checked = true;
            this.checkBoxShowMeasurements.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowMeasurements.Location = new System.Drawing.Point(6, 98);
            this.checkBoxShowMeasurements.Name = "checkBoxShowMeasurements";
            this.checkBoxShowMeasurements.Size = new System.Drawing.Size(125, 17);
            this.checkBoxShowMeasurements.TabIndex = 30;
            this.checkBoxShowMeasurements.Text = "Show Measurements";
            this.checkBoxShowMeasurements.UseVisualStyleBackColor = true;
            // 
            // buttonShowFieldContains
            // 
            this.buttonShowFieldContains.Location = new System.Drawing.Point(227, 42);
            this.buttonShowFieldContains.Name = "buttonShowFieldContains";
            this.buttonShowFieldContains.Size = new System.Drawing.Size(74, 25);
            this.buttonShowFieldContains.TabIndex = 23;
            this.buttonShowFieldContains.Text = "ShowFieldCo";
            this.buttonShowFieldContains.UseVisualStyleBackColor = true;
            this.buttonShowFieldContains.Click += new System.EventHandler(this.buttonShowFieldContains_Click);
            // 
            // buttonGenerateFields
            // 
            this.buttonGenerateFields.Location = new System.Drawing.Point(226, 70);
            this.buttonGenerateFields.Name = "buttonGenerateFields";
            this.buttonGenerateFields.Size = new System.Drawing.Size(75, 23);
            this.buttonGenerateFields.TabIndex = 22;
            this.buttonGenerateFields.Text = "ShowFields";
            this.buttonGenerateFields.UseVisualStyleBackColor = true;
            this.buttonGenerateFields.Click += new System.EventHandler(this.buttonGenerateFields_Click);
            // 
            // buttonGenerateAISReport
            // 
            this.buttonGenerateAISReport.Location = new System.Drawing.Point(146, 71);
            this.buttonGenerateAISReport.Name = "buttonGenerateAISReport";
            this.buttonGenerateAISReport.Size = new System.Drawing.Size(75, 23);
            this.buttonGenerateAISReport.TabIndex = 21;
            this.buttonGenerateAISReport.Text = "Generate";
            this.buttonGenerateAISReport.UseVisualStyleBackColor = true;
            this.buttonGenerateAISReport.Click += new System.EventHandler(this.buttonGenerateAISReport_Click);
            // 
            // buttonTemplateFields
            // 
            this.buttonTemplateFields.Location = new System.Drawing.Point(226, 16);
            this.buttonTemplateFields.Name = "buttonTemplateFields";
            this.buttonTemplateFields.Size = new System.Drawing.Size(75, 23);
            this.buttonTemplateFields.TabIndex = 20;
            this.buttonTemplateFields.Text = "List fields";
            this.buttonTemplateFields.UseVisualStyleBackColor = true;
            this.buttonTemplateFields.Click += new System.EventHandler(this.buttonTemplateFields_Click);
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(573, 39);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(526, 509);
            this.textBox1.TabIndex = 21;
            this.textBox1.Visible = false;
            // 
            // listBoxUnitGroupType
            // 
            this.listBoxUnitGroupType.FormattingEnabled = true;
            this.listBoxUnitGroupType.Location = new System.Drawing.Point(1144, 426);
            this.listBoxUnitGroupType.Name = "listBoxUnitGroupType";
            this.listBoxUnitGroupType.Size = new System.Drawing.Size(50, 433);
            this.listBoxUnitGroupType.TabIndex = 22;
            // 
            // checkBoxDebugInfo
            // 
            this.checkBoxDebugInfo.AutoSize = true;
            this.checkBoxDebugInfo.Location = new System.Drawing.Point(1282, 688);
            this.checkBoxDebugInfo.Name = "checkBoxDebugInfo";
            this.checkBoxDebugInfo.Size = new System.Drawing.Size(78, 17);
            this.checkBoxDebugInfo.TabIndex = 23;
            this.checkBoxDebugInfo.Text = "Debug info";
            this.checkBoxDebugInfo.UseVisualStyleBackColor = true;
            this.checkBoxDebugInfo.CheckedChanged += new System.EventHandler(this.checkBoxDebugInfo_CheckedChanged);
            // 
            // textBoxReportName
            // 
            this.textBoxReportName.Location = new System.Drawing.Point(6, 19);
            this.textBoxReportName.Name = "textBoxReportName";
            this.textBoxReportName.Size = new System.Drawing.Size(134, 20);
            this.textBoxReportName.TabIndex = 24;
            // 
            // buttonSaveResults
            // 
            this.buttonSaveResults.Location = new System.Drawing.Point(157, 19);
            this.buttonSaveResults.Name = "buttonSaveResults";
            this.buttonSaveResults.Size = new System.Drawing.Size(75, 23);
            this.buttonSaveResults.TabIndex = 25;
            this.buttonSaveResults.Text = "Save";
            this.buttonSaveResults.UseVisualStyleBackColor = true;
            this.buttonSaveResults.Click += new System.EventHandler(this.buttonSaveResults_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.checkForUpdatesToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1126, 24);
            this.menuStrip1.TabIndex = 26;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.getSettingsToolStripMenuItem,
            this.setLimitsToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // getSettingsToolStripMenuItem
            // 
            this.getSettingsToolStripMenuItem.Name = "getSettingsToolStripMenuItem";
            this.getSettingsToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.getSettingsToolStripMenuItem.Text = "Get settings";
            this.getSettingsToolStripMenuItem.Click += new System.EventHandler(this.getSettingsToolStripMenuItem_Click);
            // 
            // setLimitsToolStripMenuItem
            // 
            this.setLimitsToolStripMenuItem.Name = "setLimitsToolStripMenuItem";
            this.setLimitsToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.setLimitsToolStripMenuItem.Text = "Set limits";
            this.setLimitsToolStripMenuItem.Visible = false;
            this.setLimitsToolStripMenuItem.Click += new System.EventHandler(this.setLimitsToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CheckForUpdateAtStartupToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // CheckForUpdateAtStartupToolStripMenuItem
            // 
            this.CheckForUpdateAtStartupToolStripMenuItem.Checked = true;
            this.CheckForUpdateAtStartupToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckForUpdateAtStartupToolStripMenuItem.Name = "CheckForUpdateAtStartupToolStripMenuItem";
            this.CheckForUpdateAtStartupToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.CheckForUpdateAtStartupToolStripMenuItem.Text = "Auto check for updates";
            this.CheckForUpdateAtStartupToolStripMenuItem.Click += new System.EventHandler(this.CheckForUpdateAtStartupToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(55, 20);
            this.aboutToolStripMenuItem.Text = "About.";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(118, 20);
            this.checkForUpdatesToolStripMenuItem.Text = "Check for updates.";
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // groupBoxSaveResult
            // 
            this.groupBoxSaveResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxSaveResult.Controls.Add(this.buttonSaveResults);
            this.groupBoxSaveResult.Controls.Add(this.textBoxReportName);
            this.groupBoxSaveResult.Location = new System.Drawing.Point(641, 731);
            this.groupBoxSaveResult.Name = "groupBoxSaveResult";
            this.groupBoxSaveResult.Size = new System.Drawing.Size(256, 48);
            this.groupBoxSaveResult.TabIndex = 27;
            this.groupBoxSaveResult.TabStop = false;
            this.groupBoxSaveResult.Text = "Save result";
            this.groupBoxSaveResult.Visible = false;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(1183, 426);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(274, 411);
            this.textBox2.TabIndex = 28;
            this.textBox2.Visible = false;
            // 
            // groupBoxEPIRB_Report
            // 
            this.groupBoxEPIRB_Report.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxEPIRB_Report.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxEPIRB_Report.Controls.Add(this.buttonShowEPIRBFieldContains);
            this.groupBoxEPIRB_Report.Controls.Add(this.buttonGenerateEPIRBFields);

            this.groupBoxEPIRB_Report.Controls.Add(this.buttonEPRIB_Generate);
            this.groupBoxEPIRB_Report.Controls.Add(this.buttonEPIRB_Fields);
            this.groupBoxEPIRB_Report.Controls.Add(this.textBoxEPRIB_Template);
            this.groupBoxEPIRB_Report.Controls.Add(this.buttonEPIRB_Destination);
            this.groupBoxEPIRB_Report.Controls.Add(this.textBoxEPRIB_Report);
            this.groupBoxEPIRB_Report.Controls.Add(this.buttonEPIRB_Template);
            this.groupBoxEPIRB_Report.Controls.Add(this.textBoxEPIRB_Destination);
            this.groupBoxEPIRB_Report.Location = new System.Drawing.Point(421, 683);
            this.groupBoxEPIRB_Report.Name = "groupBoxEPIRB_Report";
            this.groupBoxEPIRB_Report.Size = new System.Drawing.Size(310, 97);
            this.groupBoxEPIRB_Report.TabIndex = 29;
            this.groupBoxEPIRB_Report.TabStop = false;
            this.groupBoxEPIRB_Report.Text = "EPIRB report";
            // 
            // buttonShowEPIRBFieldContains
            // 
            this.buttonShowEPIRBFieldContains.Location = new System.Drawing.Point(227, 42);
            this.buttonShowEPIRBFieldContains.Name = "buttonShowEPIRBFieldContains";
            this.buttonShowEPIRBFieldContains.Size = new System.Drawing.Size(74, 25);
            this.buttonShowEPIRBFieldContains.TabIndex = 23;
            this.buttonShowEPIRBFieldContains.Text = "ShowFieldCo";
            this.buttonShowEPIRBFieldContains.UseVisualStyleBackColor = true;
            this.buttonShowEPIRBFieldContains.Click += new System.EventHandler(this.buttonShowEPIRBFieldContains_Click);
            // 
            // buttonGenerateEPIRBFields
            // 
            this.buttonGenerateEPIRBFields.Location = new System.Drawing.Point(226, 70);
            this.buttonGenerateEPIRBFields.Name = "buttonGenerateEPIRBFields";
            this.buttonGenerateEPIRBFields.Size = new System.Drawing.Size(75, 23);
            this.buttonGenerateEPIRBFields.TabIndex = 22;
            this.buttonGenerateEPIRBFields.Text = "ShowFields";
            this.buttonGenerateEPIRBFields.UseVisualStyleBackColor = true;
            this.buttonGenerateEPIRBFields.Click += new System.EventHandler(this.buttonGenerateEPIRBFields_Click);
            // 
            // buttonEPRIB_Generate
            // 
            this.buttonEPRIB_Generate.Location = new System.Drawing.Point(146, 71);
            this.buttonEPRIB_Generate.Name = "buttonEPRIB_Generate";
            this.buttonEPRIB_Generate.Size = new System.Drawing.Size(75, 23);
            this.buttonEPRIB_Generate.TabIndex = 21;
            this.buttonEPRIB_Generate.Text = "Generate";
            this.buttonEPRIB_Generate.UseVisualStyleBackColor = true;
            this.buttonEPRIB_Generate.Click += new System.EventHandler(this.buttonEPRIB_Generate_Click);
            // 
            // buttonEPIRB_Fields
            // 
            this.buttonEPIRB_Fields.Location = new System.Drawing.Point(226, 16);
            this.buttonEPIRB_Fields.Name = "buttonEPIRB_Fields";
            this.buttonEPIRB_Fields.Size = new System.Drawing.Size(75, 23);
            this.buttonEPIRB_Fields.TabIndex = 20;
            this.buttonEPIRB_Fields.Text = "List fields";
            this.buttonEPIRB_Fields.UseVisualStyleBackColor = true;
            this.buttonEPIRB_Fields.Click += new System.EventHandler(this.buttonEPIRB_Fields_Click);
            // 
            // textBoxEPRIB_Template
            // 
            this.textBoxEPRIB_Template.Location = new System.Drawing.Point(6, 19);
            this.textBoxEPRIB_Template.Name = "textBoxEPRIB_Template";
            this.textBoxEPRIB_Template.Size = new System.Drawing.Size(134, 20);
            this.textBoxEPRIB_Template.TabIndex = 15;
            // 
            // buttonEPIRB_Destination
            // 
            this.buttonEPIRB_Destination.Location = new System.Drawing.Point(146, 45);
            this.buttonEPIRB_Destination.Name = "buttonEPIRB_Destination";
            this.buttonEPIRB_Destination.Size = new System.Drawing.Size(75, 23);
            this.buttonEPIRB_Destination.TabIndex = 18;
            this.buttonEPIRB_Destination.Text = "Destination";
            this.buttonEPIRB_Destination.UseVisualStyleBackColor = true;
            this.buttonEPIRB_Destination.Click += new System.EventHandler(this.buttonEPIRB_Destination_Click);
            // 
            // textBoxEPRIB_Report
            // 
            this.textBoxEPRIB_Report.Location = new System.Drawing.Point(6, 73);
            this.textBoxEPRIB_Report.Name = "textBoxEPRIB_Report";
            this.textBoxEPRIB_Report.Size = new System.Drawing.Size(134, 20);
            this.textBoxEPRIB_Report.TabIndex = 19;
            // 
            // buttonEPIRB_Template
            // 
            this.buttonEPIRB_Template.Location = new System.Drawing.Point(146, 16);
            this.buttonEPIRB_Template.Name = "buttonEPIRB_Template";
            this.buttonEPIRB_Template.Size = new System.Drawing.Size(75, 23);
            this.buttonEPIRB_Template.TabIndex = 16;
            this.buttonEPIRB_Template.Text = "Template";
            this.buttonEPIRB_Template.UseVisualStyleBackColor = true;
            this.buttonEPIRB_Template.Click += new System.EventHandler(this.buttonEPIRB_Template_Click);
            // 
            // textBoxEPIRB_Destination
            // 
            this.textBoxEPIRB_Destination.Location = new System.Drawing.Point(6, 47);
            this.textBoxEPIRB_Destination.Name = "textBoxEPIRB_Destination";
            this.textBoxEPIRB_Destination.Size = new System.Drawing.Size(134, 20);
            this.textBoxEPIRB_Destination.TabIndex = 17;
            // 
            // groupBoxLimits
            // 
            this.groupBoxLimits.Controls.Add(this.label9);
            this.groupBoxLimits.Controls.Add(this.label8);
            this.groupBoxLimits.Controls.Add(this.label7);
            this.groupBoxLimits.Controls.Add(this.label6);
            this.groupBoxLimits.Controls.Add(this.buttonCancel);
            this.groupBoxLimits.Controls.Add(this.buttonSavelimits);
            this.groupBoxLimits.Controls.Add(this.label5);
            this.groupBoxLimits.Controls.Add(this.label4);
            this.groupBoxLimits.Controls.Add(this.label3);
            this.groupBoxLimits.Controls.Add(this.label2);
            this.groupBoxLimits.Controls.Add(this.label1);
            this.groupBoxLimits.Controls.Add(this.labelHz);
            this.groupBoxLimits.Controls.Add(this.textBoxAIS_Reverse);
            this.groupBoxLimits.Controls.Add(this.textBoxAIS_Forward);
            this.groupBoxLimits.Controls.Add(this.textBoxCH70_Reverse);
            this.groupBoxLimits.Controls.Add(this.textBoxCH70_Forward);
            this.groupBoxLimits.Controls.Add(this.textBoxCH70_Delta);
            this.groupBoxLimits.Controls.Add(this.textBoxAIS_Delta);
            this.groupBoxLimits.Location = new System.Drawing.Point(237, 124);
            this.groupBoxLimits.Name = "groupBoxLimits";
            this.groupBoxLimits.Size = new System.Drawing.Size(324, 118);
            this.groupBoxLimits.TabIndex = 30;
            this.groupBoxLimits.TabStop = false;
            this.groupBoxLimits.Text = "Limits";
            this.groupBoxLimits.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(209, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(68, 13);
            this.label9.TabIndex = 26;
            this.label9.Text = "Max. reverse";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(115, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 13);
            this.label8.TabIndex = 25;
            this.label8.Text = "Min. forward";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 58);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(28, 13);
            this.label7.TabIndex = 24;
            this.label7.Text = "VHF";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 33);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(24, 13);
            this.label6.TabIndex = 23;
            this.label6.Text = "AIS";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(233, 83);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(61, 23);
            this.buttonCancel.TabIndex = 22;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSavelimits
            // 
            this.buttonSavelimits.Location = new System.Drawing.Point(166, 83);
            this.buttonSavelimits.Name = "buttonSavelimits";
            this.buttonSavelimits.Size = new System.Drawing.Size(61, 23);
            this.buttonSavelimits.TabIndex = 21;
            this.buttonSavelimits.Text = "Save";
            this.buttonSavelimits.UseVisualStyleBackColor = true;
            this.buttonSavelimits.Click += new System.EventHandler(this.buttonSavelimits_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(260, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 13);
            this.label5.TabIndex = 20;
            this.label5.Text = "1/10 Wat";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(260, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 13);
            this.label4.TabIndex = 19;
            this.label4.Text = "1/10 Wat";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(165, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "1/10 Wat";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(165, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "1/10 Wat";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(83, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "+/-Hz";
            // 
            // labelHz
            // 
            this.labelHz.AutoSize = true;
            this.labelHz.Location = new System.Drawing.Point(83, 33);
            this.labelHz.Name = "labelHz";
            this.labelHz.Size = new System.Drawing.Size(34, 13);
            this.labelHz.TabIndex = 15;
            this.labelHz.Text = "+/-Hz";
            // 
            // textBoxAIS_Reverse
            // 
            this.textBoxAIS_Reverse.Location = new System.Drawing.Point(224, 26);
            this.textBoxAIS_Reverse.Name = "textBoxAIS_Reverse";
            this.textBoxAIS_Reverse.Size = new System.Drawing.Size(33, 20);
            this.textBoxAIS_Reverse.TabIndex = 8;
            this.textBoxAIS_Reverse.Text = "10";
            // 
            // textBoxAIS_Forward
            // 
            this.textBoxAIS_Forward.Location = new System.Drawing.Point(132, 26);
            this.textBoxAIS_Forward.Name = "textBoxAIS_Forward";
            this.textBoxAIS_Forward.Size = new System.Drawing.Size(33, 20);
            this.textBoxAIS_Forward.TabIndex = 7;
            this.textBoxAIS_Forward.Text = "100";
            // 
            // textBoxCH70_Reverse
            // 
            this.textBoxCH70_Reverse.Location = new System.Drawing.Point(224, 55);
            this.textBoxCH70_Reverse.Name = "textBoxCH70_Reverse";
            this.textBoxCH70_Reverse.Size = new System.Drawing.Size(33, 20);
            this.textBoxCH70_Reverse.TabIndex = 6;
            this.textBoxCH70_Reverse.Text = "10";
            // 
            // textBoxCH70_Forward
            // 
            this.textBoxCH70_Forward.Location = new System.Drawing.Point(132, 55);
            this.textBoxCH70_Forward.Name = "textBoxCH70_Forward";
            this.textBoxCH70_Forward.Size = new System.Drawing.Size(33, 20);
            this.textBoxCH70_Forward.TabIndex = 5;
            this.textBoxCH70_Forward.Text = "100";
            // 
            // textBoxCH70_Delta
            // 
            this.textBoxCH70_Delta.Location = new System.Drawing.Point(36, 55);
            this.textBoxCH70_Delta.Name = "textBoxCH70_Delta";
            this.textBoxCH70_Delta.Size = new System.Drawing.Size(41, 20);
            this.textBoxCH70_Delta.TabIndex = 1;
            this.textBoxCH70_Delta.Text = "6000";
            // 
            // textBoxAIS_Delta
            // 
            this.textBoxAIS_Delta.Location = new System.Drawing.Point(36, 26);
            this.textBoxAIS_Delta.Name = "textBoxAIS_Delta";
            this.textBoxAIS_Delta.Size = new System.Drawing.Size(41, 20);
            this.textBoxAIS_Delta.TabIndex = 0;
            this.textBoxAIS_Delta.Text = "6000";
            // 
            // checkUseLimits
            // 
            this.checkUseLimits.AutoSize = true;
            this.checkUseLimits.Location = new System.Drawing.Point(316, 645);
            this.checkUseLimits.Name = "checkUseLimits";
            this.checkUseLimits.Size = new System.Drawing.Size(80, 17);
            this.checkUseLimits.TabIndex = 31;
            this.checkUseLimits.Text = "checkBox1";
            this.checkUseLimits.UseVisualStyleBackColor = true;
            this.checkUseLimits.Visible = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1126, 791);
            this.Controls.Add(this.checkUseLimits);
            this.Controls.Add(this.groupBoxLimits);
            this.Controls.Add(this.groupBoxEPIRB_Report);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.groupBoxSaveResult);

            this.Controls.Add(this.checkBoxDebugInfo);
            this.Controls.Add(this.listBoxUnitGroupType);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.groupBoxAIS_report);
            this.Controls.Add(this.labelCalibrateDue);
            this.Controls.Add(this.labelIndexHeader);
            this.Controls.Add(this.listBoxOutput);
            this.Controls.Add(this.listBoxUnitGroup_Index);
            this.Controls.Add(this.listBoxRecords);
            this.Controls.Add(this.labelNo_Data);
            this.Controls.Add(this.listBoxUnitGroup);
            this.Controls.Add(this.listBoxHeadersIndex);
            this.Controls.Add(this.lblTestBoxSerial);
            this.Controls.Add(this.listBoxHeaders);
            this.Controls.Add(this.buttonGetData);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "Zensavio PC report";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.groupBoxAIS_report.ResumeLayout(false);
            this.groupBoxAIS_report.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBoxSaveResult.ResumeLayout(false);
            this.groupBoxSaveResult.PerformLayout();
            this.groupBoxEPIRB_Report.ResumeLayout(false);
            this.groupBoxEPIRB_Report.PerformLayout();
            
            this.groupBoxLimits.ResumeLayout(false);
            this.groupBoxLimits.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button buttonGetData;
        private System.Windows.Forms.ListBox listBoxHeaders;
        private System.Windows.Forms.Label lblTestBoxSerial;
        private System.Windows.Forms.ListBox listBoxHeadersIndex;
        private System.Windows.Forms.ListBox listBoxUnitGroup;
        private System.Windows.Forms.Label labelNo_Data;
        private System.Windows.Forms.ListBox listBoxRecords;
        private System.Windows.Forms.ListBox listBoxUnitGroup_Index;
        private System.Windows.Forms.ListBox listBoxOutput;
        private System.Windows.Forms.Label labelIndexHeader;
        private System.Windows.Forms.Label labelCalibrateDue;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox textBoxTemplate;
        private System.Windows.Forms.Button buttonReportTemplate;
        private System.Windows.Forms.Button buttonDestinationDir;
        private System.Windows.Forms.TextBox textBoxDestinationDir;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.GroupBox groupBoxAIS_report;
        private System.Windows.Forms.CheckBox checkBoxShowMeasurements;
        private System.Windows.Forms.Button buttonShowFieldContains;
        private System.Windows.Forms.Button buttonGenerateFields;
        private System.Windows.Forms.Button buttonGenerateAISReport;
        private System.Windows.Forms.Button buttonTemplateFields;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ListBox listBoxUnitGroupType;
        private System.Windows.Forms.CheckBox checkBoxDebugInfo;
        private System.Windows.Forms.TextBox textBoxReportName;
        private System.Windows.Forms.Button buttonSaveResults;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setLimitsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CheckForUpdateAtStartupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBoxSaveResult;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.GroupBox groupBoxEPIRB_Report;
        private System.Windows.Forms.Button buttonShowEPIRBFieldContains;
        private System.Windows.Forms.Button buttonGenerateEPIRBFields;
        private System.Windows.Forms.Button buttonEPRIB_Generate;
        private System.Windows.Forms.Button buttonEPIRB_Fields;
        private System.Windows.Forms.TextBox textBoxEPRIB_Template;
        private System.Windows.Forms.Button buttonEPIRB_Destination;
        private System.Windows.Forms.TextBox textBoxEPRIB_Report;
        private System.Windows.Forms.Button buttonEPIRB_Template;
        private System.Windows.Forms.TextBox textBoxEPIRB_Destination;
        private System.Windows.Forms.GroupBox groupBoxLimits;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSavelimits;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelHz;
        private System.Windows.Forms.TextBox textBoxAIS_Reverse;
        private System.Windows.Forms.TextBox textBoxAIS_Forward;
        private System.Windows.Forms.TextBox textBoxCH70_Reverse;
        private System.Windows.Forms.TextBox textBoxCH70_Forward;
        private System.Windows.Forms.TextBox textBoxCH70_Delta;
        private System.Windows.Forms.TextBox textBoxAIS_Delta;
        private System.Windows.Forms.CheckBox checkUseLimits;
    }
}
