/*
 * Shows and edits one COSI listening situation as a single row of six input controls, and writes
 * the entries back into the ISituation whenever Situation is read. Setting Situation fills the
 * controls with change reporting switched off by _updating. Edits raise CosiDataChanged only after
 * SetupComplete. InitSoundTypeListing has to fill the sound-type list before a situation is set,
 * or its sound type cannot be selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Assessment;
using ZalleRo.AppPlatform.SoundScenes;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// One listening situation of the COSI: rank, category, description and sound type (the
	/// questions), then degree of change and final ability (the outcome answers). After
	/// SetupComplete every edit raises CosiDataChanged; entering the row raises SituationActive.
	/// </summary>
	public class CosiRowControl : UserControl
	{
		#region Fields

		private ISituation _situation;
		/// <summary>
		/// False until SetupComplete, so edits made while the owner is still filling rows are not
		/// reported.
		/// </summary>
		private bool _setupComplete;
		/// <summary>
		/// True while this code sets control values itself, so the change events that follow are
		/// not reported as edits.
		/// </summary>
		private bool _updating;
		private Color _borderColor = SystemColors.ControlDark;

		#endregion

		#region Controls

		private ComboBox comboBoxPriority;
		private ComboBox comboBoxCategory;
		private TextBox textBoxDescription;
		private ComboBox comboBoxSoundType;
		private ComboBox comboBoxChange;
		private ComboBox comboBoxAbility;

		#endregion

		public event EventHandler SituationActive;
		public event EventHandler CosiDataChanged;

		public CosiRowControl()
		{
			InitializeComponent();
		}

		#region Properties

		/// <summary>The situation shown; reading it takes over the row's entries.</summary>
		public ISituation Situation
		{
			get
			{
				if (_situation != null)
				{
					// Indices map straight to the enum and int values, and a box with nothing
					// selected gives -1. For the answer boxes, choosing the entry built from "3"
					// stores 2.
					_situation.Priority = (Priority)comboBoxPriority.SelectedIndex;
					_situation.Category = (Category)comboBoxCategory.SelectedIndex;
					_situation.SituationDescription = textBoxDescription.Text;
					if (comboBoxSoundType.SelectedItem != null)
						_situation.SoundType = (string)comboBoxSoundType.SelectedItem;
					_situation.DegreeOfChange = comboBoxChange.SelectedIndex;
					_situation.FinalAbility = comboBoxAbility.SelectedIndex;
				}
				return _situation;
			}
			set
			{
				_situation = value;
				ShowSituation();
			}
		}

		public bool QuestionsEnabled
		{
			get { return textBoxDescription.Enabled; }
			set { comboBoxPriority.Enabled = comboBoxCategory.Enabled = textBoxDescription.Enabled = comboBoxSoundType.Enabled = value; }
		}

		public bool AnswersEnabled
		{
			get { return comboBoxChange.Enabled; }
			set { comboBoxChange.Enabled = comboBoxAbility.Enabled = value; }
		}

		public Color BorderColor
		{
			get { return _borderColor; }
			set
			{
				_borderColor = value;
				Invalidate();
			}
		}

		#endregion

		#region Methods

		public void InitSoundTypeListing(string[] soundTypes)
		{
			comboBoxSoundType.Items.Clear();
			comboBoxSoundType.Items.AddRange(soundTypes);
		}

		/// <summary>From now on every edit is reported.</summary>
		public void SetupComplete()
		{
			_setupComplete = true;
		}

		public void ResetOutcome()
		{
			_updating = true;
			// The answers are cleared under _updating, so clearing them raises no CosiDataChanged.
			comboBoxChange.SelectedIndex = -1;
			comboBoxAbility.SelectedIndex = -1;
			_updating = false;
		}

		/// <summary>The situation's sound sample becomes the scene selected in the player.</summary>
		public void UpdateDefaultAudioSampleOverride()
		{
			if (_situation == null || SceneManager.Instance == null)
				return;
			// The change is reported through the same gates as an edit.
			_situation.AudioSample = SceneManager.Instance.SceneSelector.SelectedSceneName;
			OnCosiDataChanged();
		}

		private void ShowSituation()
		{
			_updating = true;
			if (_situation != null)
			{
				comboBoxPriority.SelectedIndex = (int)_situation.Priority;
				comboBoxCategory.SelectedIndex = (int)_situation.Category;
				textBoxDescription.Text = _situation.SituationDescription;
				// A sound type that is not in the list gives index -1, which clears the selection.
				int soundType = comboBoxSoundType.Items.IndexOf(_situation.SoundType);
				comboBoxSoundType.SelectedIndex = soundType;
				comboBoxChange.SelectedIndex = _situation.DegreeOfChange;
				comboBoxAbility.SelectedIndex = _situation.FinalAbility;
			}
			_updating = false;
		}

		private void OnCosiDataChanged()
		{
			if (_setupComplete && !_updating && CosiDataChanged != null)
				CosiDataChanged(this, EventArgs.Empty);
		}

		private void entry_Changed(object sender, EventArgs e)
		{
			OnCosiDataChanged();
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			// OnEnter runs when focus moves into any child, so selecting any entry makes this row
			// the active situation.
			if (SituationActive != null)
				SituationActive(this, EventArgs.Empty);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// The rectangle is one pixel smaller than the control, so its right and bottom edges
			// stay visible.
			using (Pen pen = new Pen(_borderColor))
				e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
		}

		private static ComboBox NewComboBox(string name, Array values, string keyPrefix)
		{
			ComboBox comboBox = new ComboBox();
			comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox.Name = name;
			if (values != null)
			{
				// Each item is the localized string for the prefix plus the value, such as
				// Assessment.COSI.Priority. followed by an enum name. Null values give an empty
				// list.
				foreach (object value in values)
					comboBox.Items.Add(GuiStrings.GetString(keyPrefix + value));
			}
			return comboBox;
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// The six controls sit 3 pixels apart, starting at x = 3. With widths summing to 700, the
		/// row ends at 3 + 700 + 6 × 3 = 721, which becomes the control's width.
		/// </summary>
		private void InitializeComponent()
		{
			string[] answers = new string[] { "1", "2", "3", "4", "5" };
			this.comboBoxPriority = NewComboBox("comboBoxPriority", Enum.GetNames(typeof(Priority)), "Assessment.COSI.Priority.");
			this.comboBoxCategory = NewComboBox("comboBoxCategory", Enum.GetNames(typeof(Category)), "Assessment.COSI.Category.");
			this.textBoxDescription = new TextBox();
			this.comboBoxSoundType = NewComboBox("comboBoxSoundType", null, null);
			this.comboBoxChange = NewComboBox("comboBoxChange", answers, "Assessment.COSI.DegreeChange.");
			this.comboBoxAbility = NewComboBox("comboBoxAbility", answers, "Assessment.COSI.FinalAbility.");
			this.SuspendLayout();
			//
			// layout: one row, left to right
			//
			Control[] row = new Control[] { this.comboBoxPriority, this.comboBoxCategory, this.textBoxDescription, this.comboBoxSoundType, this.comboBoxChange, this.comboBoxAbility };
			int[] widths = new int[] { 60, 120, 220, 120, 90, 90 };
			int x = 3;
			for (int i = 0; i < row.Length; i++)
			{
				row[i].Location = new Point(x, 3);
				row[i].Width = widths[i];
				x += widths[i] + 3;
			}
			this.textBoxDescription.Name = "textBoxDescription";
			this.comboBoxPriority.SelectedIndexChanged += new EventHandler(this.entry_Changed);
			this.comboBoxCategory.SelectedIndexChanged += new EventHandler(this.entry_Changed);
			this.textBoxDescription.TextChanged += new EventHandler(this.entry_Changed);
			this.comboBoxSoundType.SelectedIndexChanged += new EventHandler(this.entry_Changed);
			this.comboBoxChange.SelectedIndexChanged += new EventHandler(this.entry_Changed);
			this.comboBoxAbility.SelectedIndexChanged += new EventHandler(this.entry_Changed);
			//
			// CosiRowControl
			//
			this.Controls.AddRange(row);
			this.Name = "CosiRowControl";
			this.Size = new Size(x, 30);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
