namespace ZalleRo.FittingApp.Fentanix
{
    internal class FormAccessoriesSettings : FormDialogBase
    {
        private System.ComponentModel.IContainer components = null;
        private readonly ZalleRo.AppPlatform.IAcP.AcPAccessoryLinkId _linkId = null;
        private readonly ZalleRo.AppFramework.IExtraBlobAccess _extraBlob = null;
        private readonly System.Drawing.Color _bkColor = System.Drawing.Color.Transparent;
        private bool _hasAccessoryChanged = false;

        internal FormAccessoriesSettings(ZalleRo.AppPlatform.IAcP.AcPAccessoryLinkId linkId, ZalleRo.AppFramework.IExtraBlobAccess extraBlob)
        {
            this.InitializeComponent();
            _linkId = linkId;
            _extraBlob = extraBlob;

            _bkColor = this.textAccTypeDevice.BackColor;

            this.RefreshClientAccessoryData();
        }

        internal bool HasAccessoryChanged { get { return _hasAccessoryChanged; } }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // attention: timerLoad just a hack, to correctly update input controls state (first go there, then come back here)
            this.timerLoad.Start();
        }

        private void timerLoad_Tick(object sender, System.EventArgs e)
        {
            // attention: timerLoad just a hack, to correctly update input controls state (first go there, then come back here)
            this.timerLoad.Stop();

            this.ResetClientAccessoryData();
            this.ResetDeviceAccessoryData(null);
        }

        #region support of capture/restore actions

