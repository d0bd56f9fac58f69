/*
 * Runs the remote-control learning flow for the hearing instruments. ActivateRemoteControl.Execute
 * keeps only the sides whose fitting offers an IRemoteControlA feature. It shows
 * FormCodeActivationRC through ActivateRemoteControlWorker on the calling thread, and polls each
 * remaining side in learning mode for a recorded serial number. It then merges that number into
 * the instrument's accepted-serial list. The form, the worker and the polling loop share one flag,
 * DlgClosedOrCancelled. The Cancel button and the closing of the form set it, and the loop checks
 * it between steps. Start must run before Stop, because Stop closes the form through Invoke.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Hipi;


using Button = ZalleRo.AppPlatform.Gui.Button;
using Label = ZalleRo.AppPlatform.Gui.Label;
#endregion

namespace ZalleRo.FittingApp.Fentanix {
	/// <summary>
	/// Summary description for FormCodeActivationRC.
	/// </summary>
	public class FormCodeActivationRC : FormDialogBase {
		private Button buttonCancel;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;

		private Label label7;
		private Label label8;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set once in the constructor; the Cancel button reports to this worker rather than
		/// closing the form itself.
		/// </summary>
		private ActivateRemoteControlWorker _ActivateRemoteControlWorker;

		internal FormCodeActivationRC( ActivateRemoteControlWorker activateRemoteControlWorker ) {
			InitializeComponent();
			_ActivateRemoteControlWorker = activateRemoteControlWorker;
			// The result is preset to OK, so closing the form through Stop does not report a
			// cancel to whoever checks DialogResult.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if ( disposing ) {
				if ( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormCodeActivationRC ) );
			this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
			this.label1 = new ZalleRo.AppPlatform.Gui.Label();
			this.label2 = new ZalleRo.AppPlatform.Gui.Label();
			this.label3 = new ZalleRo.AppPlatform.Gui.Label();
			this.label4 = new ZalleRo.AppPlatform.Gui.Label();
			this.label5 = new ZalleRo.AppPlatform.Gui.Label();
			this.label6 = new ZalleRo.AppPlatform.Gui.Label();
			this.label7 = new ZalleRo.AppPlatform.Gui.Label();
			this.label8 = new ZalleRo.AppPlatform.Gui.Label();
			this.panelDialogButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDialogButtons
			// 
			this.panelDialogButtons.Controls.Add( this.buttonCancel );
			resources.ApplyResources( this.panelDialogButtons, "panelDialogButtons" );
			this.panelDialogButtons.Controls.SetChildIndex( this.buttonCancel, 0 );
			// 
			// buttonCancel
			// 
			this.buttonCancel.Border3DColor = System.Drawing.Color.White;
			this.buttonCancel.BorderSize = 3;
			resources.ApplyResources( this.buttonCancel, "buttonCancel" );
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Click += new System.EventHandler( this.buttonCancel_Click );
			// 
			// label1
			// 
			this.label1.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
			this.label1.Image = null;
			resources.ApplyResources( this.label1, "label1" );
			this.label1.Name = "label1";
			// 
			// label2
			// 
			this.label2.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
			this.label2.Image = null;
			resources.ApplyResources( this.label2, "label2" );
			this.label2.Name = "label2";
			// 
			// label3
			// 
			this.label3.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
			this.label3.Image = null;
			resources.ApplyResources( this.label3, "label3" );
			this.label3.Name = "label3";
			// 
			// label4
			// 
			this.label4.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
			this.label4.Image = null;
			resources.ApplyResources( this.label4, "label4" );
			this.label4.Name = "label4";
			// 
			// label5
			// 
			this.label5.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
			this.label5.Image = null;
			resources.ApplyResources( this.label5, "label5" );
			this.label5.Name = "label5";
			// 
			// label6
			// 
			this.label6.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
			this.label6.Image = null;
			resources.ApplyResources( this.label6, "label6" );
			this.label6.Name = "label6";
			// 
			// label7
			// 
			this.label7.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
			this.label7.Image = null;
			resources.ApplyResources( this.label7, "label7" );
			this.label7.Name = "label7";
			// 
			// label8
			// 
			this.label8.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
			this.label8.Image = null;
			resources.ApplyResources( this.label8, "label8" );
			this.label8.Name = "label8";
			// 
			// FormCodeActivationRC
			// 
			resources.ApplyResources( this, "$this" );
			this.Controls.Add( this.label8 );
			this.Controls.Add( this.label6 );
			this.Controls.Add( this.label7 );
			this.Controls.Add( this.label5 );
			this.Controls.Add( this.label4 );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.label3 );
			this.Name = "FormCodeActivationRC";
			this.Controls.SetChildIndex( this.label3, 0 );
			this.Controls.SetChildIndex( this.label2, 0 );
			this.Controls.SetChildIndex( this.label1, 0 );
			this.Controls.SetChildIndex( this.label4, 0 );
			this.Controls.SetChildIndex( this.panelDialogButtons, 0 );
			this.Controls.SetChildIndex( this.label5, 0 );
			this.Controls.SetChildIndex( this.label7, 0 );
			this.Controls.SetChildIndex( this.label6, 0 );
			this.Controls.SetChildIndex( this.label8, 0 );
			this.panelDialogButtons.ResumeLayout( false );
			this.ResumeLayout( false );

		}
		#endregion

		private void buttonCancel_Click( object sender, System.EventArgs e ) {
			// Only raises the shared flag. The form stays open until the polling loop notices the
			// flag and Execute calls Stop.
			_ActivateRemoteControlWorker.Cancel();
		}
	}

	/// <summary>
	/// Carries the side index, which is cast from Side at the throw site, with the failure message
	/// key. The catch in GetActivationCode hands the exception to RememberProblem for that side.
	/// </summary>
	public class CodeActivationFailedException : ChinookBaseException
	{
		private int _idxSide = -1;
		public CodeActivationFailedException( int idxSide, string message )
			:base( message )
		{
			_idxSide = idxSide;
		}
		public int IdxSide{ get{return _idxSide;}}
	}

	/// <summary>
	/// The worker implementation class to show and close the activation form.
	/// </summary>
	internal class ActivateRemoteControlWorker {
		private delegate void CloseDelegate();
		private ActivateRemoteControl _ActivateRemoteControl;
		private FormCodeActivationRC _FormCodeActivationRC;

		/// <summary>
		/// Keeps the owning ActivateRemoteControl so that Cancel and the close path can raise its
		/// flag.
		/// </summary>
		public ActivateRemoteControlWorker( ActivateRemoteControl activateRemoteControl ) {
			_ActivateRemoteControl = activateRemoteControl;
		}

		/// <summary>
		/// Invoke runs the close on the dialog's thread. The form must already exist, which
		/// Execute ensures by calling Start before anything can call this.
		/// </summary>
		public void Stop() {
			lock ( this ) {
				CloseDelegate closeDelegate = new CloseDelegate( OnCloseDelegate );
				_FormCodeActivationRC.Invoke( closeDelegate, new object[0] );
			}
		}
		/// <summary>
		/// Takes the worker's lock, which is separate from the lock the flag property takes on
		/// ActivateRemoteControl.
		/// </summary>
		public void Cancel() {
			lock ( this ) {
				_ActivateRemoteControl.DlgClosedOrCancelled = true;
			}
		}

		/// <summary>
		/// Makes the form visible. The caller's DoEvents then runs the form's messages.
		/// </summary>
		public void Start() {
			// The Load and Closed handlers are attached before the form is made visible, so Load
			// is sure to fire with them in place and disable the main frame.
			_FormCodeActivationRC = new FormCodeActivationRC( this );
			_FormCodeActivationRC.Load += new EventHandler( this.FormCodeActivationRC_Load );
			_FormCodeActivationRC.Closed += new EventHandler( this.FormCodeActivationRC_Closed );
			_FormCodeActivationRC.Visible = true;
		}

		/// <summary>
		/// Raising the flag also stops any polling still running.
		/// </summary>
		private void OnCloseDelegate() {
			// Close raises Closed, which re-enables the main frame. Setting the flag afterwards
			// makes any later check in GetActivationCode stop.
			_FormCodeActivationRC.Close();
			_ActivateRemoteControl.DlgClosedOrCancelled = true;
		}

		private void FormCodeActivationRC_Load( object sender, System.EventArgs e ) {
			// The form is made owned by the main frame, and the main frame is disabled, so the
			// user can't act on it while learning runs.
			MainFrame.Own( sender as Control );
			MainFrame.Instance.Enabled = false;
		}

		private void FormCodeActivationRC_Closed( object sender, System.EventArgs e ) {
			MainFrame.Instance.Enabled = true;
		}
	}


	internal class ActivateRemoteControl
	{
		public BiResult Execute( IWorkflowContext workflowContext, Side sideToActivate ) {
			BiResult result = BiResult.NotSet;
			// One slot per side, indexed by the side's integer value, which is true only where the
			// fitting has the remote-control feature. For example, asking for Both when only the
			// right side has it leaves the left slot false, so only the right side is considered.
			bool [] hasResult = new bool[2];
			foreach ( Side side in sideToActivate ) {
				hasResult[(int)side] = HasRemoteControl( side );
			}
			Side consideredSides = new Side( hasResult );
			
			if ( workflowContext == null ) {
				// When no context is passed in, a fresh workflow is prepared for just the
				// considered sides.
				workflowContext = CommonData.FacadeRoot.PrepareWorkflow( TaskGroupDefinition.None, consideredSides, false, true );
			}
			// If no considered side is left to process, this early result is returned and no form
			// is shown.
			result = workflowContext.Result;
			if ( workflowContext.HasRemainingSides( consideredSides ) ){
				IRemoteControlA [] remoteControl = new RemoteControl[2];
				foreach ( Side side in consideredSides ) {
					remoteControl[(int) side] = this.GetRemoteControl( side );
				}

				try {
					// Display the activation form
					ActivateRemoteControlWorker activateRemoteControlWorker = new ActivateRemoteControlWorker( this );
					// Mono's libgdiplus can't draw text on two threads at once (Windows' GDI+ can): the form runs on this thread, pumped by the DoEvents below, not on a thread of its own
					activateRemoteControlWorker.Start();
					Application.DoEvents();

					// Get the activation code.
					Side sideToAccept = Side.NotSet;
					uint serialNumber;
					try {
						// Stop sits in a finally, so the form closes and the main frame is
						// re-enabled even when GetActivationCode throws.
						sideToAccept = GetActivationCode( consideredSides, workflowContext, remoteControl, out serialNumber );
					} finally {
						activateRemoteControlWorker.Stop();
					}

					// The serial number is written only when exactly one side yielded one. If the
					// user declines to replace a full list, the workflow is marked cancelled.
					if ( sideToAccept == Side.Left || sideToAccept == Side.Right ){
						if ( !this.AcceptActivationCode( serialNumber, remoteControl[(int) sideToAccept] ) ){
							workflowContext.SetCancelled( true );
						}
					}
				} finally {
					// The result is read again after all steps, so it reflects cancellation or
					// problems recorded along the way.
					result = workflowContext.Result;
				}
			}
			return result;
		}

		/// <summary>
		/// Processes the remaining sides in order and returns the first side that recorded a
		/// non-zero serial number without a cancel, with the number in serialNumber. Returns
		/// Side.NotSet if no side did. Failures are recorded per side, and the loop moves on to the
		/// next side.
		/// </summary>
		private Side GetActivationCode( Side consideredSides, IWorkflowContext workflowContext, IRemoteControlA [] remoteControl, out uint serialNumber) {
			serialNumber = 0;
			Side remainingSides = workflowContext.RemainingSides( consideredSides );
			foreach ( Side side in remainingSides )	{
				try {
					if ( !DlgClosedOrCancelled ) {
						// Ready the device to activate rc ...
						FittingUtils.CurrentPatient.GetCurrentHiNode().ActivateHi( ref workflowContext, side );
						Application.DoEvents();
						FittingUtils.CurrentPatient.GetCurrentFitting( side ).RebootHI( false );
						Application.DoEvents();
						remoteControl[(int) side].SetIntoLearningMode( true );
						Application.DoEvents();

						// Poll for a remote control...
						int counter = 0;
						try {
							// Polls every 500 ms. The counter is checked before it is incremented,
							// so the exception comes on the 32nd check, after 31 sleeps of about
							// 15.5 seconds in all, unless a serial number arrives or the flag is
							// raised first.
							while ( !remoteControl[(int) side].RecordedSerialNumber( ref serialNumber ) && !DlgClosedOrCancelled ) {
								if ( counter > 30 ) {
									throw new CodeActivationFailedException( (int) side, "Msg.RemoteCtrlCodeActivationFailed" );
								}

								counter++;
								Application.DoEvents();

								System.Threading.Thread.Sleep( 500 );
								Application.DoEvents();
							}
						} finally {
							// Learning mode is turned off on every exit from polling, including
							// the timeout exception and a cancel.
							remoteControl[(int) side].SetIntoLearningMode( false );
							Application.DoEvents();
						}

						// A zero serial number counts as nothing recorded, for example when
						// polling ended because of a cancel.
						if ( serialNumber != 0 && !DlgClosedOrCancelled ) {
							return side;
						}
					}
				} catch ( Exception e ) {
					// Any exception for this side, including the timeout, is stored on the context
					// instead of ending the loop over the other sides.
					workflowContext.RememberProblem( e, side );
				}
				if ( DlgClosedOrCancelled ) {
					workflowContext.SetCancelled(true);
				}
			}
			return Side.NotSet;
		}

		/// <summary>
		/// Rebuilds the accepted-serial list and writes it back. Returns false only when the list
		/// is full and the user declines to clear it. For example, with MaxCount 4 and the list
		/// {11,22,33,0}, the new serial 55 triggers the prompt. OK gives {55}, and adding 0 then
		/// gives {55,0}.
		/// </summary>
		private bool AcceptActivationCode( uint serialNumber, IRemoteControlA remoteControl ) {
			// get a list of all old serial numbers
			ArrayList serialNumbers = new ArrayList();
			foreach ( int serial in remoteControl.AcceptedSerialNumbers.Value ){
				serialNumbers.Add( serial );
			}
			// add the new serial number
			{
				// A serial number already in the list is not added again and causes no prompt;
				// only the presence of 0 is still ensured.
				if ( !serialNumbers.Contains( (int) serialNumber ) ) {
					if ( serialNumbers.Count >= remoteControl.AcceptedSerialNumbers.DynamicRange.MaxCount ){
						{
							string strCaption = GuiStrings.GetString( "Caption.NewRemoteControl" );
							string strMsg = GuiStrings.GetString( "Msg.NewRemoteControl" );
							if( ZalleRo.AppPlatform.Gui.MsgBox.Show( strMsg, strCaption, MessageBoxButtons.OKCancel ) == DialogResult.OK ) {
								serialNumbers.Clear();
							}else{
								return false;
							}
						}
					}
					serialNumbers.Add( (int) serialNumber );
				}
				// Zero is kept in the list in every written result, whether or not it was there
				// before.
				if ( !serialNumbers.Contains( (int) 0 ) ) {
					serialNumbers.Add( (int) 0 );
				}
			}

			// setthe new list of serial numbers
			{
				IIntArray arr = new IntArray( serialNumbers.Count );
				for ( int i = 0; i < arr.Count; i++ ) {
					arr[i] = (int) serialNumbers[i];
				}
				// The list is written and applied inside a SaveToRc command for both sides. The
				// using block ends that command after ApplyChanges.
				using ( CommonData.FacadeRoot.Command( AppFramework.GUIResource.Command.SaveToRc, Side.Both, false ) ) {
					FittingUtils.CurrentPatient.ProgramManagerNode.SetAcceptedSerialNumbers( arr );
					FittingUtils.CurrentPatient.ProgramManagerNode.ApplyChanges();
				}
				return true;
			}
		}

		/// <summary>
		/// Reads and writes are taken under a lock on this object, because the flag is shared with
		/// the worker's Cancel and close paths.
		/// </summary>
		internal bool DlgClosedOrCancelled {
			get {
				lock ( this ) {
					return _DlgClosedOrCancelled;
				}
			}
			set {
				lock ( this ) {
					_DlgClosedOrCancelled = true;
				}
			}
		}
		private bool _DlgClosedOrCancelled = false;

		/// <summary>
		/// Returns null when the side's fitting does not offer the feature. Execute only asks for
		/// sides that HasRemoteControl reported as having it.
		/// </summary>
		private IRemoteControlA GetRemoteControl( Side side ) {
			IFittingNode fitting = FittingTools.GetCurrentFitting( side );
			if ( fitting.IsFeatureAvailable( typeof( IRemoteControlA ) ) ) {
				IHIFeature feature = fitting.GetFeature( typeof( IRemoteControlA ) );
				return (IRemoteControlA) ( (IRemoteControlA) feature );
			} else {
				return null;
			}
		}

		private bool HasRemoteControl( Side side ) {
			IFittingNode fitting = FittingTools.GetCurrentFitting( side );
			return fitting.IsFeatureAvailable( typeof( IRemoteControlA ) );
		}
	}
}
