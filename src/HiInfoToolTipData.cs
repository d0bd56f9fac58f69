/*
 * Builds the tooltip content for one hearing-instrument selection: two dictionaries map
 * "ToolTip."-prefixed resource keys to localized strings, one for features and one for options.
 * The constructor gets the tooltip source from the catalog component and then runs Init. Init
 * fetches the raw feature and option keys for the product ID and adds entries derived from
 * selection flags. It then renames generic keys to family- or product-specific variants and
 * filters and orders both lists by fixed sequences. Finally it resolves each key to text with
 * GuiStrings. After construction the dictionaries are filled once and only read through
 * properties.
 */
using System;
using System.Collections.Generic;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.Utils.ComponentManagement;
using IHIInfoToolTip = ZalleRo.AppPlatform.Facade.IHIInfoToolTip;

namespace ZalleRo.FittingApp.Fentanix
{
    public class HiInfoToolTipData
    {
        #region keys
        /// <summary>
        /// Key constants are used both as raw keys from the catalog or selection flags and as
        /// entries of the ordering sequences, so a key survives filtering only if its exact string
        /// appears in a sequence list.
        /// </summary>
        private const string _soundManager = "SoundManager";
        private const string _coreSystem = "CoreSystem";
        private const string _crystalSound = "CrystalSound";
        private const string _BPP = "BPP";
        private const string _16dWDRCdSC = "16dWDRCdSC";
        private const string _16dWDRC = "16dWDRC";

        private const string _6dWDRCdSC = "6dWDRCdSC";
        private const string _6dWDRC = "6dWDRC";
        private const string _4dWDRCdSC = "4dWDRCdSC";
        private const string _4dWDRC = "4dWDRC";
        private const string _2dWDRC = "2dWDRC";
        private const string _Channel4 = "4channel";
        private const string _Channel2 = "2channel";
        private const string _6PowerPro = "6PowerProcessing";
        private const string _16PowerPro = "16PowerProcessing";
        private const string _20PowerPro = "20PowerProcessing";
        private const string _frC = "FrC";
        private const string _zoomPositionControl = "ZoomPositionControl";
        private const string _bassBoost = "BassBoost";
        private const string _realEarSound = "RealEarSound";

        private const string _autoPilot = "AutoPilot";
        private const string _2Progams = "2Programs";
        private const string _3Progams = "3Programs";
        private const string _2Plus2Progams = "2Plus2Programs";
        private const string _4Progams = "4Programs";
        private const string _5Programs = "5Programs";
        private const string _DL = "DataLogging";
        private const string _DLPlus = "DataLoggingPlus";
        private const string _DL_UPL = "DataLoggingUPL";
        private const string _DL_UPL_UPT_SmartTips = "DataLogging.UPL_UPT_SmartTips";
        private const string _DL_UPT_SmartTips = "DataLogging.UPT_SmartTips";
        private const string _smartVoice = "SmartVoice";
        
        private const string _noWhistleTech = "NoWhistleTechnology";
        private const string _noiseBlock = "NoiseBlock";
        private const string _echoBlock = "EchoBlock";
        private const string _noiseCanceler = "NoiseCanceler";
        private const string _feedbackCanceler = "FeedbackCanceler";
        private const string _soundRelax = "SoundRelax";
        private const string _windBlock = "WindBlock";
        private const string _zoom = "dZ";
        private const string _omni = "Omnidirectional";
        private const string _audioDirect = "AudiogramDirect";

        private const string _cablefree = "Cablefree";
        private const string _CRT = "CRT";
        private const string _openClosed = "OpenClosedDome";
        private const string _microTube = "FitnGoMicro";
        private const string _slimTube = "FitnGoSlim";
        private const string _xRecShell = "xReceiverShell";
        private const string _standardHook = "StandardHook";
        private const string _micProtector = "MicrophoneProtector";

        private const string _tacTronic = "TacTronic";
        private const string _tacTronicProgramSwitch = "TacTronic.ProgramSwitch";
        private const string _tacTronicVolumeControlProgramSwitch = "TacTronic.VolumeControl_ProgramSwitch";
        private const string _oneTouch = "OneTouch";
        private const string _WWP = "WindWeatherProtector";

        private const string _iComCompatible = "iComCompatible";
        private const string _myPilotCompatible = "myPilotCompatible";
        private const string _iViewCompatible = "iViewCompatible";
        private const string _remoteControl = "RemoteControl";
        private const string _remoteControlCompatible = "RemoteControlCompatible";
        private const string _tCoil = "T-Coil";
        private const string _audioInput = "AudioInput";
        private const string _easyPhonePlus = "EasyPhonePlus";
        private const string _easyPhone = "EasyPhone";
        private const string _easyProgEasyPhonePlus = "EasyPrograms.EasyPhonePlus";
        private const string _easyProgEasyPhone = "EasyPrograms.EasyPhone";
        private const string _easyProgEasyBT_FM = "EasyPrograms.EasyPhoneBT_FM";
        private const string _easyProgEasyBT = "EasyPrograms.EasyPhoneBT";
        private const string _easyProgNoEasyPhoneBT = "EasyPrograms.NoEasyPhoneBT";
        private const string _waterproof = "Waterproof";
        private const string _juniorModel = "JuniorModel";
        private const string _aov = "AOV";
        private const string _duoPhone = "DuoPhone";
        private const string _pushButton_VCPS = "PushButton_VCPS";
        private const string _compatibleTo_MP_iV_iC_CnT = "CompatibleTo_MP_iV_iC_CnT";
        private const string _juniorSoftwareMode = "JuniorSoftwareMode";
        private const string _tamperproofDoor_MiniHook = "TamperproofDoor_MiniHook";
        private const string _tamperproofDoor = "TamperproofDoor";