        private void comboBoxAccTypeClient_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.RefreshClientAccessoryData();
        }


        private void ResetClientAccessoryData()
        {
            AppCursor cursor = AppCursor.Wait();
            try
            {
                System.Collections.Generic.List<ZalleRo.AppPlatform.AccessoryManager.IExtendedAccessory> list = null;
                try
                {
                    ZalleRo.AppPlatform.Facade.IAccessoryCaptureReplayNode captureReplayIntf = CommonData.AccessoryManagerNode.GetCaptureReplayNode();
                    if (captureReplayIntf != null && _extraBlob != null)
                    {
                        list = captureReplayIntf.ReadFromExtraBlob(_extraBlob);
                    }
                }
                catch (System.Exception exc)
                {
                    FormAccessoriesSettings.ShowExceptionInfo(exc, "Accessories.Msg.ReadFromExtraBlobFailure");
                }
                finally
                {
                    this.comboBoxAccTypeClient.Items.Clear();
                    this.comboBoxAccTypeClient.BackColor = _bkColor;

                    if (list != null && list.Count > 0)
                    {
                        this.comboBoxAccTypeClient.BackColor = this.BrightenColor(_bkColor);
                        for (int i = 0; i < list.Count; i++)
                        {
                            this.comboBoxAccTypeClient.Items.Add(new FormAccessoriesSettings.AccessoriesSettingsData(list[i]));
                        }
                    }

                    this.comboBoxAccTypeClient.Items.Insert(0, new FormAccessoriesSettings.AccessoriesSettingsData(null));

                    this.SelectAppropriateAccessory();

                    this.RefreshClientAccessoryData();
                }
            }
            finally
            {
                if (cursor != null)
                {
                    cursor.Dispose();
                }
            }
        }

        private void ResetDeviceAccessoryData(ZalleRo.AppPlatform.Facade.IAccessoryCaptureReplayNode captureReplayIntf)
        {
            AppCursor cursor = AppCursor.Wait();
            try
            {
                bool bSelfCapture = false;
                string versionText = string.Empty;
                string programsText = string.Empty;
                string pairingIdText = string.Empty;
                string serialNoText = string.Empty;
                string typeId = string.Empty;
                string id = string.Empty;
                // attention: "Tag" used to remember the capture Accessory (original data, no change)
                FormAccessoriesSettings.AccessoriesSettingsData accData = new FormAccessoriesSettings.AccessoriesSettingsData(null);
                try
                {
                    if (captureReplayIntf == null)
                    {
                        bSelfCapture = true;
                        captureReplayIntf = CommonData.AccessoryManagerNode.GetCaptureReplayNode();
                    }
                    accData.RetrievedAccessory = captureReplayIntf.ReadFromDevice(_linkId);
                    GetAccessoryParams(accData, false, ref typeId, ref id, ref versionText, ref programsText, ref pairingIdText, ref serialNoText);
                }
                catch (System.Exception exc)
                {
                    if (bSelfCapture)
                    {
                        FormAccessoriesSettings.ShowExceptionInfo(exc, "Accessories.Msg.ReadFromDeviceFailure");
                    }
                }
                finally
                {
                    this.textAccTypeDevice.BackColor = textAccIdDevice.BackColor = this.textAccVersionDevice.BackColor = this.textAccProgramsDevice.BackColor = (accData.RetrievedAccessory != null) ? BrightenColor(_bkColor) : _bkColor;
                    this.textAccTypeDevice.Tag = accData;
                    this.textAccTypeDevice.Text = typeId;
                    textAccIdDevice.Text = id;
                    this.textAccVersionDevice.Text = versionText;
                    this.textAccProgramsDevice.Text = programsText;

                    accData.UpdatedPairingId = accData.RetrievedPairingId = this.tbPairingIdDevice.Text = pairingIdText;
                    accData.UpdatedSerialNo = accData.RetrievedSerialNo = this.tbSerialNoDevice.Text = serialNoText;

                    this.EnableControls();
                }
            }
            finally
            {
                if (cursor != null)
                {
                    cursor.Dispose();
                }
            }
        }


        private void SelectAppropriateAccessory()
        {
            this.SetClientAccessoryIndex(0);

            if (_linkId == null)
            {
                return;
            }

            int indexBySerialNo = -1;
            int indexByTypeAndVersion = -1;
            int indexByType = -1;
            for (int i = 0; i < this.comboBoxAccTypeClient.Items.Count; i++)
            {
                FormAccessoriesSettings.AccessoriesSettingsData accData = this.comboBoxAccTypeClient.Items[i] as FormAccessoriesSettings.AccessoriesSettingsData;
                if (accData != null && accData.RetrievedAccessory != null)
                {
                    // attention: select the first-found accessory that matches the search criteria
                    // attention: select in order of priority: (1) by serial number, (2) by type and version, (3) by type

                    if (accData.RetrievedAccessory.SerialNumberFactory == ((ZalleRo.AppPlatform.AcDAccessoryLinkId)_linkId).UniqueId && indexBySerialNo < 0)
                    {
                        indexBySerialNo = i;
                    }

                    if (accData.RetrievedAccessory.Accessory != null && accData.RetrievedAccessory.Accessory.TypeId != null)
                    {
                        if (accData.RetrievedAccessory.Accessory.TypeId == ((ZalleRo.AppPlatform.AcDAccessoryLinkId)_linkId).TypeVersion && indexByTypeAndVersion < 0)
                        {
                            indexByTypeAndVersion = i;
                        }

                        if (accData.RetrievedAccessory.Accessory.TypeId.Type == ((ZalleRo.AppPlatform.AcDAccessoryLinkId)_linkId).Type && indexByType < 0)
                        {
                            indexByType = i;
                        }
                    }
                }
            }
            this.SetClientAccessoryIndex((indexBySerialNo >= 0) ? indexBySerialNo : (indexByTypeAndVersion >= 0) ? indexByTypeAndVersion : indexByType);
        }

        private void SetClientAccessoryIndex(int index)
        {
            if (index >= 0 && index < this.comboBoxAccTypeClient.Items.Count)
            {
                // attention: tag used here to supress events SelectedIndexChanged/RefreshClientAccessoryData
                comboBoxAccTypeClient.Tag = true;

                this.comboBoxAccTypeClient.SelectedIndex = index;

                // done
                comboBoxAccTypeClient.Tag = false;
            }
        }


        private void RefreshClientAccessoryData()
        {
            // attention: "Tag" is used as flag: to supress events SelectedIndexChanged/RefreshClientAccessoryData from ComboBox
            if (this.comboBoxAccTypeClient.Tag is bool && (bool)this.comboBoxAccTypeClient.Tag)
            {
                return;
            }

            FormAccessoriesSettings.AccessoriesSettingsData accData = this.comboBoxAccTypeClient.SelectedItem as FormAccessoriesSettings.AccessoriesSettingsData;
            string versionText = string.Empty;
            string programsText = string.Empty;
            string pairingIdText = string.Empty;
            string serialNoText = string.Empty;
            string typeId = string.Empty;
            string id = string.Empty;
            try
            {
                if (accData != null)
                {
                    GetAccessoryParams(accData, true, ref typeId, ref id, ref versionText, ref programsText, ref pairingIdText, ref serialNoText);
                }
            }
            catch
            { 
                // suppress exceptions
            }
            finally
            {
                this.textAccIdClient.BackColor = this.textAccVersionClient.BackColor = this.textAccProgramsClient.BackColor = _bkColor;

                this.textAccIdClient.Text = id;
                this.textAccVersionClient.Text = versionText;
                this.textAccProgramsClient.Text = programsText;
                this.tbPairingIdClient.Text = pairingIdText;
                this.tbSerialNoClient.Text = serialNoText;

                if (accData != null)
                {
                    if (accData.RetrievedAccessory != null || accData.UpdatedAccessory != null)
                    {
                        this.textAccIdClient.BackColor = this.textAccVersionClient.BackColor = this.textAccProgramsClient.BackColor = this.BrightenColor(_bkColor);

                        // attention: RetrievedPairingId/RetrievedSerialNo initialized only once (for the general accessory case)
                        if (accData.RetrievedPairingId == null)
                        {
                            accData.UpdatedPairingId = accData.RetrievedPairingId = pairingIdText;
                        }
                        if (accData.RetrievedSerialNo == null)
                        {
                            accData.UpdatedSerialNo = accData.RetrievedSerialNo = serialNoText;
                        }
                    }
                }

                this.EnableControls();
            }
        }

        private void GetAccessoryParams(FormAccessoriesSettings.AccessoriesSettingsData accData, bool fromCache, ref string typeId, ref string id, ref string versionText, ref string programsText, ref string pairingIdText, ref string serialNoText)
        {
            if (accData == null)
            {
                return;
            }

            typeId = accData.GetAccType(ref id);

            ZalleRo.AppPlatform.AccessoryManager.IExtendedAccessory exAcc = (accData.UpdatedAccessory != null) ? accData.UpdatedAccessory : accData.RetrievedAccessory;

            if (exAcc != null)
            {
                if (exAcc.Accessory != null && exAcc.Accessory.TypeId != null)
                {
                    versionText = exAcc.Accessory.TypeId.Version;
                }
                programsText = this.BuildAccessoryProgramsList(exAcc.Accessory);
            }

            if (fromCache)
            {
                pairingIdText = accData.UpdatedPairingId;
                serialNoText = accData.UpdatedSerialNo;
            }
            else
            {
                // attention: initial values always provided by accessory (or deliberatedly erased)
                pairingIdText = serialNoText = string.Empty;
            }

            if (exAcc != null)
            {
                if (string.IsNullOrEmpty(pairingIdText))
                {
                    pairingIdText = exAcc.PairingId.ToString();
                }
                if (string.IsNullOrEmpty(serialNoText))
                {
                    serialNoText = exAcc.SerialNumberCustom;
                }
            }
        }

        private string BuildAccessoryProgramsList(ZalleRo.AppPlatform.IAcP.InfoModel.IAccessory accessory)
        {
            string progs = string.Empty;
            if (accessory != null)
            {
                ZalleRo.AppPlatform.IAcP.Features.IProgramSettingsA progSettings = ((ZalleRo.AppFramework.IParamGroupContainerSubset)accessory).GetFirstGroupSupportingInterface(typeof(ZalleRo.AppPlatform.IAcP.Features.IProgramSettingsA)) as ZalleRo.AppPlatform.IAcP.Features.IProgramSettingsA;
                if (progSettings != null && progSettings.Programs != null)
                {
                    foreach (ZalleRo.AppPlatform.IAcP.Features.IProgramSettingsProgram prog in progSettings.Programs.Programs)
                    {
                        string name = (!string.IsNullOrEmpty(prog.Name)) ? prog.Name : prog.Id.ToString();
                        if (progs != string.Empty)
                        {
                            progs += ", ";
                        }
                        progs += name;
                    }
                }
            }
            return progs;
        }

        private void EnableControls()
        {
            FormAccessoriesSettings.AccessoriesSettingsData accDataClient = this.comboBoxAccTypeClient.SelectedItem as FormAccessoriesSettings.AccessoriesSettingsData;
            FormAccessoriesSettings.AccessoriesSettingsData accDataDevice = this.textAccTypeDevice.Tag as FormAccessoriesSettings.AccessoriesSettingsData;

            // client
            this.buttonRemoveDataClient.Enabled = this.tbPairingIdClient.Enabled = this.tbSerialNoClient.Enabled = this.CanChangeData(accDataClient);
            // device
            this.tbPairingIdDevice.Enabled = this.tbSerialNoDevice.Enabled = this.CanChangeData(accDataDevice);

            // client => device
            this.buttonDataToDevice.Enabled = this.buttonResetDataClient.Enabled = this.CanResetData(accDataClient);
            // client => device
            this.buttonSerialNoToDevice.Enabled = this.buttonDataToDevice.Enabled && this.tbSerialNoDevice.Enabled;
            this.buttonSaveDataClient.Enabled = this.CanSaveData(accDataClient);

            // device => client
            this.buttonResetDataDevice.Enabled = this.CanResetData(accDataDevice);
            // device => client
            this.buttonDataToClient.Enabled = this.buttonResetDataDevice.Enabled && (_extraBlob != null);
            // device => client
            this.buttonSerialNoToClient.Enabled = this.buttonDataToClient.Enabled && this.tbSerialNoClient.Enabled;
            this.buttonSaveDataDevice.Enabled = this.CanSaveData(accDataDevice);
        }

        private bool CanChangeData(FormAccessoriesSettings.AccessoriesSettingsData accessoryData)
        {
            return (accessoryData != null) && (accessoryData.RetrievedAccessory != null || accessoryData.UpdatedAccessory != null);
        }

        private bool CanResetData(FormAccessoriesSettings.AccessoriesSettingsData accessoryData)
        {
            return (accessoryData != null) && (accessoryData.RetrievedAccessory != null);
        }

        private bool CanSaveData(FormAccessoriesSettings.AccessoriesSettingsData accessoryData)
        {
            if (accessoryData != null)
            {
                if (accessoryData.UpdatedAccessory != null)
                {
                    // attention: possibly ready for downgrade/upgrade
                    return true;
                }

                string updatedPairingId = (accessoryData.UpdatedPairingId != null) ? accessoryData.UpdatedPairingId : string.Empty;
                string retrievedPairingId = (accessoryData.RetrievedPairingId != null) ? accessoryData.RetrievedPairingId : string.Empty;
                string updatedSN = (accessoryData.UpdatedSerialNo != null) ? accessoryData.UpdatedSerialNo : string.Empty;
                string retrievedSN = (accessoryData.RetrievedSerialNo != null) ? accessoryData.RetrievedSerialNo : string.Empty;
                return (updatedPairingId != retrievedPairingId || updatedSN != retrievedSN);
            }
            return false;
        }


        private void tbPairingIdClient_TextChanged(object sender, System.EventArgs e)
        {
            this.VerifyPairingIdChange(sender as ZalleRo.AppPlatform.Gui.TextBox, this.comboBoxAccTypeClient.SelectedItem as FormAccessoriesSettings.AccessoriesSettingsData);
            this.EnableControls();
        }

        private void tbPairingIdDevice_TextChanged(object sender, System.EventArgs e)
        {
            this.VerifyPairingIdChange(sender as ZalleRo.AppPlatform.Gui.TextBox, this.textAccTypeDevice.Tag as FormAccessoriesSettings.AccessoriesSettingsData);
            this.EnableControls();
        }

        private void tbSerialNoClient_TextChanged(object sender, System.EventArgs e)
        {
            this.VerifySerialNoChange(sender as ZalleRo.AppPlatform.Gui.TextBox, this.comboBoxAccTypeClient.SelectedItem as FormAccessoriesSettings.AccessoriesSettingsData);
            this.EnableControls();
        }

        private void tbSerialNoDevice_TextChanged(object sender, System.EventArgs e)
        {
            this.VerifySerialNoChange(sender as ZalleRo.AppPlatform.Gui.TextBox, this.textAccTypeDevice.Tag as FormAccessoriesSettings.AccessoriesSettingsData);
            this.EnableControls();
        }


        private void VerifyPairingIdChange(ZalleRo.AppPlatform.Gui.TextBox textBox, FormAccessoriesSettings.AccessoriesSettingsData accessoryData)
        {
            if (textBox == null || accessoryData == null)
            {
                return;
            }
            int num = GetPairingIdNum(textBox);
            if (textBox.Text != string.Empty)
            {
                if (textBox.Text != num.ToString() || !IsValidValue(null, num, accessoryData))
                {
                    textBox.Text = accessoryData.UpdatedPairingId;
                    return;
                }
            }
            accessoryData.UpdatedPairingId = textBox.Text;
        }

        private void VerifySerialNoChange(ZalleRo.AppPlatform.Gui.TextBox textBox, FormAccessoriesSettings.AccessoriesSettingsData accessoryData)
        {
            if (textBox == null || accessoryData == null)
            {
                return;
            }
            if (this.IsValidValue(textBox.Text, null, accessoryData))
            {
                accessoryData.UpdatedSerialNo = textBox.Text;
                return;
            }
            textBox.Text = accessoryData.UpdatedSerialNo;
        }

        private bool IsValidValue(string serialNo, System.Nullable<int> pairingId, FormAccessoriesSettings.AccessoriesSettingsData accessoryData)
        {
            if (accessoryData != null)
            {
                ZalleRo.AppPlatform.AccessoryManager.IExtendedAccessory exAcc = (accessoryData.UpdatedAccessory != null) ? accessoryData.UpdatedAccessory : accessoryData.RetrievedAccessory;
                if (exAcc != null)
                {
                    if (serialNo != null)
                    {
                        if (exAcc.SerialNumberCustomRange == null)
                        {
                            return false;
                        }
                        return exAcc.SerialNumberCustomRange.IsInRange(serialNo);
                    }

                    if (pairingId != null)
                    {
                        if (exAcc.PairingIdRange == null)
                        {
                            return false;
                        }
                        return exAcc.PairingIdRange.IsInRange(pairingId.Value);
                    }
                }
            }
            return false;
        }

        private void buttonDataToDevice_Click(object sender, System.EventArgs e)
        {
            FormAccessoriesSettings.AccessoriesSettingsData accDataClient = this.comboBoxAccTypeClient.SelectedItem as FormAccessoriesSettings.AccessoriesSettingsData;
            FormAccessoriesSettings.AccessoriesSettingsData accDataDevice = this.textAccTypeDevice.Tag as FormAccessoriesSettings.AccessoriesSettingsData;
            if (accDataDevice == null || accDataClient == null || accDataClient.RetrievedAccessory == null)
            {
                return;
            }

            AppCursor cursor = AppCursor.Wait();
            try
            {
                ZalleRo.AppFramework.IInfoModelConfigureFromConflictCollection incompatibleColl = null;
                try
                {
                    incompatibleColl = accDataClient.RetrievedAccessory.CheckConvertTo(((ZalleRo.AppPlatform.AcDAccessoryLinkId)_linkId).TypeVersion);
                    if (incompatibleColl != null && incompatibleColl.IsEmpty)
                    {
                        // try to initialize as much from the client data as possible...
                        accDataDevice.UpdatedAccessory = accDataClient.RetrievedAccessory.ConvertTo(((ZalleRo.AppPlatform.AcDAccessoryLinkId)_linkId).TypeVersion);
                        accDataDevice.UpdatedAccessory.SerialNumberCustom = (accDataDevice.UpdatedSerialNo != null) ? accDataDevice.UpdatedSerialNo : string.Empty;

                        // display device data again
                        string versionText = string.Empty;
                        string programsText = string.Empty;
                        string pairingIdText = string.Empty;
                        string serialNoText = string.Empty;
                        string typeText = string.Empty;   
                        string id = string.Empty; 
                        this.GetAccessoryParams(accDataDevice, false, ref typeText, ref id, ref versionText, ref programsText, ref pairingIdText, ref serialNoText);
                        this.textAccTypeDevice.Text = typeText;
                        this.textAccIdDevice.Text = id;
                        this.textAccVersionDevice.Text = versionText;
                        this.textAccProgramsDevice.Text = programsText;
                        this.tbPairingIdDevice.Text = pairingIdText;
                        this.tbSerialNoDevice.Text = serialNoText;
                    }
                }
                catch (System.Exception exc)
                {
                    FormAccessoriesSettings.ShowExceptionInfo(exc, "Accessories.Msg.DataToDeviceFailure");
                }
                finally
                {
                    this.EnableControls();

                    if (incompatibleColl != null && !incompatibleColl.IsEmpty)
                    {
                        ZalleRo.AppPlatform.Gui.MsgBox.Show(string.Format(GuiStrings.GetString("Accessories.Msg.ConversionNotAllowed"), accDataClient.ToString(), accDataDevice.ToString()), GuiStrings.GetString("Accessories.Caption.AccessoryUpgrade"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }
            }
            finally
            {
                if (cursor != null)
                {
                    cursor.Dispose();
                }
            }
        }

        private void buttonDataToClient_Click(object sender, System.EventArgs e)
        {
            FormAccessoriesSettings.AccessoriesSettingsData accDataDevice = this.textAccTypeDevice.Tag as FormAccessoriesSettings.AccessoriesSettingsData;
            if (accDataDevice == null || accDataDevice.RetrievedAccessory == null)
            {
                return;
            }

            AppCursor cursor = AppCursor.Wait();
            try
            {
                try
                {
                    // try to find existing accessory type
                    int indexClient = -1;
                    for (int i = 0; i < this.comboBoxAccTypeClient.Items.Count; i++)
                    {
                        FormAccessoriesSettings.AccessoriesSettingsData accData = this.comboBoxAccTypeClient.Items[i] as FormAccessoriesSettings.AccessoriesSettingsData;
                        if (accData != null && accData.RetrievedAccessory != null)
                        {
                            if (accData.RetrievedAccessory.SerialNumberFactory == accDataDevice.RetrievedAccessory.SerialNumberFactory)
                            {
                                indexClient = i;
                                break;
                            }
                        }
                    }

                    // attention: the device data defines accessory type, not the style select in the client type
                    // attention: a server connect/disconnect could add/remove the accessory type
                    FormAccessoriesSettings.AccessoriesSettingsData accDataClient = null;
                    if (indexClient >= 0)
                    {
                        accDataClient = this.comboBoxAccTypeClient.Items[indexClient] as FormAccessoriesSettings.AccessoriesSettingsData;
                    }
                    else
                    {
                        accDataClient = new FormAccessoriesSettings.AccessoriesSettingsData(null);
                        indexClient = this.comboBoxAccTypeClient.Items.Add(accDataClient);

                        this.comboBoxAccTypeClient.BackColor = this.BrightenColor(_bkColor);
                    }

                    accDataClient.UpdatedAccessory = accDataDevice.RetrievedAccessory.ConvertTo(accDataDevice.RetrievedAccessory.Accessory.TypeId);
                    accDataClient.UpdatedAccessory.SerialNumberCustom = (accDataClient.UpdatedSerialNo != null) ? accDataClient.UpdatedSerialNo : string.Empty;
                    // attention: resetting serial no/pairing id on dev => client, to avoid missed serial no/pairing id changts
                    accDataClient.RetrievedPairingId = accDataClient.RetrievedSerialNo = accDataClient.UpdatedPairingId = accDataClient.UpdatedSerialNo = null;

                    this.SetClientAccessoryIndex((indexClient >= 0) ? indexClient : 0);
                }
                catch (System.Exception exc)
                {
                    FormAccessoriesSettings.ShowExceptionInfo(exc, "Accessories.Msg.DataToClientFailure");
                }
                finally
                {
                    this.RefreshClientAccessoryData();
                }
            }
            finally
            {
                if (cursor != null)
                {
                    cursor.Dispose();
                }
            }
        }

        private void buttonSerialNoToDevice_Click(object sender, System.EventArgs e)
        {
            this.tbSerialNoDevice.Text = this.tbSerialNoClient.Text;
        }

        private void buttonSerialNoToClient_Click(object sender, System.EventArgs e)
        {
            this.tbSerialNoClient.Text = this.tbSerialNoDevice.Text;
        }

        private void buttonRemoveDataClient_Click(object sender, System.EventArgs e)
        {
            FormAccessoriesSettings.AccessoriesSettingsData accData = this.comboBoxAccTypeClient.SelectedItem as FormAccessoriesSettings.AccessoriesSettingsData;
            if (accData == null || ZalleRo.AppPlatform.Gui.MsgBox.Show(string.Format(GuiStrings.GetString("Accessories.Msg.RemoveAccessoryBlob"), accData.ToString()), GuiStrings.GetString("Accessories.Caption.AccessorySettings"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            try
            {
                this.SaveDataClient(null);
            }
            catch (System.Exception exc)
            {
                FormAccessoriesSettings.ShowExceptionInfo(exc, "Accessories.Msg.RemoveDataClientFailure");
            }
            finally
            {
                int index = this.comboBoxAccTypeClient.SelectedIndex;
                this.comboBoxAccTypeClient.Items.Remove(accData);
                if (index >= this.comboBoxAccTypeClient.Items.Count)
                {
                    index = this.comboBoxAccTypeClient.Items.Count - 1;
                }
                if (index >= 0)
                {
                    this.SetClientAccessoryIndex(index);
                }

                this.RefreshClientAccessoryData();
            }
        }

        private void buttonResetDataClient_Click(object sender, System.EventArgs e)
        {
            FormAccessoriesSettings.AccessoriesSettingsData accData = this.comboBoxAccTypeClient.SelectedItem as FormAccessoriesSettings.AccessoriesSettingsData;
            if (accData != null)
            {
                accData.RetrievedPairingId = accData.RetrievedSerialNo = accData.UpdatedPairingId = accData.UpdatedSerialNo = null;
                accData.UpdatedAccessory = null;
            }
            this.RefreshClientAccessoryData();
        }

        private void buttonResetDataDevice_Click(object sender, System.EventArgs e)
        {
            this.ResetDeviceAccessoryData(null);
        }

        private void buttonSaveDataClient_Click(object sender, System.EventArgs e)
        {
            FormAccessoriesSettings.AccessoriesSettingsData accData = this.comboBoxAccTypeClient.SelectedItem as FormAccessoriesSettings.AccessoriesSettingsData;
            if (accData == null || ZalleRo.AppPlatform.Gui.MsgBox.Show(string.Format(GuiStrings.GetString("Accessories.Msg.SaveAccessoryBlob"), accData.ToString()), GuiStrings.GetString("Accessories.Caption.AccessorySettings"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            AppCursor cursor = AppCursor.Wait();
            try
            {
                try
                {
                    // attention: GetAccessoryToStore looks for UpdatedAccessory first
                    bool bHandleConvert = false;
                    ZalleRo.AppPlatform.AccessoryManager.IExtendedAccessory accData2Store = this.GetAccessoryToStore(accData, out bHandleConvert);
                    bool sameAccType = bHandleConvert;
                    if (accData2Store != null)
                    {
                        int pairingId = GetPairingIdNum(this.tbPairingIdClient);
                        if (accData.RetrievedPairingId != pairingId.ToString() && IsValidValue(null, pairingId, accData))
                        {
                            accData2Store.PairingId = pairingId;
                            bHandleConvert = true;
                        }

                        string serialNo = this.tbSerialNoClient.Text.Trim();
                        if (accData.RetrievedSerialNo != serialNo)
                        {
                            if (IsValidValue(serialNo, null, accData))
                            {
                                accData2Store.SerialNumberCustom = serialNo;
                                bHandleConvert = true;
                            }
                        }

                        if (bHandleConvert)
                        {
                            this.SaveDataClient(accData2Store);

                            accData.RetrievedPairingId = accData.RetrievedSerialNo = accData.UpdatedPairingId = accData.UpdatedSerialNo = null;

                            if (sameAccType)
                            {
                                accData.RetrievedAccessory = accData.UpdatedAccessory;
                            }
                            accData.UpdatedAccessory = null;
                        }
                    }
                }
                catch (System.Exception exc)
                {
                    FormAccessoriesSettings.ShowExceptionInfo(exc, "Accessories.Msg.SaveDataClientFailure");
                }
                finally
                {
                    this.RefreshClientAccessoryData();
                }
            }
            finally
            {
                if (cursor != null)
                {
                    cursor.Dispose();
                }
            }
        }

        private void SaveDataClient(ZalleRo.AppPlatform.AccessoryManager.IExtendedAccessory accessoryInsert)
        {
            // attention: build data or insert list
            System.Collections.Generic.List<ZalleRo.AppPlatform.AccessoryManager.IExtendedAccessory> accList = new System.Collections.Generic.List<ZalleRo.AppPlatform.AccessoryManager.IExtendedAccessory>();
            if (accessoryInsert != null)
            {
                accList.Add(accessoryInsert);
            }

            for (int i = 0; i < this.comboBoxAccTypeClient.Items.Count; i++)
            {
                if (i != this.comboBoxAccTypeClient.SelectedIndex)
                {
                    FormAccessoriesSettings.AccessoriesSettingsData accData = this.comboBoxAccTypeClient.Items[i] as FormAccessoriesSettings.AccessoriesSettingsData;
                    if (accData != null && accData.RetrievedAccessory != null)
                    {
                        accList.Add(accData.RetrievedAccessory);
                    }
                }
            }

            ZalleRo.AppPlatform.Facade.IAccessoryCaptureReplayNode captureReplayIntf = CommonData.AccessoryManagerNode.GetCaptureReplayNode();
            captureReplayIntf.ClearInExtraBlob(_extraBlob);
            captureReplayIntf.SaveToExtraBlob(accList, _extraBlob);
        }

        private void buttonSaveDataDevice_Click(object sender, System.EventArgs e)
        {
            FormAccessoriesSettings.AccessoriesSettingsData accData = this.textAccTypeDevice.Tag as FormAccessoriesSettings.AccessoriesSettingsData;
            if (accData == null || ZalleRo.AppPlatform.Gui.MsgBox.Show(string.Format(GuiStrings.GetString("Accessories.Msg.SaveAccessoryDevice"), accData.ToString()), GuiStrings.GetString("Accessories.Caption.AccessorySettings"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            AppCursor cursor = AppCursor.Wait();
            try
            {
                ZalleRo.AppPlatform.Facade.IAccessoryCaptureReplayNode captureReplayIntf = CommonData.AccessoryManagerNode.GetCaptureReplayNode();
                try
                {
                    // attention: GetAccessoryToStore looks for UpdatedAccessory first
                    bool bHandleConvert = false;
                    ZalleRo.AppPlatform.AccessoryManager.IExtendedAccessory accDev2Store = this.GetAccessoryToStore(accData, out bHandleConvert);

                    if (accDev2Store != null)
                    {
                        int pairingId = GetPairingIdNum(this.tbPairingIdDevice);
                        if (accData.RetrievedPairingId != pairingId.ToString() && IsValidValue(null, pairingId, accData))
                        {
                            accDev2Store.PairingId = pairingId;
                            bHandleConvert = true;
                        }

                        string serialNo = this.tbSerialNoDevice.Text.Trim();
                        if (accData.RetrievedSerialNo != serialNo)
                        {
                            if (IsValidValue(serialNo, null, accData))
                            {
                                accDev2Store.SerialNumberCustom = serialNo;
                                bHandleConvert = true;
                            }
                        }

                        if (bHandleConvert)
                        {
                            // attention: resetting accData not required because of this.ResetDeviceAccessoryData()
                            captureReplayIntf.SaveToDevice(accDev2Store, _linkId, ZalleRo.AppPlatform.AccessoryManager.RebootBehavior.NoReboot);
                            _hasAccessoryChanged = true;
                            AccessoriesHelper.NotifyAccessoryChanged(null, null);
                        }
                    }
                }
                catch (System.Exception exc)
                {
                    FormAccessoriesSettings.ShowExceptionInfo(exc, "Accessories.Msg.SaveDataDeviceFailure");
                }
                finally
                {
                    this.ResetDeviceAccessoryData(captureReplayIntf);
                }
            }
            finally
            {
                if (cursor != null)
                {
                    cursor.Dispose();
                }
            }
        }

        private int GetPairingIdNum(ZalleRo.AppPlatform.Gui.TextBox textBox)
        {
            int pairingId = -1;
            if (textBox != null)
            {
                int.TryParse(textBox.Text.Trim(), out pairingId);
            }
            return pairingId;
        }

        private ZalleRo.AppPlatform.AccessoryManager.IExtendedAccessory GetAccessoryToStore(FormAccessoriesSettings.AccessoriesSettingsData accessoryData, out bool mustStore)
        {
            mustStore = false;
            if (accessoryData == null)
            {
                return null;
            }

            ZalleRo.AppPlatform.AccessoryManager.IExtendedAccessory accData2Store = accessoryData.UpdatedAccessory;
            if (accData2Store != null)
            {
                mustStore = true;
            }
            else
            {
                accData2Store = accessoryData.RetrievedAccessory;
            }
            return accData2Store;
        }

        #endregion


        private System.Drawing.Color BrightenColor(System.Drawing.Color col)
        {
            return System.Drawing.Color.FromArgb(System.Math.Min(col.R * 110 / 100, 255), System.Math.Min(col.G * 110 / 100, 255), System.Math.Min(col.B * 110 / 100, 255));
        }

        internal static void ShowExceptionInfo(System.Exception exc, string errorKey)
        {
            AccessoriesHelper.ShowAccessoryExceptionInfo(exc, "Accessories.Caption.AccessoryUpgrade", errorKey);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAccessoriesSettings));
            this.timerLoad = new System.Windows.Forms.Timer(this.components);
            this.faLogExtenderProvider1 = new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogExtenderProvider();
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.tbSerialNoClient = new ZalleRo.AppPlatform.Gui.TextBox();
            this.buttonResetDataClient = new ZalleRo.AppPlatform.Gui.Button();
            this.tbPairingIdClient = new ZalleRo.AppPlatform.Gui.TextBox();
            this.buttonDataToDevice = new ZalleRo.AppPlatform.Gui.BitmapButton();
            this.buttonDataToClient = new ZalleRo.AppPlatform.Gui.BitmapButton();
            this.panelClientData = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.groupBoxAccInfoClient = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.textAccIdClient = new ZalleRo.AppPlatform.Gui.Label();
            this.labelAccIdClient = new ZalleRo.AppPlatform.Gui.Label();
            this.comboBoxAccTypeClient = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.textAccProgramsClient = new ZalleRo.AppPlatform.Gui.Label();
            this.labelAccProgramsClient = new ZalleRo.AppPlatform.Gui.Label();
            this.textAccVersionClient = new ZalleRo.AppPlatform.Gui.Label();
            this.labelAccVersionClient = new ZalleRo.AppPlatform.Gui.Label();
            this.labelAccTypeClient = new ZalleRo.AppPlatform.Gui.Label();
            this.groupBoxPairingIdClient = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.panelDeviceData = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.groupBoxAccInfoDevice = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.textAccIdDevice = new ZalleRo.AppPlatform.Gui.Label();
            this.labelAccIdDevice = new ZalleRo.AppPlatform.Gui.Label();
            this.textAccProgramsDevice = new ZalleRo.AppPlatform.Gui.Label();
            this.labelAccProgramsDevice = new ZalleRo.AppPlatform.Gui.Label();
            this.textAccVersionDevice = new ZalleRo.AppPlatform.Gui.Label();
            this.textAccTypeDevice = new ZalleRo.AppPlatform.Gui.Label();
            this.labelAccVersionDevice = new ZalleRo.AppPlatform.Gui.Label();
            this.labelAccTypeDevice = new ZalleRo.AppPlatform.Gui.Label();
            this.groupBoxPairingIdDevice = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.tbPairingIdDevice = new ZalleRo.AppPlatform.Gui.TextBox();
            this.buttonSaveDataDevice = new ZalleRo.AppPlatform.Gui.Button();
            this.groupBoxSerialNoDevice = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.tbSerialNoDevice = new ZalleRo.AppPlatform.Gui.TextBox();
            this.buttonResetDataDevice = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonSaveDataClient = new ZalleRo.AppPlatform.Gui.Button();
            this.panelButtonsClient = new ZalleRo.AppPlatform.Gui.Panel();
            this.buttonRemoveDataClient = new ZalleRo.AppPlatform.Gui.Button();
            this.panelSerialNoClient = new ZalleRo.AppPlatform.Gui.Panel();
            this.groupBoxSerialNoClient = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.panelSerialNoDevice = new ZalleRo.AppPlatform.Gui.Panel();
            this.panelButtonsDevice = new ZalleRo.AppPlatform.Gui.Panel();
            this.buttonSerialNoToClient = new ZalleRo.AppPlatform.Gui.BitmapButton();
            this.buttonSerialNoToDevice = new ZalleRo.AppPlatform.Gui.BitmapButton();
            this.panelDialogButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelClientData)).BeginInit();
            this.panelClientData.SuspendLayout();
            this.groupBoxAccInfoClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxAccTypeClient)).BeginInit();
            this.groupBoxPairingIdClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDeviceData)).BeginInit();
            this.panelDeviceData.SuspendLayout();
            this.groupBoxAccInfoDevice.SuspendLayout();
            this.groupBoxPairingIdDevice.SuspendLayout();
            this.groupBoxSerialNoDevice.SuspendLayout();
            this.panelButtonsClient.SuspendLayout();
            this.panelSerialNoClient.SuspendLayout();
            this.groupBoxSerialNoClient.SuspendLayout();
            this.panelSerialNoDevice.SuspendLayout();
            this.panelButtonsDevice.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelDialogButtons, null);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            // 
            // timerLoad
            // 
            this.timerLoad.Tick += new System.EventHandler(this.timerLoad_Tick);
            // 
            // faLogExtenderProvider1
            // 
            this.faLogExtenderProvider1.Description = "Accessories settings (capture/restore)";
            // 
            // buttonCancel
            // 
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonCancel, null);
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            // 
            // tbSerialNoClient
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.tbSerialNoClient, null);
            this.tbSerialNoClient.InputType = ZalleRo.AppPlatform.Gui.InputType.Text;
            resources.ApplyResources(this.tbSerialNoClient, "tbSerialNoClient");
            this.tbSerialNoClient.Name = "tbSerialNoClient";
            this.tbSerialNoClient.TextChanged += new System.EventHandler(this.tbSerialNoClient_TextChanged);
            // 
            // buttonResetDataClient
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonResetDataClient, null);
            resources.ApplyResources(this.buttonResetDataClient, "buttonResetDataClient");
            this.buttonResetDataClient.Name = "buttonResetDataClient";
            this.buttonResetDataClient.UseVisualStyleBackColor = true;
            this.buttonResetDataClient.Click += new System.EventHandler(this.buttonResetDataClient_Click);
            // 
            // tbPairingIdClient
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.tbPairingIdClient, null);
            this.tbPairingIdClient.InputType = ZalleRo.AppPlatform.Gui.InputType.Text;
            resources.ApplyResources(this.tbPairingIdClient, "tbPairingIdClient");
            this.tbPairingIdClient.Name = "tbPairingIdClient";
            this.tbPairingIdClient.TextChanged += new System.EventHandler(this.tbPairingIdClient_TextChanged);
            // 
            // buttonDataToDevice
            // 
            resources.ApplyResources(this.buttonDataToDevice, "buttonDataToDevice");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonDataToDevice, null);
            this.buttonDataToDevice.Image = null;
            this.buttonDataToDevice.Name = "buttonDataToDevice";
            this.buttonDataToDevice.UseVisualStyleBackColor = false;
            this.buttonDataToDevice.Click += new System.EventHandler(this.buttonDataToDevice_Click);
            // 
            // buttonDataToClient
            // 
            resources.ApplyResources(this.buttonDataToClient, "buttonDataToClient");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonDataToClient, null);
            this.buttonDataToClient.Image = null;
            this.buttonDataToClient.Name = "buttonDataToClient";
            this.buttonDataToClient.UseVisualStyleBackColor = false;
            this.buttonDataToClient.Click += new System.EventHandler(this.buttonDataToClient_Click);
            // 
            // panelClientData
            // 
            this.panelClientData.BackColor = System.Drawing.Color.Gainsboro;
            this.panelClientData.ButtonImage = null;
            this.panelClientData.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.panelClientData.Controls.Add(this.groupBoxAccInfoClient);
            this.panelClientData.Controls.Add(this.groupBoxPairingIdClient);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelClientData, null);
            resources.ApplyResources(this.panelClientData, "panelClientData");
            this.panelClientData.Name = "panelClientData";
            this.panelClientData.TextHeight = 20;
            // 
            // groupBoxAccInfoClient
            // 
            this.groupBoxAccInfoClient.BorderColor = System.Drawing.Color.Gray;
            this.groupBoxAccInfoClient.BorderSize = 1;
            this.groupBoxAccInfoClient.Controls.Add(this.textAccIdClient);
            this.groupBoxAccInfoClient.Controls.Add(this.labelAccIdClient);
            this.groupBoxAccInfoClient.Controls.Add(this.comboBoxAccTypeClient);
            this.groupBoxAccInfoClient.Controls.Add(this.textAccProgramsClient);
            this.groupBoxAccInfoClient.Controls.Add(this.labelAccProgramsClient);
            this.groupBoxAccInfoClient.Controls.Add(this.textAccVersionClient);
            this.groupBoxAccInfoClient.Controls.Add(this.labelAccVersionClient);
            this.groupBoxAccInfoClient.Controls.Add(this.labelAccTypeClient);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.groupBoxAccInfoClient, null);
            resources.ApplyResources(this.groupBoxAccInfoClient, "groupBoxAccInfoClient");
            this.groupBoxAccInfoClient.Name = "groupBoxAccInfoClient";
            this.groupBoxAccInfoClient.TabStop = false;
            // 
            // textAccIdClient
            // 
            this.textAccIdClient.BorderSize = 1;
            this.textAccIdClient.BorderStyle = ZalleRo.AppPlatform.Gui.LabelBorderStyle.InlineLowered;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.textAccIdClient, null);
            resources.ApplyResources(this.textAccIdClient, "textAccIdClient");
            this.textAccIdClient.Name = "textAccIdClient";
            this.textAccIdClient.TextWrap = false;
            // 
            // labelAccIdClient
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelAccIdClient, null);
            resources.ApplyResources(this.labelAccIdClient, "labelAccIdClient");
            this.labelAccIdClient.Name = "labelAccIdClient";
            // 
            // comboBoxAccTypeClient
            // 
            this.comboBoxAccTypeClient.BackColor = System.Drawing.Color.Gainsboro;
            this.comboBoxAccTypeClient.BorderColor = System.Drawing.Color.DimGray;
            this.comboBoxAccTypeClient.DropDownButtonColor = System.Drawing.Color.DarkGray;
            this.comboBoxAccTypeClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboBoxAccTypeClient, null);
            resources.ApplyResources(this.comboBoxAccTypeClient, "comboBoxAccTypeClient");
            this.comboBoxAccTypeClient.Name = "comboBoxAccTypeClient";
            this.comboBoxAccTypeClient.SelectedIndexChanged += new System.EventHandler(this.comboBoxAccTypeClient_SelectedIndexChanged);
            // 
            // textAccProgramsClient
            // 
            this.textAccProgramsClient.BorderSize = 1;
            this.textAccProgramsClient.BorderStyle = ZalleRo.AppPlatform.Gui.LabelBorderStyle.InlineLowered;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.textAccProgramsClient, null);
            resources.ApplyResources(this.textAccProgramsClient, "textAccProgramsClient");
            this.textAccProgramsClient.Name = "textAccProgramsClient";
            // 
            // labelAccProgramsClient
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelAccProgramsClient, null);
            resources.ApplyResources(this.labelAccProgramsClient, "labelAccProgramsClient");
            this.labelAccProgramsClient.Name = "labelAccProgramsClient";
            // 
            // textAccVersionClient
            // 
            this.textAccVersionClient.BorderSize = 1;
            this.textAccVersionClient.BorderStyle = ZalleRo.AppPlatform.Gui.LabelBorderStyle.InlineLowered;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.textAccVersionClient, null);
            resources.ApplyResources(this.textAccVersionClient, "textAccVersionClient");
            this.textAccVersionClient.Name = "textAccVersionClient";
            this.textAccVersionClient.TextWrap = false;
            // 
            // labelAccVersionClient
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelAccVersionClient, null);
            resources.ApplyResources(this.labelAccVersionClient, "labelAccVersionClient");
            this.labelAccVersionClient.Name = "labelAccVersionClient";
            // 
            // labelAccTypeClient
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelAccTypeClient, null);
            resources.ApplyResources(this.labelAccTypeClient, "labelAccTypeClient");
            this.labelAccTypeClient.Name = "labelAccTypeClient";
            // 
            // groupBoxPairingIdClient
            // 
            this.groupBoxPairingIdClient.BorderColor = System.Drawing.Color.Gray;
            this.groupBoxPairingIdClient.BorderSize = 1;
            this.groupBoxPairingIdClient.Controls.Add(this.tbPairingIdClient);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.groupBoxPairingIdClient, null);
            resources.ApplyResources(this.groupBoxPairingIdClient, "groupBoxPairingIdClient");
            this.groupBoxPairingIdClient.Name = "groupBoxPairingIdClient";
            this.groupBoxPairingIdClient.TabStop = false;
            // 
            // panelDeviceData
            // 
            this.panelDeviceData.BackColor = System.Drawing.Color.Gainsboro;
            this.panelDeviceData.ButtonImage = null;
            this.panelDeviceData.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.panelDeviceData.Controls.Add(this.groupBoxAccInfoDevice);
            this.panelDeviceData.Controls.Add(this.groupBoxPairingIdDevice);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelDeviceData, null);
            resources.ApplyResources(this.panelDeviceData, "panelDeviceData");
            this.panelDeviceData.Name = "panelDeviceData";
            this.panelDeviceData.TextHeight = 20;
            // 
            // groupBoxAccInfoDevice
            // 
            this.groupBoxAccInfoDevice.BorderColor = System.Drawing.Color.Gray;
            this.groupBoxAccInfoDevice.BorderSize = 1;
            this.groupBoxAccInfoDevice.Controls.Add(this.textAccIdDevice);
            this.groupBoxAccInfoDevice.Controls.Add(this.labelAccIdDevice);
            this.groupBoxAccInfoDevice.Controls.Add(this.textAccProgramsDevice);
            this.groupBoxAccInfoDevice.Controls.Add(this.labelAccProgramsDevice);
            this.groupBoxAccInfoDevice.Controls.Add(this.textAccVersionDevice);
            this.groupBoxAccInfoDevice.Controls.Add(this.textAccTypeDevice);
            this.groupBoxAccInfoDevice.Controls.Add(this.labelAccVersionDevice);
            this.groupBoxAccInfoDevice.Controls.Add(this.labelAccTypeDevice);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.groupBoxAccInfoDevice, null);
            resources.ApplyResources(this.groupBoxAccInfoDevice, "groupBoxAccInfoDevice");
            this.groupBoxAccInfoDevice.Name = "groupBoxAccInfoDevice";
            this.groupBoxAccInfoDevice.TabStop = false;
            // 
            // textAccIdDevice
            // 
            this.textAccIdDevice.BorderSize = 1;
            this.textAccIdDevice.BorderStyle = ZalleRo.AppPlatform.Gui.LabelBorderStyle.InlineLowered;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.textAccIdDevice, null);
            resources.ApplyResources(this.textAccIdDevice, "textAccIdDevice");
            this.textAccIdDevice.Name = "textAccIdDevice";
            this.textAccIdDevice.TextWrap = false;
            // 
            // labelAccIdDevice
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelAccIdDevice, null);
            resources.ApplyResources(this.labelAccIdDevice, "labelAccIdDevice");
            this.labelAccIdDevice.Name = "labelAccIdDevice";
            // 
            // textAccProgramsDevice
            // 
            this.textAccProgramsDevice.BorderSize = 1;
            this.textAccProgramsDevice.BorderStyle = ZalleRo.AppPlatform.Gui.LabelBorderStyle.InlineLowered;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.textAccProgramsDevice, null);
            resources.ApplyResources(this.textAccProgramsDevice, "textAccProgramsDevice");
            this.textAccProgramsDevice.Name = "textAccProgramsDevice";
            // 
            // labelAccProgramsDevice
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelAccProgramsDevice, null);
            resources.ApplyResources(this.labelAccProgramsDevice, "labelAccProgramsDevice");
            this.labelAccProgramsDevice.Name = "labelAccProgramsDevice";
            // 
            // textAccVersionDevice
            // 
            this.textAccVersionDevice.BorderSize = 1;
            this.textAccVersionDevice.BorderStyle = ZalleRo.AppPlatform.Gui.LabelBorderStyle.InlineLowered;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.textAccVersionDevice, null);
            resources.ApplyResources(this.textAccVersionDevice, "textAccVersionDevice");
            this.textAccVersionDevice.Name = "textAccVersionDevice";
            this.textAccVersionDevice.TextWrap = false;
            // 
            // textAccTypeDevice
            // 
            this.textAccTypeDevice.BorderSize = 1;
            this.textAccTypeDevice.BorderStyle = ZalleRo.AppPlatform.Gui.LabelBorderStyle.InlineLowered;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.textAccTypeDevice, null);
            resources.ApplyResources(this.textAccTypeDevice, "textAccTypeDevice");
            this.textAccTypeDevice.Name = "textAccTypeDevice";
            this.textAccTypeDevice.TextWrap = false;
            // 
            // labelAccVersionDevice
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelAccVersionDevice, null);
            resources.ApplyResources(this.labelAccVersionDevice, "labelAccVersionDevice");
            this.labelAccVersionDevice.Name = "labelAccVersionDevice";
            // 
            // labelAccTypeDevice
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelAccTypeDevice, null);
            resources.ApplyResources(this.labelAccTypeDevice, "labelAccTypeDevice");
            this.labelAccTypeDevice.Name = "labelAccTypeDevice";
            // 
            // groupBoxPairingIdDevice
            // 
            this.groupBoxPairingIdDevice.BorderColor = System.Drawing.Color.Gray;
            this.groupBoxPairingIdDevice.BorderSize = 1;
            this.groupBoxPairingIdDevice.Controls.Add(this.tbPairingIdDevice);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.groupBoxPairingIdDevice, null);
            resources.ApplyResources(this.groupBoxPairingIdDevice, "groupBoxPairingIdDevice");
            this.groupBoxPairingIdDevice.Name = "groupBoxPairingIdDevice";
            this.groupBoxPairingIdDevice.TabStop = false;
            // 
            // tbPairingIdDevice
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.tbPairingIdDevice, null);
            this.tbPairingIdDevice.InputType = ZalleRo.AppPlatform.Gui.InputType.Text;
            resources.ApplyResources(this.tbPairingIdDevice, "tbPairingIdDevice");
            this.tbPairingIdDevice.Name = "tbPairingIdDevice";
            this.tbPairingIdDevice.TextChanged += new System.EventHandler(this.tbPairingIdDevice_TextChanged);
            // 
            // buttonSaveDataDevice
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonSaveDataDevice, null);
            resources.ApplyResources(this.buttonSaveDataDevice, "buttonSaveDataDevice");
            this.buttonSaveDataDevice.Name = "buttonSaveDataDevice";
            this.buttonSaveDataDevice.UseVisualStyleBackColor = true;
            this.buttonSaveDataDevice.Click += new System.EventHandler(this.buttonSaveDataDevice_Click);
            // 
            // groupBoxSerialNoDevice
            // 
            this.groupBoxSerialNoDevice.BorderColor = System.Drawing.Color.Gray;
            this.groupBoxSerialNoDevice.BorderSize = 1;
            this.groupBoxSerialNoDevice.Controls.Add(this.tbSerialNoDevice);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.groupBoxSerialNoDevice, null);
            resources.ApplyResources(this.groupBoxSerialNoDevice, "groupBoxSerialNoDevice");
            this.groupBoxSerialNoDevice.Name = "groupBoxSerialNoDevice";
            this.groupBoxSerialNoDevice.TabStop = false;
            // 
            // tbSerialNoDevice
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.tbSerialNoDevice, null);
            this.tbSerialNoDevice.InputType = ZalleRo.AppPlatform.Gui.InputType.Text;
            resources.ApplyResources(this.tbSerialNoDevice, "tbSerialNoDevice");
            this.tbSerialNoDevice.Name = "tbSerialNoDevice";
            this.tbSerialNoDevice.TextChanged += new System.EventHandler(this.tbSerialNoDevice_TextChanged);
            // 
            // buttonResetDataDevice
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonResetDataDevice, null);
            resources.ApplyResources(this.buttonResetDataDevice, "buttonResetDataDevice");
            this.buttonResetDataDevice.Name = "buttonResetDataDevice";
            this.buttonResetDataDevice.UseVisualStyleBackColor = true;
            this.buttonResetDataDevice.Click += new System.EventHandler(this.buttonResetDataDevice_Click);
            // 
            // buttonSaveDataClient
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonSaveDataClient, null);
            resources.ApplyResources(this.buttonSaveDataClient, "buttonSaveDataClient");
            this.buttonSaveDataClient.Name = "buttonSaveDataClient";
            this.buttonSaveDataClient.UseVisualStyleBackColor = true;
            this.buttonSaveDataClient.Click += new System.EventHandler(this.buttonSaveDataClient_Click);
            // 
            // panelButtonsClient
            // 
            this.panelButtonsClient.BackColor = System.Drawing.Color.LightGray;
            this.panelButtonsClient.Controls.Add(this.buttonRemoveDataClient);
            this.panelButtonsClient.Controls.Add(this.buttonSaveDataClient);
            this.panelButtonsClient.Controls.Add(this.buttonResetDataClient);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelButtonsClient, null);
            resources.ApplyResources(this.panelButtonsClient, "panelButtonsClient");
            this.panelButtonsClient.Name = "panelButtonsClient";
            // 
            // buttonRemoveDataClient
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonRemoveDataClient, null);
            resources.ApplyResources(this.buttonRemoveDataClient, "buttonRemoveDataClient");
            this.buttonRemoveDataClient.Name = "buttonRemoveDataClient";
            this.buttonRemoveDataClient.UseVisualStyleBackColor = true;
            this.buttonRemoveDataClient.Click += new System.EventHandler(this.buttonRemoveDataClient_Click);
            // 
            // panelSerialNoClient
            // 
            this.panelSerialNoClient.BackColor = System.Drawing.Color.LightGray;
            this.panelSerialNoClient.Controls.Add(this.groupBoxSerialNoClient);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelSerialNoClient, null);
            resources.ApplyResources(this.panelSerialNoClient, "panelSerialNoClient");
            this.panelSerialNoClient.Name = "panelSerialNoClient";
            // 
            // groupBoxSerialNoClient
            // 
            this.groupBoxSerialNoClient.BorderColor = System.Drawing.Color.Gray;
            this.groupBoxSerialNoClient.BorderSize = 1;
            this.groupBoxSerialNoClient.Controls.Add(this.tbSerialNoClient);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.groupBoxSerialNoClient, null);
            resources.ApplyResources(this.groupBoxSerialNoClient, "groupBoxSerialNoClient");
            this.groupBoxSerialNoClient.Name = "groupBoxSerialNoClient";
            this.groupBoxSerialNoClient.TabStop = false;
            // 
            // panelSerialNoDevice
            // 
            this.panelSerialNoDevice.BackColor = System.Drawing.Color.LightGray;
            this.panelSerialNoDevice.Controls.Add(this.groupBoxSerialNoDevice);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelSerialNoDevice, null);
            resources.ApplyResources(this.panelSerialNoDevice, "panelSerialNoDevice");
            this.panelSerialNoDevice.Name = "panelSerialNoDevice";
            // 
            // panelButtonsDevice
            // 
            this.panelButtonsDevice.BackColor = System.Drawing.Color.LightGray;
            this.panelButtonsDevice.Controls.Add(this.buttonResetDataDevice);
            this.panelButtonsDevice.Controls.Add(this.buttonSaveDataDevice);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelButtonsDevice, null);
            resources.ApplyResources(this.panelButtonsDevice, "panelButtonsDevice");
            this.panelButtonsDevice.Name = "panelButtonsDevice";
            // 
            // buttonSerialNoToClient
            // 
            resources.ApplyResources(this.buttonSerialNoToClient, "buttonSerialNoToClient");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonSerialNoToClient, null);
            this.buttonSerialNoToClient.Image = null;
            this.buttonSerialNoToClient.Name = "buttonSerialNoToClient";
            this.buttonSerialNoToClient.UseVisualStyleBackColor = false;
            this.buttonSerialNoToClient.Click += new System.EventHandler(this.buttonSerialNoToClient_Click);
            // 
            // buttonSerialNoToDevice
            // 
            resources.ApplyResources(this.buttonSerialNoToDevice, "buttonSerialNoToDevice");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonSerialNoToDevice, null);
            this.buttonSerialNoToDevice.Image = null;
            this.buttonSerialNoToDevice.Name = "buttonSerialNoToDevice";
            this.buttonSerialNoToDevice.UseVisualStyleBackColor = false;
            this.buttonSerialNoToDevice.Click += new System.EventHandler(this.buttonSerialNoToDevice_Click);
            // 
            // FormAccessoriesSettings
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.buttonSerialNoToClient);
            this.Controls.Add(this.buttonSerialNoToDevice);
            this.Controls.Add(this.panelButtonsDevice);
            this.Controls.Add(this.panelSerialNoDevice);
            this.Controls.Add(this.panelSerialNoClient);
            this.Controls.Add(this.panelButtonsClient);
            this.Controls.Add(this.panelDeviceData);
            this.Controls.Add(this.panelClientData);
            this.Controls.Add(this.buttonDataToClient);
            this.Controls.Add(this.buttonDataToDevice);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this, null);
            this.Name = "FormAccessoriesSettings";
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.Controls.SetChildIndex(this.buttonDataToDevice, 0);
            this.Controls.SetChildIndex(this.buttonDataToClient, 0);
            this.Controls.SetChildIndex(this.panelClientData, 0);
            this.Controls.SetChildIndex(this.panelDeviceData, 0);
            this.Controls.SetChildIndex(this.panelButtonsClient, 0);
            this.Controls.SetChildIndex(this.panelSerialNoClient, 0);
            this.Controls.SetChildIndex(this.panelSerialNoDevice, 0);
            this.Controls.SetChildIndex(this.panelButtonsDevice, 0);
            this.Controls.SetChildIndex(this.buttonSerialNoToDevice, 0);
            this.Controls.SetChildIndex(this.buttonSerialNoToClient, 0);
            this.panelDialogButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelClientData)).EndInit();
            this.panelClientData.ResumeLayout(false);
            this.groupBoxAccInfoClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxAccTypeClient)).EndInit();
            this.groupBoxPairingIdClient.ResumeLayout(false);
            this.groupBoxPairingIdClient.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDeviceData)).EndInit();
            this.panelDeviceData.ResumeLayout(false);
            this.groupBoxAccInfoDevice.ResumeLayout(false);
            this.groupBoxPairingIdDevice.ResumeLayout(false);
            this.groupBoxPairingIdDevice.PerformLayout();
            this.groupBoxSerialNoDevice.ResumeLayout(false);
            this.groupBoxSerialNoDevice.PerformLayout();
            this.panelButtonsClient.ResumeLayout(false);
            this.panelSerialNoClient.ResumeLayout(false);
            this.groupBoxSerialNoClient.ResumeLayout(false);
            this.groupBoxSerialNoClient.PerformLayout();
            this.panelSerialNoDevice.ResumeLayout(false);
            this.panelButtonsDevice.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timerLoad;
        private ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogExtenderProvider faLogExtenderProvider1;
        private ZalleRo.AppPlatform.Gui.Button buttonCancel;
        private ZalleRo.AppPlatform.Gui.Button buttonResetDataClient;
        private ZalleRo.AppPlatform.Gui.TextBox tbPairingIdClient;
        private ZalleRo.AppPlatform.Gui.TextBox tbSerialNoClient;
        private ZalleRo.AppPlatform.Gui.BitmapButton buttonDataToDevice;
        private ZalleRo.AppPlatform.Gui.BitmapButton buttonDataToClient;
        private ZalleRo.AppPlatform.Gui.CaptionPanel panelClientData;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxAccInfoClient;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxPairingIdClient;
        private ZalleRo.AppPlatform.Gui.CaptionPanel panelDeviceData;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxSerialNoDevice;
        private ZalleRo.AppPlatform.Gui.TextBox tbSerialNoDevice;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxPairingIdDevice;
        private ZalleRo.AppPlatform.Gui.TextBox tbPairingIdDevice;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxAccInfoDevice;
        private ZalleRo.AppPlatform.Gui.Button buttonResetDataDevice;
        private ZalleRo.AppPlatform.Gui.Label labelAccTypeClient;
        private ZalleRo.AppPlatform.Gui.Label labelAccVersionClient;
        private ZalleRo.AppPlatform.Gui.Label textAccVersionClient;
        private ZalleRo.AppPlatform.Gui.Label textAccVersionDevice;
        private ZalleRo.AppPlatform.Gui.Label textAccTypeDevice;
        private ZalleRo.AppPlatform.Gui.Label labelAccVersionDevice;
        private ZalleRo.AppPlatform.Gui.Label labelAccTypeDevice;
        private ZalleRo.AppPlatform.Gui.Button buttonSaveDataClient;
        private ZalleRo.AppPlatform.Gui.Button buttonSaveDataDevice;
        private ZalleRo.AppPlatform.Gui.Panel panelButtonsClient;
        private ZalleRo.AppPlatform.Gui.Panel panelSerialNoClient;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxSerialNoClient;
        private ZalleRo.AppPlatform.Gui.Label textAccProgramsClient;
        private ZalleRo.AppPlatform.Gui.Label labelAccProgramsClient;
        private ZalleRo.AppPlatform.Gui.Label textAccProgramsDevice;
        private ZalleRo.AppPlatform.Gui.Label labelAccProgramsDevice;
        private ZalleRo.AppPlatform.Gui.Panel panelSerialNoDevice;
        private ZalleRo.AppPlatform.Gui.Panel panelButtonsDevice;
        private ZalleRo.AppPlatform.Gui.BitmapButton buttonSerialNoToClient;
        private ZalleRo.AppPlatform.Gui.BitmapButton buttonSerialNoToDevice;
        private ZalleRo.AppPlatform.Gui.ComboBox comboBoxAccTypeClient;
        private ZalleRo.AppPlatform.Gui.Button buttonRemoveDataClient;
        private ZalleRo.AppPlatform.Gui.Label textAccIdClient;
        private ZalleRo.AppPlatform.Gui.Label labelAccIdClient;
        private ZalleRo.AppPlatform.Gui.Label textAccIdDevice;
        private ZalleRo.AppPlatform.Gui.Label labelAccIdDevice;


        private class AccessoriesSettingsData
        {
            internal ZalleRo.AppPlatform.AccessoryManager.IExtendedAccessory RetrievedAccessory = null;
            internal ZalleRo.AppPlatform.AccessoryManager.IExtendedAccessory UpdatedAccessory = null;
            internal string RetrievedPairingId = null;
            internal string UpdatedPairingId = null;
            internal string RetrievedSerialNo = null;
            internal string UpdatedSerialNo = null;

            internal AccessoriesSettingsData(ZalleRo.AppPlatform.AccessoryManager.IExtendedAccessory retrievedAccessory)
            {
                this.RetrievedAccessory = retrievedAccessory;
            }

            public override string ToString()
            {
                string serialNumberFactory = null;
                return this.GetAccType(ref serialNumberFactory);
            }

            public string GetAccType(ref string serialNumberFactory)
            {
                string accType = GetAccType(this.UpdatedAccessory, ref serialNumberFactory);
                if (string.IsNullOrEmpty(accType))
                {
                    accType = GetAccType(this.RetrievedAccessory, ref serialNumberFactory);
                }
                return accType;
            }

            private string GetAccType(ZalleRo.AppPlatform.AccessoryManager.IExtendedAccessory accessory, ref string serialNumberFactory)
            {
                if (accessory != null)
                {
                    // remember for search
                    serialNumberFactory = accessory.SerialNumberFactory;

                    if (accessory.Accessory != null && accessory.Accessory.TypeId != null)
                    {
                        return FormAccessoriesUpgrade.IdentifyAccessoryType(accessory.Accessory.TypeId.Type);
                    }
                }
                return string.Empty;
            }
        }
    }
}
