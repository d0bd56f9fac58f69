/*
 * Hosts a ClientEntry editor for one patient's personal data, creating a new patient or updating
 * the current one. On opening, it fills the fields from the current patient's data, or with no
 * data when there is no current patient. On closing, it validates and cancels the close if
 * validation fails. It then writes any changed fields back through UpdatePendingChanges, which
 * also runs when data is updated. UpdateEnabled turns off both the validation and the write-back.
 */
using System;
using System.ComponentModel;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Creates a new patient or opens an existing one and updates the personal data
	/// </summary>
	[EventsCaptureFiltering( Exclude=true )]
	public class FormClientEntry : FormBase
	{
		#region Private members
		private ClientEntry clientEntry;

		private System.ComponentModel.Container components = null;
		#endregion

		#region Private fields
		/// <summary>
		/// When false, closing skips validation and UpdatePendingChanges writes nothing and returns
		/// false.
		/// </summary>
		private bool _updateEnabled = true;
		#endregion

		#region Constructor and destructor
		public FormClientEntry() : base()
		{
            // Required for Windows Form Designer support
            //
            InitializeComponent();

			Commands.UpdateUI += new EventHandler( Commands_UpdateUI );
		}
		#endregion

		public bool UpdateEnabled
		{
			get {return _updateEnabled;}
			set {_updateEnabled = value;}
		}

		/// <summary>
		/// On invalid data it shows the missing-last-name message and moves focus back to the
		/// editor before returning false.
		/// </summary>
		public bool ValidateData()
		{
			if ( !clientEntry.HasValidData )
			{
				MsgBox.Show( GuiStrings.GetString( "Msg.MissingLastName" ) );
				clientEntry.SetInitialFocus();
				return false;
			}
			return true;
		}

		public void CancelPendingChanges()
		{
			InitEditFields();
		}

		/// <summary>
		/// Initializes the edit fields with the stored personal data.
		/// </summary>
		private void InitEditFields()
		{
			IPersonalData personalData = null;
			if ( IsExistingPatient )
			{
				personalData = FittingUtils.CurrentPatient.GetPersonalData();
			}
			clientEntry.InitEditFields( personalData );
			clientEntry.SetInitialFocus();
		}

		/// <summary>
		/// Returns true if the edit personal data was changed,
		/// false otherwise.
		/// </summary>
		/// <returns></returns>
		private bool EditFieldsChanged()
		{
			IPersonalData personalData = null;
			if ( IsExistingPatient )
			{
				personalData = FittingUtils.CurrentPatient.GetPersonalData();
			}
			return clientEntry.EditFieldsChanged( personalData );
		}

		private bool IsExistingPatient
		{
			get {return FittingUtils.CurrentPatient != null;}
		}

		/// <summary>
		/// Returns true only when an existing patient was updated and QueryRecalculate returns
		/// true; a newly created patient or unchanged fields give false. Edited values are copied
		/// into a fresh PersonalData before being stored.
		/// </summary>
		private bool UpdatePendingChanges()
		{
			if ( UpdateEnabled && EditFieldsChanged() )
			{
				if ( IsExistingPatient )
				{
					IPersonalData editPersonalData = new PersonalData();
					clientEntry.RetrieveEditFields( editPersonalData );
					ClientTools.UpdateSelectedPatient( editPersonalData );
					return FittingTools.QueryRecalculate();
				}
				else
				{
					IPersonalData editPersonalData = new PersonalData();
					clientEntry.RetrieveEditFields( editPersonalData );
					ClientTools.CreateNewPatient( editPersonalData );
				}
			}
			return false;
		}

		#region Base class overrides
		protected override void OnOpening( EventArgs e )
		{
			base.OnOpening( e );
			InitEditFields();
		}

		protected override void OnClosing( System.ComponentModel.CancelEventArgs e )
		{
			if ( UpdateEnabled )
			{
				// An existing patient is always validated, but a new one only once something was
				// entered, so closing an untouched empty form is not blocked.
				if ( IsExistingPatient ||
					EditFieldsChanged() )
				{
					if ( !ValidateData() )
					{
						e.Cancel = true;
						return;
					}
				}
			}
			// Still called when UpdateEnabled is false, but then it does nothing.
			UpdatePendingChanges();
			base.OnClosing( e );
		}

		protected override void OnUpdatingData( UpdateEventArgs e )
		{
			base.OnUpdatingData( e );

			if ( CommonData.CanLogCommand )
			{
				// The outcome of saving tells the caller whether a recalculation took place.
				e.Recalculated = UpdatePendingChanges();
			}
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				Commands.UpdateUI -= new EventHandler( Commands_UpdateUI );
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		private void clientEntry_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			// Centres the editor vertically, e.g. form height 400 and editor height 300 give Top
			// 50.
			clientEntry.Top = ( Height - clientEntry.Height ) / 2;
		}

		private void Commands_UpdateUI( object sender, EventArgs e )
		{
			clientEntry.SetInitialFocus();
			// Removes itself so focus is set only on the first UpdateUI after construction.
			Commands.UpdateUI -= new EventHandler( Commands_UpdateUI );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormClientEntry));
			this.clientEntry = new ClientEntry();
			this.SuspendLayout();
			// 
			// clientEntry
			// 
			resources.ApplyResources(this.clientEntry, "clientEntry");
			this.clientEntry.Name = "clientEntry";
			this.clientEntry.Layout += new System.Windows.Forms.LayoutEventHandler(this.clientEntry_Layout);
			// 
			// FormClientEntry
			// 
			this.Controls.Add(this.clientEntry);
			this.Name = "FormClientEntry";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);

		}
		#endregion
	}
}
