using System.Windows.Forms;
using System.IO;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
	/// <summary>
	///			Verwaltung der Items.
	/// </summary>
	public class AssessmentManager
	{
        /// <summary>
        /// Eine Tabelle, die alle Assessment enthält. 
        /// </summary>
        private AssessmentObjects _Assessments;

        /// <summary>
        /// Bindet das Assessment an die Komponenten (z.B. Listviews oder Treeviews)
        /// </summary>
        private BindingSource bindingSourceAssessment;

        /// <summary>
        /// Bindet das Questions an die Komponenten (z.B. Listviews oder Treeviews)
        /// </summary>
        private BindingSource bindingSourceQuestion;

        /// <summary>
        /// Bindet das Answers an die Komponenten (z.B. Listviews oder Treeviews)
        /// </summary>
        private BindingSource bindingSourceAnswer;


		/// <summary>
		///		Constructor.
		/// </summary>
		public AssessmentManager()
		{
            _Assessments	= new AssessmentObjects();
		}


        /// <summary>
        /// Mit DataSet.Relations werden die Daten in den MetaData-Objekten 
        /// verschachtelt. Dies hat keinen Einfluss auf das eigentliche Dataset.
        /// </summary>
        private void InitializeBindings()
        {
            this.bindingSourceAssessment    = new BindingSource();
            this.bindingSourceQuestion      = new BindingSource();
            this.bindingSourceAnswer        = new BindingSource();

            // The relations are chosen by position. Relations[0] has to link assessments to
            // questions, and Relations[1] questions to answers. If their order changes, the wrong
            // rows are shown.
            this.bindingSourceAssessment.DataMember = _Assessments.Assessment.TableName;
            this.bindingSourceAssessment.DataSource = this._Assessments;
            // The Sort values need an "Order" column in each table, otherwise setting them fails.
            this.bindingSourceAssessment.Sort       = "Order";


            // Using the relation name on the parent BindingSource makes this a detail list. It
            // shows only the questions of the current assessment and follows that position.
            this.bindingSourceQuestion.DataMember   = this._Assessments.Relations[0].RelationName;
            this.bindingSourceQuestion.DataSource   = this.bindingSourceAssessment;
            this.bindingSourceQuestion.Sort         = "Order";



            // Answers hang off the question source, so they follow the current question, which in
            // turn follows the current assessment.
            this.bindingSourceAnswer.DataMember     = this._Assessments.Relations[1].RelationName;
            this.bindingSourceAnswer.DataSource     = this.bindingSourceQuestion;
            this.bindingSourceAnswer.Sort           = "Order";


        }
        /// <summary>
        /// Wird benutzt um _Assessments zu setzen bzw. abzurufen. 
        /// Beispiel: AssessmentManager.Assessments = NeueDatenTabelle;
        /// </summary>
        public AssessmentObjects Assessments
        {
            get { return this._Assessments; }
            set
            {
                this._Assessments = value;
                // New BindingSource objects are created. Controls still bound to the earlier
                // instances must be rebound from the properties, or they keep showing the old
                // data.
                InitializeBindings();
            }
        }

        /// <summary>
        /// Nimmt die Verbindung in bezug auf Fragen in einem bestimmten Assessment auf. 
        /// </summary>
        public BindingSource BindingSourceAssessment
        {
            get { return this.bindingSourceAssessment; }
            set { this.bindingSourceAssessment = value; }
        }

        /// <summary>
        /// Nimmt die Verbindung in bezug auf bestimmte Fragen auf. 
        /// </summary>
        public BindingSource BindingSourceQuestion
        {
            get { return this.bindingSourceQuestion; }
            set { this.bindingSourceQuestion = value; }
        }

        /// <summary>
        /// Nimmt die Verbindung in bezug auf bestimmte Antworten auf. 
        /// </summary>
        public BindingSource BindingSourceAnswer
        {
            get { return this.bindingSourceAnswer; }
            set { this.bindingSourceAnswer = value; }
        }

        /// <summary>
        /// Wenn Daten geändert wurden, kann über die Methode die Daten in einer Datei
        /// gespeichert werden.
        /// file: Name generell für geschriebene Datei
        /// </summary>
        public void Write(string file)
        {
            // Nothing is written without pending changes. Changes are not accepted after writing,
            // so every later call writes the file again.
            if (this._Assessments.HasChanges())
            {
                this._Assessments.WriteXml(file);
             }
        }

        /// <summary>
        /// Wenn die Datei vorhanden ist, kann über die Methode die Daten aus einer Datei
        /// ins Datenset geschrieben werden.
        /// file: Name generell für zu lesende Datei
        /// </summary>
        public void Read(string file)
        {
            // A missing file is ignored, and the current data stays unchanged. ReadXml merges rows
            // into the existing dataset and raises RowChanged for them, so loaded rows get IDs and
            // types corrected.
            if (File.Exists(file))
            {
                _Assessments.ReadXml(file);
                // Mono's BindingSource.Sort throws while the parent list is empty (.NET keeps the sort until the list can sort): bound once read
                InitializeBindings();
             }
        }
	}
}