        #endregion keys

        /// <summary>
        /// Feature resource key to localized text, filled once by AddFeatures and AddBatterySize
        /// during construction; Dictionary.Add throws if the same key is produced twice.
        /// </summary>
        private readonly Dictionary<string, string> _featureDictionary = new Dictionary<string, string>();
        /// <summary>
        /// Option resource key to localized text, filled once by AddOptions during construction.
        /// </summary>
        private readonly Dictionary<string, string> _optionDictionary = new Dictionary<string, string>();
        private readonly IHiSelectionInfo _hiSelectionInfo;
        /// <summary>
        /// Feature keys that passed the FeatureSequence filter, in sequence order; AddFeatures
        /// turns them into resource keys.
        /// </summary>
        private List<string> _hiFeatureKeys;
        /// <summary>
        /// Option keys that passed the OptionSequence filter, in sequence order.
        /// </summary>
        private List<string> _hiOptionKeys;
        /// <summary>
        /// Stays null when the catalog component cannot be resolved; later reads then raise
        /// NullReferenceException, which GetHiProperties and IsValid catch.
        /// </summary>
        private readonly IHIInfoToolTip _hiInfoToolTip;
        private List<string> _featureSequence;
        private List<string> _optionSequence;
        /// <summary>
        /// Raw feature keys for the product after AddEntries has added and renamed entries, before
        /// filtering.
        /// </summary>
        private List<string> _features;
        private List<string> _options;
        /// <summary>
        /// Product IDs that AutoPilotKey treats as Standard within the Atlanta family; filled by
        /// Init before any feature key is resolved.
        /// </summary>
        private List<string> _Hongkong_III_HIs;
        /// <summary>
        /// Product IDs that AutoPilotKey treats as Advanced within the Atlanta family.
        /// </summary>
        private List<string> _Hongkong_V_HIs;

        /// <summary>
        /// Init runs inside the constructor, so the object is fully populated on return and holds
        /// no further mutable state for callers.
        /// </summary>
        public HiInfoToolTipData(IHiSelectionInfo hiSelectionInfo)
        {
            // Resolves the catalog through the shared component manager; the as-cast yields null
            // instead of throwing when the interface is not ICatalog.
            ICatalog catalog =
                ((IComponentManagerBase)ComponentManager.TheManager).GetComponent("Catalog", "Catalog", null, true).GetInterface("ICatalog") as ICatalog;
            if (catalog != null) _hiInfoToolTip = catalog.GetHIInfoToolTip();
            _hiSelectionInfo = hiSelectionInfo;
            Init();
        }

        public Dictionary<string, string> Features
        {
            get { return _featureDictionary; }
        }

        public Dictionary<string, string> Options
        {
            get { return _optionDictionary; }
        }

        /// <summary>
        /// Built lazily on first read; GetHiProperties is the first reader during construction.
        /// </summary>
        public List<string> FeatureSequence
        {
            get
            {
                if (_featureSequence == null) InitFeatureSequence();
                return _featureSequence;
            }
        }

        public List<string> OptionSequence
        {
            get
            {
                if (_optionSequence == null) InitOptionSequence();
                return _optionSequence;
            }
        }

        public IHiSelectionInfo HiSelection
        {
            get { return _hiSelectionInfo; }
        }

        public string HiName
        {
            get { return _hiSelectionInfo.ModelName; }
        }

        /// <summary>
        /// Asks the tooltip source for a description key by product ID and prefixes "ToolTip." only
        /// when that key is non-empty. An empty key is returned as is, so callers can test for
        /// emptiness.
        /// </summary>
        public string HiDescription
        {
            get {
                // Throws NullReferenceException when _hiInfoToolTip is null or the returned key is
                // null; IsValid depends on this.
                string name = this._hiInfoToolTip.GetDescriptionKey(this._hiSelectionInfo.ProductID);

                if (name.Length > 0)
                {
                    return "ToolTip." + name;
                }
                return name;
            }
        }

