/*
 * Writes an XML export in which each IHiSelectionInfo entry gets a HiType element holding its
 * selection data, fitting ranges and its description, feature and option texts in every language.
 * WriteXML opens the file and loops over the entries. WriteProductContent writes one entry per
 * product, and a second entry for product IDs in a fixed list. That second entry uses a mapped SAP
 * part number, an Option attribute of "NoEasyPhone" and a feature ignore list held in shared
 * instance state. Fetching localized text switches the global UI language once per language, so
 * WriteXML restores the language it found. ValidateXmlFile is separate and checks a file against
 * an XSD schema.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Globalization;
using System.Xml;
using System.IO;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.Utils.CommonTools;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.Resources;

namespace ZalleRo.FittingApp.Fentanix {
   internal class HiInfoToolTipExport {
      /// <summary>
      /// Separator used by ConvertToString to join short values, e.g. {10, 20, 30} becomes
      /// "10,20,30".
      /// </summary>
      const string _delimiter = ",";

      readonly string _XmlFile = string.Empty;

      readonly IHiSelectionInfo[] _hiSelectionInfo;
      /// <summary>
      /// Keys are culture names. Hashtable enumeration order is not defined, so the order of the
      /// per-language Value elements is not fixed either.
      /// </summary>
      Hashtable _ChinookLanguages;

      /// <summary>
      /// Read by WriteFeatures through Contains, so it must be non-null before any feature is
      /// written. WriteProductContent assigns it at the start of every product.
      /// </summary>
      List<string> _FeatureToIgnore;

      /// <summary>
      /// Product IDs that get a second HiType entry. Each ID here must also be a key in
      /// _NonEasyPhoneSAPDictionary, or the dictionary indexer in WriteProductContent throws
      /// KeyNotFoundException.
      /// </summary>
      readonly List<string> _HIsWithouthEasyPhone = new List<string>();
      readonly Dictionary<string, string> _NonEasyPhoneSAPDictionary = new Dictionary<string, string>();
      /// <summary>
      /// Feature keys dropped from the second entry. List.Contains compares them by exact string
      /// equality.
      /// </summary>
      readonly List<string> _EasyPhoneKeys = new List<string>();

      /// <summary>
      /// Init runs here, so the language table and lookup lists are captured once per instance.
      /// </summary>
      public HiInfoToolTipExport(string xmlExportFile, IHiSelectionInfo[] hiSelectionInfo) {

         _XmlFile = xmlExportFile;
         _hiSelectionInfo = hiSelectionInfo;

         Init();
      }

      /// <summary>
      /// Returns false instead of throwing when any exception occurs while opening or writing the
      /// file. The UI language is restored after the catch, so it is reset on success and on
      /// failure.
      /// </summary>
      public bool WriteXML() {
         bool successful = true;
         // Saved because WriteXmlNodeContent changes the UI language for every language it writes.
         CultureInfo cultureInfoBackup = Languages.Instance.CurrentUILanguage;

         try {
            //open the XML output file
            using (FileStream fs = new FileStream(new FileInfo(_XmlFile).FullName, FileMode.Create, FileAccess.Write)) {
               //here we write the xml file
               XmlWriter writer = XmlWriter.Create(fs, XmlWriterSettings);
               if (writer != null) {
                  writer.WriteStartDocument(true);
                  writer.WriteStartElement("WebShopExportHiInfo");
                  writer.WriteAttributeString("Version", ProductInfo.GetProduct());
                  writer.WriteAttributeString("BuildNumber", ProductInfo.GetProductVersion());

                  foreach (IHiSelectionInfo hiInfo in _hiSelectionInfo) {
                     WriteProductContent(writer, hiInfo);
                  }

                  writer.WriteEndElement();
                  writer.WriteEndDocument();
                  writer.Flush();
                  // CloseOutput is true in XmlWriterSettings, so closing the writer also closes fs
                  // before the using block disposes it.
                  writer.Close();
               }
            }
         }
         catch (Exception) {
            successful = false;
         }

         // Reached on both paths, because the catch swallows the exception.
         Languages.Instance.SetUILanguage(cultureInfoBackup, true, false);
         return successful;
      }

      void Init() {
         _ChinookLanguages = Languages.Instance.AllChinookLanguages;

         InitEasyPhoneProductIdSapMapping();
         InitNonEasyPhoneHIs();

         InitEasyPhoneKeys();
      }

      void InitNonEasyPhoneHIs() {
         //Athens 111-dAZ-5; Athens 211-dAZ-5; Athens 311-dAZ-5; Bangkok211-dAZ-5; 
         //Bangkok311-dAZ-5; Bangkok411-dAZ-5; Chicago211-dAZ-5; Chicago311-dAZ-5; 
         //Chicago411-dAZ-5; SaviaPlus 211-dAZ-5; SaviaPlus 311-dAZ-5; SaviaPlus 411-dAZ-5; 
         _HIsWithouthEasyPhone.Add("Athens_111_dAZ");
         _HIsWithouthEasyPhone.Add("Athens_211_dAZ");
         _HIsWithouthEasyPhone.Add("Athens_311_dAZ");

         _HIsWithouthEasyPhone.Add("Bangkok_211_dAZ");
         _HIsWithouthEasyPhone.Add("Bangkok_311_dAZ");
         _HIsWithouthEasyPhone.Add("Bangkok_411_dAZ");

         _HIsWithouthEasyPhone.Add("Chicago_211_dAZ");
         _HIsWithouthEasyPhone.Add("Chicago_311_dAZ");
         _HIsWithouthEasyPhone.Add("Chicago_411_dAZ");

         _HIsWithouthEasyPhone.Add("SaviaPlus_211_dAZ");
         _HIsWithouthEasyPhone.Add("SaviaPlus_311_dAZ");
         _HIsWithouthEasyPhone.Add("SaviaPlus_411_dAZ");
      }

      /// <summary>
      /// Dictionary.Add throws ArgumentException on a repeated key, so each product ID can be
      /// listed only once.
      /// </summary>
      void InitEasyPhoneProductIdSapMapping() {
         //dictionary to map sap modelname to corresponding non easyphone sap model specification
         _NonEasyPhoneSAPDictionary.Add("Athens_111_dAZ", "050-0567");
         _NonEasyPhoneSAPDictionary.Add("Athens_211_dAZ", "050-0565");
         _NonEasyPhoneSAPDictionary.Add("Athens_311_dAZ", "050-0566");

         _NonEasyPhoneSAPDictionary.Add("Bangkok_211_dAZ", "050-0597");
         _NonEasyPhoneSAPDictionary.Add("Bangkok_311_dAZ", "050-0598");
         _NonEasyPhoneSAPDictionary.Add("Bangkok_411_dAZ", "050-0599");

         _NonEasyPhoneSAPDictionary.Add("Chicago_211_dAZ", "050-0590");
         _NonEasyPhoneSAPDictionary.Add("Chicago_311_dAZ", "050-0592");
         _NonEasyPhoneSAPDictionary.Add("Chicago_411_dAZ", "050-0594");

         _NonEasyPhoneSAPDictionary.Add("SaviaPlus_211_dAZ", "050-0054");
         _NonEasyPhoneSAPDictionary.Add("SaviaPlus_311_dAZ", "050-0055");
         _NonEasyPhoneSAPDictionary.Add("SaviaPlus_411_dAZ", "050-0056");
      }

      void InitEasyPhoneKeys() {
         _EasyPhoneKeys.Add("ToolTip.EasyPhonePlus");
         _EasyPhoneKeys.Add("ToolTip.EasyPhone");
         _EasyPhoneKeys.Add("ToolTip.EasyAudio");
         _EasyPhoneKeys.Add("ToolTip.EasyPrograms.EasyPhonePlus");
         _EasyPhoneKeys.Add("ToolTip.EasyPrograms.EasyPhone");
         _EasyPhoneKeys.Add("ToolTip.EasyPrograms.EasyPhoneBT_FM");
         _EasyPhoneKeys.Add("ToolTip.EasyPrograms.EasyPhoneBT");
      }

      List<string> FeaturesToIgnore {
         get {
            return _FeatureToIgnore;
         }
         set {
            _FeatureToIgnore = value;
         }
      }

      /// <summary>
      /// A new settings object is built on every access: UTF-8, indented, CRLF line breaks, and the
      /// output stream is closed together with the writer.
      /// </summary>
      static XmlWriterSettings XmlWriterSettings {
         get {
            return new XmlWriterSettings {
               Encoding = Encoding.UTF8,
               CloseOutput = true,
               Indent = true,
               NewLineHandling = NewLineHandling.Replace,
               NewLineChars = "\r\n",
               NewLineOnAttributes = false,
            };
         }
      }

      /// <summary>
      /// An entry whose data is not valid produces no output. A valid entry is written once as
      /// provided. If its ProductID is in _HIsWithouthEasyPhone, it is written again with the
      /// mapped part number, the Option attribute and the key filter.
      /// </summary>
      void WriteProductContent(XmlWriter writer, IHiSelectionInfo hiInfo) {
         HiInfoToolTipData hiData = new HiInfoToolTipData(hiInfo);
         string sapPartNumber = string.Empty;
         string optionAttribute = string.Empty;

         // Resets the filter for every product, so one product's ignore list cannot affect the
         // next.
         FeaturesToIgnore = new List<string>();

         if (hiData.IsValid) {
            //write hi like provided by ihiselectioninfo
            WriteContent(writer, hiData, sapPartNumber, optionAttribute);

            //write also all non educate hi's like "Chi411_dAZ" & "Chi211_dAZ" but with educate features ignored
            if (_HIsWithouthEasyPhone.Contains(hiInfo.ProductID)) {
               // The replacement part number overrides hiInfo.SAPPartNumber in
               // WriteHiSelectionContent.
               sapPartNumber = _NonEasyPhoneSAPDictionary[hiInfo.ProductID];
               optionAttribute = "NoEasyPhone";

               //when no educate hi we remove all feature from feature listing as educate for instance
               FeaturesToIgnore = _EasyPhoneKeys;

               //write content with new sap model nb              
               WriteContent(writer, hiData, sapPartNumber, optionAttribute);
            }
         }
      }

      /// <summary>
      /// An empty sapPartNumber keeps the product's own number, and an empty optionAttribute leaves
      /// out the Option attribute.
      /// </summary>
      void WriteContent(XmlWriter writer, HiInfoToolTipData hiData, string sapPartNumber, string optionAttribute) {
         IHiSelectionInfo hiInfo = hiData.HiSelection;
         writer.WriteStartElement("HiType");
         writer.WriteAttributeString("ID", hiInfo.ProductID);

         if (!string.IsNullOrEmpty(optionAttribute)) {
            writer.WriteAttributeString("Option", optionAttribute);
         }

         WriteHiSelectionContent(writer, hiInfo, hiData.BatterySizes, sapPartNumber);

         WriteToolTipContent(writer, hiData);

         writer.WriteEndElement();
      }

      static void WriteHiSelectionContent(XmlWriter writer, IHiSelectionInfo hiInfo, string batterySizes, string sapPartNumber) {
         // Empty or null means no override was given, so the value from the selection info is
         // used.
         if (string.IsNullOrEmpty(sapPartNumber)) {
            sapPartNumber = hiInfo.SAPPartNumber;
         }

         writer.WriteElementString("ModelName", hiInfo.ModelName);
         writer.WriteElementString("SAPPartNumber", sapPartNumber);
         writer.WriteElementString("DisplayRanking", hiInfo.DisplayRanking.ToString());
         writer.WriteElementString("Category", hiInfo.Category.ToString());
         writer.WriteElementString("BatterySizes", batterySizes);

         WriteFittingRange(writer, hiInfo.MaxHL, "MaxHL");
         WriteFittingRange(writer, hiInfo.MinHL, "MinHL");

         writer.WriteElementString("GainRealEar", ConvertToString(hiInfo.GainRealEar));
         writer.WriteElementString("MPORealEar", ConvertToString(hiInfo.MPORealEar));
         writer.WriteElementString("Gain2CC", ConvertToString(hiInfo.Gain2CC));
         writer.WriteElementString("MPO2CC", ConvertToString(hiInfo.MPO2CC));

         // Written as "1" or "0" through ConvertToString(bool).
         writer.WriteElementString("FMIntegration", ConvertToString(hiInfo.HasFeature(SelectionFeatureInfo.FMIntegration)));
      }

      /// <summary>
      /// Writes one Val element per key of the range. The key goes into the Frequency attribute in
      /// invariant culture, so the decimal separator stays '.' even while the UI language changes.
      /// A key of 1500.5 becomes Frequency="1500.5".
      /// </summary>
      static void WriteFittingRange(XmlWriter writer, ITwoAssociationArray fittingRange, string xmlElementName) {
         writer.WriteStartElement(xmlElementName);
         foreach (double number in fittingRange.Key) {
            writer.WriteStartElement("Val");
            writer.WriteAttributeString("Frequency", number.ToString(CultureInfo.InvariantCulture));
            writer.WriteValue(fittingRange.ValueFromKey(number));
            writer.WriteEndElement();
         }
         writer.WriteEndElement();
      }

      void WriteToolTipContent(XmlWriter writer, HiInfoToolTipData hiData) {
         WriteXmlNodeContent(writer, "Description", hiData.HiDescription);

         WriteFeatures(writer, hiData.Features.Keys);
         WriteOptions(writer, hiData.Options.Keys);
      }

      /// <summary>
      /// Only features are filtered; options are always written in full.
      /// </summary>
      void WriteFeatures(XmlWriter writer, IEnumerable<string> featureKeys) {
         writer.WriteStartElement("Features");

         foreach (string key in featureKeys) {
            if (!FeaturesToIgnore.Contains(key)) {
               WriteXmlNodeContent(writer, "Feature", key);
            }
         }

         writer.WriteEndElement();
      }

      void WriteOptions(XmlWriter writer, IEnumerable<string> optionKeys) {
         writer.WriteStartElement("Options");

         foreach (string key in optionKeys) {
            WriteXmlNodeContent(writer, "Option", key);
         }

         writer.WriteEndElement();
      }

      /// <summary>
      /// An empty lookUpKey gives an empty element with no Key and no Value children. Otherwise
      /// each language switches the UI language before the string lookup, so each Value is read
      /// under that language setting.
      /// </summary>
      void WriteXmlNodeContent(XmlWriter writer, string tag, string lookUpKey) {
         writer.WriteStartElement(tag);

         if (lookUpKey.Length > 0) {
            writer.WriteAttributeString("Key", lookUpKey);
            foreach (string language in _ChinookLanguages.Keys) {
               Languages.Instance.SetUILanguage(new CultureInfo(language), true, false);
               writer.WriteStartElement("Value");
               writer.WriteAttributeString("Language", language);
               writer.WriteValue(ElrotoSharedResourceProvider.Instance.GetString(lookUpKey));
               writer.WriteEndElement();
            }
         }
         writer.WriteEndElement();
      }

      /// <summary>
      /// Convert.ToInt16 maps true to 1 and false to 0, so the result is "1" or "0".
      /// </summary>
      static string ConvertToString(bool hasFeature) {
         return Convert.ToInt16(hasFeature).ToString();
      }

      /// <summary>
      /// An empty sequence returns an empty string. For {5, 7}, the loop builds "5", then adds the
      /// delimiter, then "7", giving "5,7".
      /// </summary>
      static string ConvertToString(IEnumerable<short> valArray) {
         string returnValue = string.Empty;
         foreach (short val in valArray) {
            if (returnValue != string.Empty) {
               returnValue += _delimiter;
            }
            returnValue += val.ToString();
         }
         return returnValue;
      }

      /// <summary>
      /// Copies the whole file into memory and validates the copy against HiInfoToolTipExport.xsd
      /// in the XmlSchema folder of the application base directory. FileStream throws if the file
      /// cannot be opened.
      /// </summary>
      public void ValidateXmlFile(string filePath) {
         using (MemoryStream ms = new MemoryStream()) {
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read)) {
               //here we validate user entered xml file against validation schema
               byte[] b = new byte[fs.Length];
               fs.Read(b, 0, b.Length);
               ms.Write(b, 0, b.Length);
            }

            // Writing left the position at the end of the stream, so it is moved back to 0 before
            // the validator reads it.
            ms.Position = 0;
            XMLTools.ValidateXML(ms, AppEnvironment.ApplicationEnvironment.Instance.BaseDirectory + @"\XmlSchema\HiInfoToolTipExport.xsd");
         }
      }
   }
}
