/*
 * Copies and stores a session header of string and date fields by round-tripping it through
 * XmlSerializer. DeepCopy writes any object to an in-memory XML stream and reads it back.
 * FileSetHeader uses DeepCopy for Clone. FileSetHeaderManager holds one header that Write saves to
 * a file and Read replaces from a file.
 */
using System;

namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
   public class CloneTools
    {
        /// <summary>
        /// Only what XmlSerializer handles survives the copy, namely public read/write properties
        /// and fields. Get-only members such as PatientGUID are not stored but recomputed on the
        /// copy. T needs a public parameterless constructor, or creating the serializer throws.
        /// </summary>
        public static T DeepCopy<T>(T item)
        {
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                serializer.Serialize(stream, item);
                // Serialize leaves the position at the end, where Deserialize would find no data,
                // so the stream is rewound to the start first.
                stream.Position = 0;
                return (T)serializer.Deserialize(stream);
            }
        }


    }

    [Serializable]
    public class FileSetHeader : ICloneable
    {
        public String SenderID { get; set; }
        public String SessionID { get; set; }
       
        public DateTime StartDateTimeOfLog { get; set; }
        public DateTime EndDateTimeOfLog { get; set; }
        public String UniqueSystemID { get; set; }
        public String AppInstallationID { get; set; }
        public String OperatingSystem { get; set; }
        public String AppName { get; set; }
        public String AppVersion { get; set; }
        public String AppContainerType { get; set; }
        public String AppBrand { get; set; }
        public String Country { get; set; }
        public String WorkflowStatus { get; set; }
        public String SetFileName { get; set; }
        public String PatientNumber { get; set; }
        public String PatientName { get; set; }
        public String Temp { get; set; }
        public String PersonalDataKey { get; set; }

        public String IpfgLanguage { get; set; }
        public String ActiveAssessmentSet { get; set; }
        public String HiLeft { get; set; }
        public String HiRight { get; set; }

        #region ICloneable Members
        /// <summary>
        /// The value is derived, not stored: AppInstallationID "A1" and PatientNumber "42" give
        /// "A1_42". A null part becomes empty, so two nulls give "_".
        /// </summary>
        public string PatientGUID 
        {
            get { return (AppInstallationID + "_" + PatientNumber);}
        }
        public object Clone()
        {
            return CloneTools.DeepCopy(this);
        }

        #endregion
    }

    //Header Manager
    public class FileSetHeaderManager
    {


        private FileSetHeader _FileSetHeader = new FileSetHeader();
        public FileSetHeader FileSetHeader
        {
            get { return _FileSetHeader; }
        }


        public FileSetHeaderManager()
        {

        }

        System.Xml.Serialization.XmlSerializer serial = new System.Xml.Serialization.XmlSerializer(typeof(FileSetHeader));

        public void Write(string file)
        {
            // StreamWriter creates the file or overwrites an existing one.
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(file))
            {
                serial.Serialize(writer, _FileSetHeader);
            }




        }

        public void Read(string file)
        {
            using (System.IO.FileStream fs = new System.IO.FileStream(file, System.IO.FileMode.Open))
            using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(fs, new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null }))
            {
                // Read swaps in a new header object, so references taken earlier from the
                // FileSetHeader property keep the old values. FileMode.Open throws if the file is
                // missing, and a DTD in the file makes the reader throw.
                _FileSetHeader = (FileSetHeader)serial.Deserialize(reader);
            }
        }




    }
}
