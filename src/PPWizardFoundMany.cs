/*
 * A wizard page that lists several found devices in a read-only grid. Init fills one row per entry
 * of Exchange.DeviceList with type, serial, version and a Low/Med/High battery text. It also
 * writes one "WfdStatus" trace per device to the fitting log. Next is relabeled with the retry key
 * and returns to the Searching screen.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.PropertyProgram;

using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

#endregion


namespace ZalleRo.FittingApp.Fentanix
{
    public class PPWizardFoundMany : PPWizardBaseControl
    {
        private System.ComponentModel.IContainer components;
        private ZalleRo.AppPlatform.Gui.Label label2;
        private DataGridView dgvDevices;
        private DataGridViewTextBoxColumn colDevice;
        private DataGridViewTextBoxColumn colSerial;
        private DataGridViewTextBoxColumn colVersion;
        private DataGridViewTextBoxColumn colBattery;

        public PPWizardFoundMany()
        {
            this.InitializeComponent();
        }

        protected override string GetButtonNextText()
        {
            return "Text.Retry";
        }

        protected override PropertyProgramScreens GetButtonNextScreen()
        {
            return PropertyProgramScreens.Searching;
        }

        protected override string GetPictureResource()
        {
            return "WFD.png";
        }

        /// <summary>
        /// Initialize page.
        /// </summary>
        internal override void Init()
        {
            // Setting the grid background to the page colour hides the grid's empty area.
            dgvDevices.BackgroundColor = BackColor;
            if (Exchange.DeviceList != null)
            {
                // All rows are added in one call, and the loop then fills them by index i, which
                // must stay in step with the foreach order.
                dgvDevices.Rows.Add(Exchange.DeviceList.Count);

                int i = 0;

                foreach (IWirelessFittingDevice device in Exchange.DeviceList)
                {
                    DataGridViewRow row = dgvDevices.Rows[i];
                    // Cells are found by the column Name set in InitializeComponent, so renaming a
                    // column there breaks these lookups.
                    row.Cells["colDevice"].Value = device.Type;
                    row.Cells["colSerial"].Value = device.UniqueId;
                    row.Cells["colVersion"].Value = device.CurrentVersion;
                    // The text is computed once so that the grid cell and the log entry always
                    // match.
                    string batteryLevelStr = GetBatteryLevelStr(device.BatteryLevel);
                    row.Cells["colBattery"].Value = batteryLevelStr;

                    IDictionary<string, object> parameters = new Dictionary<string, object>();
                    // Index equals the grid row number, so each log entry can be matched to its
                    // row.
                    parameters.Add("Index", i);
                    parameters.Add("Type", device.Type);
                    parameters.Add("SerialNumber", device.UniqueId);
                    parameters.Add("Version", device.CurrentVersion);
                    parameters.Add("BatteryLevel", batteryLevelStr);
                    FALogHelper.TraceCommand(this, "WfdStatus", null, parameters);
                    i++;
                }
            }
        }

        private string GetBatteryLevelStr(int batteryLevel)
        {
            // Levels up to 3, including negative values, give Low, 4 to 7 give Med, and 8 or more
            // give High. For example, 7 gives Med and 8 gives High.
            if (batteryLevel <= 3)
                return GuiStrings.GetString("Modifier.Low");
            else if (batteryLevel <= 7)
                return GuiStrings.GetString("Modifier.Med");
            else
                return GuiStrings.GetString("Modifier.High");
        }
       
        #region Clean up

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PPWizardFoundMany));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label2 = new ZalleRo.AppPlatform.Gui.Label();
            this.dgvDevices = new System.Windows.Forms.DataGridView();
            this.colDevice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSerial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBattery = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDevices)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dgvDevices
            // 
            this.dgvDevices.AllowUserToAddRows = false;
            this.dgvDevices.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgvDevices, "dgvDevices");
            this.dgvDevices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDevices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDevice,
            this.colSerial,
            this.colVersion,
            this.colBattery});
            this.dgvDevices.MultiSelect = false;
            this.dgvDevices.Name = "dgvDevices";
            this.dgvDevices.ReadOnly = true;
            this.dgvDevices.RowHeadersVisible = false;
            // 
            // colDevice
            // 
            this.colDevice.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colDevice, "colDevice");
            this.colDevice.Name = "colDevice";
            this.colDevice.ReadOnly = true;
            // 
            // colSerial
            // 
            this.colSerial.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colSerial, "colSerial");
            this.colSerial.Name = "colSerial";
            this.colSerial.ReadOnly = true;
            // 
            // colVersion
            // 
            this.colVersion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colVersion, "colVersion");
            this.colVersion.Name = "colVersion";
            this.colVersion.ReadOnly = true;
            // 
            // colBattery
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colBattery.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.colBattery, "colBattery");
            this.colBattery.Name = "colBattery";
            this.colBattery.ReadOnly = true;
            // 
            // PPWizardFoundMany
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.dgvDevices);
            this.Controls.Add(this.label2);
            this.Name = "PPWizardFoundMany";
            ((System.ComponentModel.ISupportInitialize)(this.dgvDevices)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