        /// <summary>
        /// Reports false only when reading HiDescription raises NullReferenceException, for example
        /// when the catalog was unavailable. Any other exception propagates to the caller.
        /// </summary>
        public bool IsValid
        {
            get
            {
                try
                {
                    string desc = HiDescription;
                }
                catch (NullReferenceException)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Turns the internal size code into a display list, for example "312_10A" becomes
        /// "312,10A"; an empty size stays empty.
        /// </summary>
        public string BatterySizes
        {
            get { return BatterySize.Replace('_', ','); }
        }

        /// <summary>
        /// Order matters: the Hongkong lists must exist before GetHiProperties and AddFeatures,
        /// because AutoPilotKey reads them. The battery entry is added after the filtered features,
        /// so it is the last feature key added.
        /// </summary>
        private void Init()
        {
            InitHongkongIII_HIs();
            InitHongkongV_HIs();
            GetHiProperties();
            AddFeatures();
            AddBatterySize();
            AddOptions();
        }

        /// <summary>
        /// When BatterySize finds no size, the key becomes "ToolTip.BatterySize." with nothing
        /// after the dot, and it is still added.
        /// </summary>
        private void AddBatterySize()
        {
            string key = @"ToolTip.BatterySize." + BatterySize;
            _featureDictionary.Add(key, GuiStrings.GetString(key));
        }

        /// <summary>
        /// Maps each filtered feature key to its resource key. Five keys get their resource key
        /// from GuiOption or AutoPilotKey based on family and product. Every other key is simply
        /// prefixed with "ToolTip.", for example "BassBoost" becomes "ToolTip.BassBoost".
        /// </summary>
        private void AddFeatures()
        {
            string key;
            foreach (string s in _hiFeatureKeys)
            {
                switch (s)
                {
                    case _noiseCanceler:
                        key = GuiOption.GetKeyNoiseCanceler(_hiSelectionInfo.Family, _hiSelectionInfo.ProductID);
                        break;
                    case _feedbackCanceler:
                        key = GuiOption.GetKeyFeedbackCanceler(_hiSelectionInfo.Family, true);
                        break;
                    case _autoPilot:
                        // AutoPilotKey already returns a full resource key such as
                        // "ToolTip.SoundFlow.Premium", so no prefix is added here.
                        key = AutoPilotKey;
                        break;
                    case _zoom:
                        key = GuiOption.GetKeyDigitalSurroundZoom(_hiSelectionInfo.Family, _hiSelectionInfo.ProductID);
                        break;
                    case _windBlock:
                        key = GuiOption.GetKeyWindNoiseCanceler(_hiSelectionInfo.Family);
                        break;
                    default:
                        key = "ToolTip." + s;
                        break;
                }
                _featureDictionary.Add(key, GuiStrings.GetString(key));
            }
        }

        /// <summary>
        /// Every filtered option key is prefixed with "ToolTip.", so "TacTronic.ProgramSwitch"
        /// becomes "ToolTip.TacTronic.ProgramSwitch".
        /// </summary>
        private void AddOptions()
        {
            string key;
            foreach (string s in _hiOptionKeys)
            {
                key = string.Format("ToolTip.{0}", s);
                // string.Format with no arguments returns the key unchanged as long as it has no
                // braces.
                _optionDictionary.Add(string.Format(key), GuiStrings.GetString(key));
            }
        }

        /// <summary>
        /// Collects raw keys, then keeps only those named in the sequences, in sequence order. For
        /// example, raw features {"WindBlock", "CoreSystem", "Unknown"} yield ["CoreSystem",
        /// "WindBlock"]. Unknown keys are dropped, and a key listed twice in the raw list is kept
        /// once because the sequence is walked once.
        /// </summary>
        private void GetHiProperties()
        {
            _hiFeatureKeys = new List<string>();
            _hiOptionKeys = new List<string>();
            // Any failure while collecting, such as a null tooltip source, leaves both key lists
            // empty; the dictionaries then get only the battery entry.
            try
            {
                AddEntries();
            }
            catch
            {
                return;
            }
            foreach (string item in FeatureSequence)
            {
                if (_features.Contains(item)) _hiFeatureKeys.Add(item);
            }
            foreach (string item in OptionSequence)
            {
                if (_options.Contains(item)) _hiOptionKeys.Add(item);
            }
        }

        /// <summary>
        /// Starts from the catalog keys for the product ID; CreateList turns a null result into an
        /// empty list. It then adds keys implied by selection flags. Finally it swaps generic keys
        /// (DataLogging, EasyPhone, TacTronic) for the specific variants named in the sequences,
        /// because the generic names are not in the sequences except DataLogging and EasyPhone in
        /// options.
        /// </summary>
        private void AddEntries()
        {
            _features = CreateList(_hiInfoToolTip.GetFeatureKeys(_hiSelectionInfo.ProductID));
            _options = CreateList(_hiInfoToolTip.GetOptionKeys(_hiSelectionInfo.ProductID));
            if (_hiSelectionInfo.HasFeature(SelectionFeatureInfo.Bass_Boost))
            {
                _features.Add(_bassBoost);
            }
            if (_hiSelectionInfo.HasFeature(SelectionFeatureInfo.T_Coil))
            {
                // The T-Coil entry goes to features or options depending on FMInFeatures, never
                // both.
                if (FMInFeatures) _features.Add(_tCoil);
                else _options.Add(_tCoil);
            }
            // RemoteControlInOptions is consulted only when RemoteControlInFeatures is false. The
            // two branches add different keys: RemoteControlCompatible for features and
            // RemoteControl for options.
            if (HasRemoteControl)
            {
                if (RemoteControlInFeatures)
                {
                    _features.Add(_remoteControlCompatible);
                }
                else if (RemoteControlInOptions)
                    _options.Add(_remoteControl);
            }
            // Exactly one of the zoom or omnidirectional keys is always added to the features.
            if (_hiSelectionInfo.HasFeature(SelectionFeatureInfo.D_Zoom)) _features.Add(_zoom);
            else _features.Add(_omni);

            // The generic DataLogging key is replaced by the variant chosen from family and
            // product; DataLogging may return the same key, which is then removed and re-added.
            if (_features.Contains(_DL))
            {
                _features.Remove(_DL);
                _features.Add(DataLogging);
            }
            // The feature EasyPhone entry is replaced by its EasyPrograms variant. When
            // ChinookConfig.IsNHS() is true and the family is Squamish_2, the entry is removed and
            // nothing is added.
            if (_features.Contains(_easyPhone))
            {
                _features.Remove(_easyPhone);
                if(!ChinookConfig.IsNHS()){
                   _features.Add(GetEasyPhoneString(true));
                }
                else if (_hiSelectionInfo.Family != FamilyInfo.Squamish_2){
                   _features.Add(GetEasyPhoneString(true));
                }
            }
            // In options GetEasyPhoneString(false) returns EasyPhonePlus or EasyPhone for some
            // families, which are option-sequence members. For other families it returns an
            // EasyPrograms variant, which the option sequence does not list, so the filter drops
            // it.
            if (_options.Contains(_easyPhone))
            {
                _options.Remove(_easyPhone);
                _options.Add(GetEasyPhoneString(false));
            }
            // The generic TacTronic key is not in either sequence, so it must be replaced by the
            // product-specific variant to survive filtering.
            if (_options.Contains(_tacTronic))
            {
                _options.Remove(_tacTronic);
                _options.Add(TacTronicString);                    
            }
            if (_features.Contains(_tacTronic))
            {
                _features.Remove(_tacTronic);
                _features.Add(TacTronicString);                
            }
            // For CH_Junior selections, JuniorModel is added only when none of
            // TamperproofDoor_MiniHook, JuniorSoftwareMode or TamperproofDoor is already among the
            // features.
            if (_hiSelectionInfo.Qualification == Qualification.CH_Junior)
            {
                if (!_features.Contains(_tamperproofDoor_MiniHook) && !_features.Contains(_juniorSoftwareMode))
                {
                    if (!_features.Contains(_tamperproofDoor))
                    {
                        _features.Add(_juniorModel);
                    }
                }
            }
        }

        /// <summary>
        /// True only when the selection has the remote-control feature and its family is not one of
        /// the six listed; those families get no remote-control entry at all.
        /// </summary>
        private bool HasRemoteControl
        {
            get
            {
                if (_hiSelectionInfo.HasFeature(SelectionFeatureInfo.Remote_Control))
                {
                    switch (_hiSelectionInfo.Family)
                    {
                        case FamilyInfo.Arnhem:
                        case FamilyInfo.Atlanta:
                        case FamilyInfo.Santiago_B:
                        case FamilyInfo.Ashdod:
                        case FamilyInfo.Newcastle:
                        case FamilyInfo.Milan:
                            return false;
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// For the two receiver-in-canal styles every family qualifies except Florence and
        /// FlorenceArt when GuiOption reports them as AudeoWHS-like. For other styles, only the
        /// listed families qualify, plus products whose ID ends with "_RC" or equals "Athens_12".
        /// </summary>
        private bool RemoteControlInFeatures
        {
            get
            {
                if (_hiSelectionInfo.Style == Style.Receiver_in_Canal || _hiSelectionInfo.Style == Style.Receiver_in_Canal_MP)
                {
                    switch (_hiSelectionInfo.Family)
                    {
                        case FamilyInfo.Florence:
                        case FamilyInfo.FlorenceArt:
                            if (GuiOption.GetIsAudeoWHSLike(_hiSelectionInfo))
                            {
                                return false;
                            }
                            return true;
                        default:
                            return true;
                    }
                }
                else
                {
                    switch (_hiSelectionInfo.Family)
                    {
                        case FamilyInfo.Granada:
                        case FamilyInfo.Auckland:
                        case FamilyInfo.Sonic_Micro:
                        case FamilyInfo.Lyon:
                        case FamilyInfo.Ashdod:
                        case FamilyInfo.Milan_Air:
                        case FamilyInfo.Milan:
                        case FamilyInfo.Sonic_Nano:
                        case FamilyInfo.Atlanta_10:
                        case FamilyInfo.Zurich:
                        case FamilyInfo.LosAngeles:
                        case FamilyInfo.Manila:
                            return true;
                        default:
                            if (_hiSelectionInfo.ProductID.EndsWith("_RC")) return true;
                            if (_hiSelectionInfo.ProductID.Equals("Athens_12")) return true;
                            break;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Reached only after RemoteControlInFeatures is false; BJT, Florence and FlorenceArt then
        /// get no remote-control entry, and every other family gets the options entry.
        /// </summary>
        private bool RemoteControlInOptions
        {
            get
            {
                switch (_hiSelectionInfo.Family)
                {
                    case FamilyInfo.BJT:
                    case FamilyInfo.Florence:
                    case FamilyInfo.FlorenceArt:
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Decides whether T-Coil is listed as a feature. This holds for the listed families and
        /// for non-AudeoWHS-like Florence or FlorenceArt. In the default branch, any other family
        /// qualifies only in a receiver-in-canal style; every other case puts T-Coil in options.
        /// </summary>
        private bool FMInFeatures
        {
            get
            {
                switch (_hiSelectionInfo.Family)
                {
                    case FamilyInfo.Granada:
                    case FamilyInfo.Arnhem:
                    case FamilyInfo.Sonic_Micro:
                    case FamilyInfo.Lyon:
                    case FamilyInfo.Milan_Air:
                    case FamilyInfo.BJT:
                    case FamilyInfo.Sonic_Nano:
                    case FamilyInfo.Atlanta_10:
                    case FamilyInfo.Zurich:
                    case FamilyInfo.LosAngeles:
                    case FamilyInfo.Manila:
                        return true;
                        
                    case FamilyInfo.Florence:
                    case FamilyInfo.FlorenceArt:
                        if (!GuiOption.GetIsAudeoWHSLike(_hiSelectionInfo))
                        {
                            return true;
                        }
                        break;
                        
                    default:
                        if (_hiSelectionInfo.Style == Style.Receiver_in_Canal || _hiSelectionInfo.Style == Style.Receiver_in_Canal_MP)
                        {
                            return true;
                        }
                        break;
                }
                return false;
            }
        }

        /// <summary>
        /// Picks which data-logging key replaces the generic one, by family and, for some families,
        /// by exact product ID. For example, Auckland with "nanoBTE_IX" yields DataLoggingUPL, with
        /// "nanoBTE_III" yields DataLogging, and with any other ID yields DataLoggingPlus. Families
        /// not listed also fall back to DataLoggingPlus.
        /// </summary>
        private string DataLogging
        {
            get
            {
                switch (_hiSelectionInfo.Family)
                {
                    case FamilyInfo.Juno_Nano:
                    case FamilyInfo.Squamish_2:
                    case FamilyInfo.Juno_Micro:
                    case FamilyInfo.Akron:
                        return _DL;
                    case FamilyInfo.Alexandria:
                    case FamilyInfo.Santiago:
                        // Alexandria and Santiago return plain DataLogging only for the product
                        // IDs matched by IsMicroPowerIII or IsMini100.
                        if (IsMicroPowerIII || IsMini100)
                        {
                            return _DL;
                        }
                        return _DLPlus;
                    case FamilyInfo.Arnhem:
                    case FamilyInfo.Sonic_Micro:
                    case FamilyInfo.Milan_Air:
                    case FamilyInfo.Sonic_Nano:
                    case FamilyInfo.LosAngeles:
                        return _DL_UPL_UPT_SmartTips;
                    case FamilyInfo.Atlanta:
                        // StartsWith matches every ID with this prefix, including longer variants.
                        if (_hiSelectionInfo.ProductID.StartsWith("Hongkong_IX"))
                        {
                            return _DL_UPL_UPT_SmartTips;
                        }
                        return _DL_UPT_SmartTips;
                    case FamilyInfo.Santiago_B:
                    case FamilyInfo.BJT:
                        return _DL_UPT_SmartTips;
                    case FamilyInfo.Lausanne:
                    case FamilyInfo.Lausanne_Nano:
                        return _DL_UPL;
                    case FamilyInfo.Granada:
                        if (_hiSelectionInfo.ProductID == "Granada_11")
                        {
                            return _DLPlus;
                        }
                        return _DL_UPL;
                    case FamilyInfo.Ashdod:
                        if (_hiSelectionInfo.ProductID == "AudeoWHS_IX" || _hiSelectionInfo.ProductID == "AudeoWHS_V")
                        {
                            return _DL_UPL_UPT_SmartTips;
                        }
                        return _DL_UPT_SmartTips;
                    case FamilyInfo.Newcastle:
                        return _DL;
                    case FamilyInfo.Auckland:
                        if (_hiSelectionInfo.ProductID == "nanoBTE_IX" || _hiSelectionInfo.ProductID == "AudeoWHS_IX")
                        {
                            return _DL_UPL;
                        }
                        if (_hiSelectionInfo.ProductID == "nanoBTE_III" || _hiSelectionInfo.ProductID == "AudeoWHS_III")
                        {
                            return _DL;
                        }
                        return _DLPlus;
                    case FamilyInfo.Zurich:
                        return _DL;
                    case FamilyInfo.Milan:
                        if (_hiSelectionInfo.ProductID == "CRT312_IX" || _hiSelectionInfo.ProductID == "CRT312_V")
                        {
                            return _DL_UPL_UPT_SmartTips;
                        }
                        return _DL_UPT_SmartTips;
                    case FamilyInfo.Florence:
                    case FamilyInfo.FlorenceArt:
                        if (GuiOption.GetIsAudeoWHSLike(_hiSelectionInfo))
                        {
                            if (_hiSelectionInfo.ProductID == "iPCA_900" || _hiSelectionInfo.ProductID == "iPCA_700" || _hiSelectionInfo.ProductID == "iPCA_50")
                            {
                                return _DL_UPL_UPT_SmartTips;
                            }
                            return _DL_UPT_SmartTips;
                        }
                        if (GuiOption.GetIsFlorenceArtLike(_hiSelectionInfo) || GuiOption.GetIsLosAngelesLike(_hiSelectionInfo))
                        {
                            return _DL_UPL_UPT_SmartTips;
                        }
                        return _DLPlus;
                }
                return _DLPlus;
            }
        }

        /// <summary>
        /// Returns the EasyPhone variant for the family. inFeatures affects only the first family
        /// group and the final fallback; every other branch returns the same EasyPrograms key for
        /// features and options. For the Arnhem group, the receiver-in-canal style wins over the
        /// product-ID checks, so an ID containing "_Pet" in that style still yields EasyPhoneBT_FM.
        /// </summary>
        private string GetEasyPhoneString(bool inFeatures)
        {
            string productID = _hiSelectionInfo.ProductID;
            switch (_hiSelectionInfo.Family)
            {
                case FamilyInfo.Alexandria:
                case FamilyInfo.Granada:
                case FamilyInfo.Lausanne:
                case FamilyInfo.Santiago:
                case FamilyInfo.Lausanne_Nano:
                    if (!inFeatures)
                    {
                        return _easyPhonePlus;
                    }
                    return _easyProgEasyPhonePlus;

                case FamilyInfo.BJT:
                    return _easyProgEasyBT_FM;

                case FamilyInfo.Lyon:
                case FamilyInfo.Atlanta_10:
                case FamilyInfo.Manila:
                    if (productID.Contains("_Pet"))
                    {
                        return _easyProgEasyPhone;
                    }
                    return _easyProgEasyBT;

                case FamilyInfo.Arnhem:
                case FamilyInfo.Sonic_Micro:
                case FamilyInfo.Milan_Air:
                case FamilyInfo.Sonic_Nano:
                case FamilyInfo.LosAngeles:
                    if (_hiSelectionInfo.Style == Style.Receiver_in_Canal)
                    {
                        return _easyProgEasyBT_FM;
                    }
                    if (productID.Contains("_nWL") || productID.Contains("_Pet"))
                    {
                        return _easyProgEasyPhone;
                    }
                    return _easyProgEasyBT;

                case FamilyInfo.Zurich:
                    return _easyProgEasyPhone;

                case FamilyInfo.Ashdod:
                case FamilyInfo.Milan:
                    return _easyProgNoEasyPhoneBT;

                case FamilyInfo.Atlanta:
                case FamilyInfo.Santiago_B:
                    return _easyProgEasyBT_FM;

                // The Florence checks run in order; FlorenceArt-like or LosAngeles-like is tested
                // before Manila-like, and anything else gets NoEasyPhoneBT.
                case FamilyInfo.Florence:
                case FamilyInfo.FlorenceArt:
                    if (GuiOption.GetIsFlorenceArtLike(_hiSelectionInfo) || GuiOption.GetIsLosAngelesLike(_hiSelectionInfo))
                    {
                        return _easyProgEasyBT_FM;
                    }
                    if (GuiOption.GetIsManilaLike(_hiSelectionInfo))
                    {
                        return _easyProgEasyBT;
                    }
                    return _easyProgNoEasyPhoneBT;
            }
            // Families not listed fall back to the plain EasyPhone key, with the EasyPrograms
            // prefix when the entry goes to features.
            return inFeatures ? _easyProgEasyPhone : _easyPhone;
        }

        /// <summary>
        /// Listed product IDs get the ProgramSwitch variant and every other product gets
        /// VolumeControl_ProgramSwitch. "Florence_micro" must match exactly, while the other names
        /// match as prefixes.
        /// </summary>
        private string TacTronicString
        {
            get
            {
                string productID = _hiSelectionInfo.ProductID;
                if (productID == "Florence_micro" || productID.StartsWith("FlorenceArt_micro") || productID.StartsWith("LosAngeles_micro") || 
                    productID.StartsWith("Manila_micro") || productID.StartsWith("LosAngelesISR_micro") || productID.StartsWith("Zhara_micro") || 
                    productID.StartsWith("ManilaISR_micro") || productID.StartsWith("Cleo_micro") || productID.StartsWith("iPCA_901") || 
                    productID.StartsWith("iPCA_701") || productID.StartsWith("iPCA_501") || productID.StartsWith("Nairobi_D_micro") || 
                    productID.StartsWith("Nairobi_C_micro") || productID.StartsWith("CiraPlus_micro_dAZ") || productID.StartsWith("Cira_micro"))
                {
                    return _tacTronicProgramSwitch;
                }
                return _tacTronicVolumeControlProgramSwitch;
            }
        }

        /// <summary>
        /// Copies the catalog result into a mutable list so AddEntries can add and remove keys;
        /// null input yields an empty list.
        /// </summary>
        private static List<string> CreateList(IEnumerable<string> input)
        {
            List<string> lst = new List<string>();
            if (input != null)
            {
                foreach (string s in input)
                {
                    lst.Add(s);
                }
            }
            return lst;
        }

        /// <summary>
        /// Exact product-ID match only; used by DataLogging for Alexandria and Santiago.
        /// </summary>
        private bool IsMicroPowerIII
        {
            get
            {
                switch (_hiSelectionInfo.ProductID)
                {
                    case "Edinburgh_microPowerIII_dAZ":
                    case "EdinburghLPR_microPowerIII_dAZ":
                        return true;
                }
                return false;
            }
        }

        private bool IsMini100
        {
            get
            {
                switch (_hiSelectionInfo.ProductID)
                {
                    case "BangkokLPR_100_dAZ":
                        return true;
                }
                return false;
            }
        }

        private void InitHongkongIII_HIs()
        {
            this._Hongkong_III_HIs = new List<string>() { 
                "Hongkong_V_UP_511",
                "Hongkong_V_UP_511_JR",
                "Hongkong_V_UP_511_dAZ",
                "Hongkong_13",
                "Hongkong_13_JR",
                "Hongkong_13_dAZ" 
            };
        }
        
        private void InitHongkongV_HIs()
        {
            this._Hongkong_V_HIs = new List<string>() { 
                "Hongkong_13_DIR",
                "Hongkong_13_JR_DIR",
                "Hongkong_V_UP_511_DIR",
                "Hongkong_V_UP_511_JR_DIR"
            };
        }

        private bool IsHongkongIII
        {
            get
            {
                return _Hongkong_III_HIs.Contains(_hiSelectionInfo.ProductID);
            }
        }

        private bool IsHongkongV
        {
            get
            {
                return _Hongkong_V_HIs.Contains(_hiSelectionInfo.ProductID);
            }            
        }

        /// <summary>
        /// Later flag checks overwrite earlier ones, so if the 13 and 675 flags are both set the
        /// result is "675". Without a flag the style decides: RITE and ITE give "10A", BTE and
        /// receiver-in-canal-MP give "312" unless the family is Newcastle and its range includes
        /// "10A", and Custom gives "13". Any other style leaves the result empty.
        /// </summary>
        private string BatterySize
        {
            get
            {
                string result = string.Empty;
                if (_hiSelectionInfo.HasFeature(SelectionFeatureInfo.Lithium_ion_Battery_13)) result = "13";
                if (_hiSelectionInfo.HasFeature(SelectionFeatureInfo.Lithium_ion_Battery_312_10A))result = "312_10A";
                if (_hiSelectionInfo.HasFeature(SelectionFeatureInfo.Lithium_ion_Battery_675)) result = "675";

                if (result == string.Empty)
                {
                    if (_hiSelectionInfo.Style == Style.Receiver_in_the_Ear || _hiSelectionInfo.Style == Style.In_The_Ear)
                        result = "10A";

                    else if (_hiSelectionInfo.Style == Style.Behind_The_Ear || _hiSelectionInfo.Style == Style.Receiver_in_Canal_MP)
                    {
                        if (_hiSelectionInfo.Family == FamilyInfo.Newcastle 
                            && _hiSelectionInfo.BatterySizes.IsInRange("10A"))
                        {
                            result = "10A";
                        }
                        else
                        {
                            result = "312";
                        }
                        
                    }
                    else if (_hiSelectionInfo.Style == Style.Custom) result = "13";
                }
                return result;
            }
        }
        
        /// <summary>
        /// A default key that contains "SoundManager" wins outright. Otherwise the tier is chosen
        /// by family or product ID. The first matching check wins, so "AudeoWHS_IX" gets Premium
        /// before the family checks run. When nothing matches, the GuiOption default key is
        /// returned unchanged.
        /// </summary>
        private string AutoPilotKey
        {
            get
            {
                string defaultKey = GuiOption.GetStringAutoPilotKey(_hiSelectionInfo.Family, _hiSelectionInfo.ProductID);
                if (defaultKey.Contains(_soundManager)) return @"ToolTip.SoundManager";
                if (_hiSelectionInfo.Family == FamilyInfo.Arnhem || _hiSelectionInfo.Family == FamilyInfo.Milan_Air 
                    || _hiSelectionInfo.ProductID == "AudeoWHS_IX")
                {
                    return @"ToolTip.SoundFlow.Premium";
                }
                if (_hiSelectionInfo.Family == FamilyInfo.Sonic_Micro || _hiSelectionInfo.Family == FamilyInfo.Sonic_Nano 
                    || _hiSelectionInfo.Family == FamilyInfo.LosAngeles || _hiSelectionInfo.Family == FamilyInfo.Sonic
                    || _hiSelectionInfo.ProductID == "AudeoWHS_V" || _hiSelectionInfo.ProductID == "JuniorMicro_V")
                {
                    return @"ToolTip.SoundFlow.Advanced";
                }
                if (_hiSelectionInfo.Family == FamilyInfo.Lyon || _hiSelectionInfo.Family == FamilyInfo.Atlanta_10 
                    || _hiSelectionInfo.Family == FamilyInfo.Manila || _hiSelectionInfo.ProductID == "AudeoWHS_III"
                    || _hiSelectionInfo.ProductID == "JuniorMicro_III")
                {
                    return @"ToolTip.SoundFlow.Standard";
                }
                if (_hiSelectionInfo.Family == FamilyInfo.Newcastle || _hiSelectionInfo.Family == FamilyInfo.Milan 
                    || _hiSelectionInfo.Family == FamilyInfo.Zurich)
                {
                    // Suffix tests run in this order: "CRT312_IX" gives Premium, "CRT312_V" gives
                    // Advanced, and any other ending gives Standard.
                    if (_hiSelectionInfo.ProductID.EndsWith("IX")) return @"ToolTip.SoundFlow.Premium";
                    if (_hiSelectionInfo.ProductID.EndsWith("V")) return @"ToolTip.SoundFlow.Advanced";
                    return @"ToolTip.SoundFlow.Standard";
                }
                if (_hiSelectionInfo.Family == FamilyInfo.Atlanta)
                {
                    // Atlanta products in the Hongkong_III list get Standard, those in the
                    // Hongkong_V list get Advanced, and all other Atlanta products get Premium.
                    if (IsHongkongIII) return @"ToolTip.SoundFlow.Standard";
                    if (IsHongkongV) return @"ToolTip.SoundFlow.Advanced";
                    return @"ToolTip.SoundFlow.Premium";
                }
                if (_hiSelectionInfo.Family == FamilyInfo.Florence || _hiSelectionInfo.Family == FamilyInfo.FlorenceArt)
                {
                    // For AudeoWHS-like Florence products the tier follows exact product IDs, and
                    // any other ID falls to Standard.
                    if (GuiOption.GetIsAudeoWHSLike(_hiSelectionInfo))
                    {
                        switch (_hiSelectionInfo.ProductID)
                        {
                            case "iPCA_900":
                                return @"ToolTip.SoundFlow.Premium";
                            case "iPCA_700":
                            case "iPCA_50":
                                return @"ToolTip.SoundFlow.Advanced";
                        }
                        return @"ToolTip.SoundFlow.Standard";
                    }
                    if (GuiOption.GetIsFlorenceArtLike(_hiSelectionInfo))
                    {
                        return @"ToolTip.SoundFlow.Premium";   
                    }
                    if (GuiOption.GetIsLosAngelesLike(_hiSelectionInfo))
                    {
                        return @"ToolTip.SoundFlow.Advanced";
                    }
                    if(GuiOption.GetIsManilaLike(_hiSelectionInfo)) return @"ToolTip.SoundFlow.Standard";
                    return @"ToolTip.SoundFlow.Standard";
                }
                return defaultKey;
            }
        }

        /// <summary>
        /// Defines which feature keys are shown and in what order; a raw key missing from this list
        /// is never displayed. Raw keys that AddEntries replaces, such as TacTronic, are listed
        /// here only in their replaced forms.
        /// </summary>
        private void InitFeatureSequence()
        {
            _featureSequence = new List<string>
                                   {
                                       _coreSystem,
                                       _crystalSound,
                                       _BPP,
                                       _16dWDRCdSC,
                                       _16dWDRC,
                                       _6dWDRCdSC,
                                       _6dWDRC,
                                       _4dWDRCdSC,
                                       _4dWDRC,
                                       _2dWDRC,
                                       _Channel4,
                                       _Channel2,            
                                       _6PowerPro,           
                                       _16PowerPro,         
                                       _20PowerPro,        
                                       _frC,              
                                       _duoPhone,        
                                       _zoomPositionControl,
                                       _bassBoost,       
                                       _realEarSound, 
                                       _autoPilot,
                                       _2Progams,  
                                       _3Progams,  
                                       _2Plus2Progams,
                                       _4Progams,    
                                       _5Programs,   
                                       _DLPlus,      
                                       _DL,          
                                       _DL_UPL,          
                                       _DL_UPL_UPT_SmartTips,          
                                       _DL_UPT_SmartTips,          
                                       _smartVoice,  
                                       _noWhistleTech,
                                       _feedbackCanceler,
                                       _echoBlock,
                                       _noiseBlock,
                                       _noiseCanceler,
                                       _soundRelax,  
                                       _windBlock,   
                                       _zoom,        
                                       _omni,        
                                       _aov,         
                                       _audioDirect,     
                                       _cablefree,
                                       _CRT,
                                       _openClosed,
                                       _microTube,
                                       _slimTube,
                                       _xRecShell,
                                       _standardHook,
                                       _micProtector,
                                       _tacTronicVolumeControlProgramSwitch,           
                                       _tacTronicProgramSwitch, 
                                       _pushButton_VCPS,
                                       _oneTouch,    
                                       _WWP,         
                                       _compatibleTo_MP_iV_iC_CnT,
                                       _iComCompatible,
                                       _myPilotCompatible,  
                                       _iViewCompatible,    
                                       _remoteControlCompatible,
                                       _tCoil,       
                                       _audioInput,  
                                       _easyProgEasyPhonePlus,
                                       _easyProgEasyPhone,
                                       _easyProgEasyBT,
                                       _easyProgEasyBT_FM,
                                       _easyProgNoEasyPhoneBT,
                                       _waterproof,  
                                       _juniorModel,
                                       _juniorSoftwareMode,
                                       _tamperproofDoor_MiniHook,
                                       _tamperproofDoor                                                         
                                   };
        }

        /// <summary>
        /// Defines which option keys are shown and their order. Only these seven keys can ever
        /// reach the options dictionary.
        /// </summary>
        private void InitOptionSequence()
        {
            _optionSequence = new List<string>
                                  {
                                      _tacTronicVolumeControlProgramSwitch,
                                      _tacTronicProgramSwitch,
                                      _tamperproofDoor,
                                      _remoteControl,
                                      _easyPhonePlus,       
                                      _easyPhone,
                                      _tCoil
                                  };
        }
    }
}
