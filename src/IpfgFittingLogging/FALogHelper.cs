using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.Utils.CommonTools;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using DevExpress.XtraBars.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Controls;
using System.Collections.Generic;
using ZalleRo.AppFramework.CustomResources;
using ZalleRo.Resources;
using System.Globalization;

namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
   /// <summary>
   /// Static logger that turns captured window messages and explicit trace calls into XML
   /// &lt;entry&gt; elements in one shared file, and records which fitting forms were visited for
   /// the assessment prompt.
   /// </summary>
   public class FALogHelper
   {      
      private enum FLogGenerator
      {         
         Manual,          
         WindowsMessage,  
         AppCommand,      
      }
      
      /// <summary>
      /// Created in the static constructor with its message exclusions, before any capture can
      /// start.
      /// </summary>
      private static readonly GuiEventsCapturerWrapper _guiEventsCapturerWrapper;

      /// <summary>
      /// (log file stream) is the log file.
      /// </summary>
      private static StreamWriter _writer;

      /// <summary>
      /// This form is not used by the shown members.
      /// </summary>
      private static readonly Form notifyform = new Form();

      /// <summary>
      /// (name of the control) is the control which was processed in the last
      /// window message and allows to handle a possible exception of this control properly.
      /// </summary>
      private static string _processedControlName = null;

      /// <summary>
      /// is the message id (WM value) from which messages should be excluded from the log.
      /// Please refer to the WM_XXX messages in the winuser.h file.
      /// The decimal value of this constant is 49152 which is equal to 0xC000.
      /// </summary>
      private static readonly int _excludeMessagesAbove = 0xC000;

      /// <summary>
      /// contains a list of forms that are used to trigger the 'fitting assessment' popup notification.
      /// </summary>
      private static readonly List<Type> _triggerForms = new List<Type>( new Type[] {
         typeof( FormAudiogram), typeof( FormInstrument), typeof( FormInsituAudiometry), typeof( FormTarget),
         typeof( FormRECD), typeof( FormOEG), typeof( FormInitialFit), typeof( FormFollowUp), typeof( FormAFT),
         typeof( FormMFT), typeof( FormEndFitting), typeof( FormEndFittingWiz )} );

      /// <summary>
      /// contains the 'fitting assessment' triggers that have already been fired.
      /// </summary>
      private static readonly List<string> _AlreadyTriggeredAssessments = new List<string>();
      public static System.Collections.Generic.List<string> AlreadyTriggeredAssessments { get { return _AlreadyTriggeredAssessments; } }

      /// <summary>
      /// Frequent painting, mouse, keyboard and layout messages are excluded at the capturer, so
      /// only user-relevant messages arrive in OnCapturedEvent.
      /// </summary>
      static FALogHelper()
      {   
         // Note: Message filtering is done by the GuiEventsCapturer component

         _guiEventsCapturerWrapper = new GuiEventsCapturerWrapper();

         // exclude some sysmessages
         uint[] excludeMessageIDs = 
         {
            0x0200,   // WM_MOUSEMOVE
            0x0201,   // WM_LBUTTONDOWN
            0x0203,   // WM_LBUTTONDBLCLK
            0x000F,   // WM_PAINT
            0x0085,   // WM_NCPAINT
            0x0128,   // WM_UPDATEUISTATE
            0x000B,   // WM_SETREDRAW
            0x0083,   // WM_NCCALCSIZE
            0x000D,   // WM_GETTEXT
            0x0281,   // WM_IME_SETCONTEXT
            0x0282,   // WM_IME_NOTIFY
            0x0021,   // WM_MOUSEACTIVATE
            0x0215,   // WM_CAPTURECHANGED
            0x004E,   // WM_NOTIFY
            0x0055,   // WM_NOTIFYFORMAT
            0x001F,   // WM_CANCELMODE
            0x0014,   // WM_ERASEBKGND
            0x043B,   // WM_USER + 0x3B
            0x0005,   // WM_SIZE
            0x0003,   // WM_MOVE
            0x0018,   // WM_SHOWWINDOW
            0x0082,   // WM_NCDESTROY
            0x0046,   // WM_WINDOWPOSCHANGING
            0x000C,   // WM_SETTEXT
            0x000A,   // WM_ENABLE
            0x0100,   // WM_KEYDOWN
            0x0101,   // WM_KEYUP
            0x0001,   // WM_CREATE
            0x0047,   // WM_WINDOWPOSCHANGED
            0x0445,   // WM_USER + 0x45
            0x0007,   // WM_SETFOCUS
            0x0002,   // WM_DESTROY
            0x0115,   // WM_VSCROLL
            0x202B,   // reflected WM_DRAWITEM
            0x2210    // reflected WM_PARENTNOTIFY
         };

         // Apply exclude filter
         _guiEventsCapturerWrapper.ExcludeMessages( 0, excludeMessageIDs );

      } // FALogHelper

      private static void OnCapturedEvent( GEC_EventInfo ei )
      {  
         // The capture callback must never throw back into the capturer, so any failure is only
         // logged here.
         try
         {
            CapturedEvent( ei );
         }
         catch( Exception ex )
         {
            ExceptionMsgBuilder.LogExceptionMessage( "CapturedEvent failed", ex );
         }
      }

      /// <summary>
      /// Runs for every captured window message. It relies on the static _processedControlName and
      /// the shared writer, so any concurrent use would need synchronisation.
      /// </summary>
      private static void CapturedEvent( GEC_EventInfo ei )
      {  // Warning: Not a Singleton if you change this, remember that you have to make things thread safe !
         try
         {
            // Checked first so that no control inspection is done when full action logging is off.
            if( CurPatFLogConfig.LogAllFittingActions == false )
               return;

            // Message ids from 0xC000 upward are registered window messages and are never logged.
            if( ei.message.msgId >= _excludeMessagesAbove )
               return;

            if( IsValidControl( ei.control ) == false )
               return;

            if( ShouldBeLogged( ei ) == false )
               return;

            // Captured before the container-form lookup; the value is not used further in this
            // method.
            long startTime = DateTime.Now.Ticks;

            // split form path
            System.Windows.Forms.Control containerForm = GetContainerForm( ei.control );

            // A container form whose class carries EventsCaptureFilteringAttribute with Exclude
            // set suppresses logging for all of its controls.
            if( Exclude( containerForm ) == true )
               return; // inhibits logging

            TraceSingleControl( ei );
         } // try
         catch
         {
         }

      } // CapturedEvent

      /// <summary>
      /// Builds the hierarchy, caption and value parameters for one control and returns the
      /// control's container form through the out parameter. The list stays empty or partial if a
      /// step throws.
      /// </summary>
      private static List<TraceParam> GetControlParameters( System.Windows.Forms.Control control, out System.Windows.Forms.Control containerForm )
      {
         List<TraceParam> parameters = new List<TraceParam>();
         containerForm = null;

         try
         {
            if( control != null )
            {
               containerForm = GetContainerForm( control );

               if( containerForm != null )
               {
                  // These two locals are computed but not used in the returned parameters.
                  string containerFormType = containerForm.GetType().ToString();
                  string containerFormName = GetControlName( containerForm );
               }
            }

            string caption = "";
            string value = "";
            string controlTypeParentHierarchy = "";
            string controlNameParentHierarchy = "";

            // Called even when control is null; it then returns empty strings and no hierarchy
            // parameters are added.
            GetControlParentHierarchy( control, out controlTypeParentHierarchy, out controlNameParentHierarchy, containerForm );

            caption = GetControlCaption( control );

            value = GetControlValue( control );

            if( string.IsNullOrEmpty( controlTypeParentHierarchy ) == false )
               parameters.Add( new TraceParam( "ControlTypeParentHierarchy", controlTypeParentHierarchy ) );

            if( string.IsNullOrEmpty( controlNameParentHierarchy ) == false )
               parameters.Add( new TraceParam( "ControlNameParentHierarchy", controlNameParentHierarchy ) );

            if( string.IsNullOrEmpty( caption ) == false )
               parameters.Add( new TraceParam( "ControlCaption", caption ) );

            // The value is skipped when it equals the caption, so a control whose text serves as
            // both is logged once.
            if( (string.IsNullOrEmpty( value ) == false) && (value != caption) )
               parameters.Add( new TraceParam( "ControlValue", value ) );

         } // try
         catch( Exception ex )
         {
            string message = "Warning: GetControlParameters failed";
            ExceptionMsgBuilder.LogExceptionMessage( message, ex );
         }
         return parameters;
      }

      private static void TraceSingleControl( GEC_EventInfo ei )
      {
         System.Windows.Forms.Control ctrl = ei.control;
         WindowsMessages message = (WindowsMessages)ei.message.msgId;

         // A name still set here means the previous GetControlParameters call never reached the
         // reset below, so that earlier control failed during parameter retrieval.
         if( _processedControlName != null )
         {
            // GetControlParameters should not have any exceptions.
            if( ChinookConfig.IsDevelopmentVersion() == true )
            {  // Avoid this message box for the QA version !
               MsgBox.Show( "Failed to retrieve parameters of control \"" + _processedControlName + "\".\r\n" +
                  "Please let the developers know.",
                  "Fitting Action Logger", MessageBoxButtons.OK, MessageBoxIcon.Stop );
            }
            _processedControlName = null;
         }
         // Set before the slow parameter retrieval and cleared after it, so a failure in between
         // leaves the control name and message for the check above on the next event.
         _processedControlName = ( ctrl != null ? (ctrl.Name + " " + message) : "<null>" );

         System.Windows.Forms.Control containerForm = null;
         // The Control Parameters could be very slow in some situations, so it should be avoided to call this method if it's not executeted in a separate thread
         // or if there is no way to stop the processing in case of a new window message.
         List<TraceParam> parameters = GetControlParameters( ctrl, out containerForm );

         // Reaching this line means retrieval completed, so the next event must not report a
         // failure.
         _processedControlName = null;

         // The assessment check runs even when writing the entry fails, because it only depends on
         // the container form.
         CheckAssessmentTrigger( message, containerForm );

         try
         {
            TraceCommand( FLogGenerator.WindowsMessage, message.ToString(), parameters.ToArray() );
         } // try
         catch( Exception ex )
         {
            ExceptionMsgBuilder.LogExceptionMessage( "TraceCommand failed", ex );
         }

      } // TraceSingleControl

      private static bool Exclude( System.Windows.Forms.Control control )
      {
         if( control == null )
            return false;

         // The first EventsCaptureFilteringAttribute found decides, including inherited ones,
         // since GetCustomAttributes is called with inherit true.
         foreach( Attribute attribute in control.GetType().GetCustomAttributes( true ) )
         {
            EventsCaptureFilteringAttribute eventCaptureAttribute = attribute as EventsCaptureFilteringAttribute;
            if( eventCaptureAttribute != null )
               return eventCaptureAttribute.Exclude;
         }

         return false; // default value if custom attribute isn't defined at all
      } // Exclude

      private static bool ShouldBeLogged( GEC_EventInfo ei )
      {
         System.Windows.Forms.Control ctrl = ei.control;

         if( ( ctrl is System.Windows.Forms.Panel ) || ( ctrl is CaptionPanel ) )
            return false;

         WindowsMessages message = (WindowsMessages)ei.message.msgId;

         switch( message )
         {
         // Forms are logged for create, close and focus loss, while ordinary controls are excluded
         // for these three messages unless they are editable text boxes losing focus or closing.
         case WindowsMessages.WM_CREATE:    // 0x01
         case WindowsMessages.WM_CLOSE:     // 0x10
         case WindowsMessages.WM_KILLFOCUS: // 0x08
            {
               if( ( ctrl is FormBase ) || ( ctrl is FormDialogBase ) )
               {               
                  return true;
               }

               // Only WM_KILLFOCUS and WM_CLOSE reach this test; any other control falls to the
               // else and is excluded. A read-only TextBox skips the else, breaks out of the
               // switch and is therefore logged by the final return true.
               if( ( message != WindowsMessages.WM_CREATE ) && ( ctrl is System.Windows.Forms.TextBox ) )
               {
                  System.Windows.Forms.TextBox txtBox = ctrl as System.Windows.Forms.TextBox;
                  if( txtBox.ReadOnly == false )
                  {
                     // Log any text entry
                     return true;
                  }
               }
               else
                  return false;
            }
            break;
         }

         // Every message not excluded by the capturer's filter or by the case above is logged.
         return true; // don't exclude other messages by default
      }

      private static string GetControlName( System.Windows.Forms.Control control )
      {
         if( control == null )
            return "";

         string userDefinedName = "";

         try
         {
            // get the user defined control name defined in the extender provider DFLogExtender.Description
            if( IsValidControl( control ) == true )    // Can't call IPFG_Handle if exception happened, scenes data manager page gui
            {
               // The extender's table is keyed by window handle, so a description only applies
               // while the control keeps the handle it had when registered.
               if( FALogExtenderProvider.HashTable.ContainsKey( control.Handle ) == true )
               {
                  FALogInfo flogInfo = (FALogInfo)( FALogExtenderProvider.HashTable[control.Handle] );
                  if( flogInfo.Description != "" )
                  {
                     userDefinedName = flogInfo.Description;
                  }
               }
            }

            // Falls back to the designer name when no extender description is registered or it is
            // empty.
            if( string.IsNullOrEmpty( userDefinedName ) == true )
            {
               userDefinedName = control.Name;
            }
         } // try
         catch( Exception ex )
         {
            ExceptionMsgBuilder.LogExceptionMessage( "GetControlName failed", ex );
         }

         return userDefinedName;

      } // GetControlName

      private static void GetControlParentHierarchy( System.Windows.Forms.Control control, out string type, out string name, System.Windows.Forms.Control containerControl )
      {
         type = "";
         name = "";

         if( control == null )
            return;

         type = control.GetType().ToString();
         name = control.Name;

         // The control's own type and name are still returned when its handle is unusable; only
         // the parent walk is skipped.
         if( IsValidControl( control ) == false )    // Can't call IPFG_Handle if exception happened, scenes data manager page gui
            return;

         string parentType;

         try
         {
            System.Windows.Forms.Control cntrl = control.Parent;

            string surrIndent = "";
            string surrIndentClose = "";

            // Walks up to the top-level parent, appending "/Type" and "/Name" per level. The
            // container form is bracketed, e.g. "Button/Panel/[FormAudiogram]".
            while( cntrl != null )
            {
               surrIndent = "";
               surrIndentClose = "";

               if( ( containerControl != null ) && ( containerControl.Equals( cntrl ) == true ) )
               {
                  surrIndent = "[";
                  surrIndentClose = "]";
               }

               parentType = cntrl.GetType().ToString();

               type += string.Format( "{0}{1}{2}{3}", 
                  "/", surrIndent, parentType, surrIndentClose );

               name += string.Format( "{0}{1}{2}{3}",
                  "/", surrIndent, cntrl.Name, surrIndentClose );

               cntrl = cntrl.Parent;
            }
         } // try
         catch( Exception ex )
         {
            ExceptionMsgBuilder.LogExceptionMessage( "GetControlParentHierarchy failed", ex );
         }

      } // GetControlParentHierarchy

      private static string GetControlValue( System.Windows.Forms.Control control )
      {
         if( control == null )
            return "";

         string controlValue = "";

         try
         {
            if( control is System.Windows.Forms.CheckBox )
            {  // E.g. Toggle Selector - General Settings form
               controlValue = ( (System.Windows.Forms.CheckBox)control ).Checked.ToString();
            } //System.Windows.Forms.CheckBox
            else if( control is System.Windows.Forms.ComboBox )
            {  // E.G. nessairy to log the remote name for filtering
               // SelectedItem is null when nothing is selected, so ToString throws and the catch
               // logs the failure, leaving the value empty.
               controlValue = ( (System.Windows.Forms.ComboBox)control ).SelectedItem.ToString();
            } // System.Windows.Forms.ComboBox
            else if( control is System.Windows.Forms.ListBox )
            { // E.G. nessairy to log the remote name for filtering
               controlValue = ( (System.Windows.Forms.ListBox)control ).SelectedItem.ToString();
            } //ListBox
            else if( control is GraphControl )
            {

               GraphControl audiogramCtrl = (GraphControl)control;

               controlValue = GetGraphLinePointsToString( audiogramCtrl.SelectedGraphLine );
            } // GraphControl
            else if( control is ZalleRo.AppPlatform.Gui.TrackBar )
            {
               ZalleRo.AppPlatform.Gui.TrackBar trackBarCtrl = (ZalleRo.AppPlatform.Gui.TrackBar)control;

               controlValue = trackBarCtrl.Value.ToString();
            } // TrackBar
            else if( control is ZalleRo.AppPlatform.Gui.DateTimePicker )
            {
               ZalleRo.AppPlatform.Gui.DateTimePicker dateTimePickerCtrl = (ZalleRo.AppPlatform.Gui.DateTimePicker)control;

               controlValue = dateTimePickerCtrl.Value.ToString();
            } // DateTimePicker
            else if( control is ModeSelector )
            {  // E.G. when pressing Program buttons on Fitting Interface
               ModeSelector modeSelCtrl = (ModeSelector)control;
               controlValue = modeSelCtrl.Selector.ToString();
            }//ModeSelector
            else if( control is ZalleRo.AppPlatform.Gui.TabControl )
            { // E.G. General-Section pages "general settings", "Fitting rule"
               ZalleRo.AppPlatform.Gui.TabControl tabCtrl = (ZalleRo.AppPlatform.Gui.TabControl)control;

               controlValue = tabCtrl.SelectedTab.Text;
            }
            else if( control is FeatureSelectorLabel )
            { // E.G. General-Section pages "general settings", "Fitting rule"
               FeatureSelectorLabel tabCtrl = (FeatureSelectorLabel)control;

               controlValue = tabCtrl.Text;
            }
            else if( control is ModeSelectorFlorence )
            {  // E.G. when pressing Program buttons on Fitting Interface
               ModeSelectorFlorence modeSelCtrl = (ModeSelectorFlorence)control;

               controlValue = modeSelCtrl.Selector.ToString();
            }//ModeSelectorFlorence
            else if( control is ProgramTypeControl )
            {  // E.G. when pressing Program buttons on Fitting Interface
               ProgramTypeControl modeSelCtrl = (ProgramTypeControl)control;

               controlValue = modeSelCtrl.ProgramItemInfo.ProgramItem.ProgramSelector.ToString();
            }
            else if( control is DateEditCalendar ) // Note: FormExpiry
            {
               DateEditCalendar calendar = (DateEditCalendar)control;

               controlValue = calendar.DateTime.ToShortDateString();
            }
            else if( control is ZalleRo.AppPlatform.Gui.TreeList )
            {  // E.G. modelcatalog
               ZalleRo.AppPlatform.Gui.TreeList tree = (ZalleRo.AppPlatform.Gui.TreeList)control;

               if( tree.SelectedNode != null )
               {
                  for( int i = 0; i < tree.Columns.Count; i++ )
                  {
                     string columnValue = tree.SelectedNode.GetDisplayText( i );

                     // Only the first two columns of a tree inside a ClientList or on
                     // FormFLogTransferData are masked, and only while the control still has a
                     // valid handle.
                     if( (IsValidControl( control ) == true) && (i <= 1) &&
                        (control.Parent is ClientList || GetContainerForm( control ) is FormFLogTransferData ) )
                     {
                        // modelcatalog: column index 0: usb serialnumber 
                        //                           1: fentanix serialnumber
                        //               Mask these serialnumbers 
                        int length = columnValue.Length;
                        // With startIdx 0 the whole value is removed and refilled with '?' to the
                        // original length, e.g. "12345" becomes "?????".
                        int startIdx = 0;
                        if( length > startIdx )
                           columnValue = columnValue.Remove( startIdx ).PadRight( length, '?' );
                     }

                     controlValue += tree.Columns[i].Caption + ": " + columnValue;
                     if( i < ( tree.Columns.Count - 1 ) )
                        controlValue += "/";
                  }
               }
            } // TreeList
            else if( control is DiagnosticsControl )
            {
               DiagnosticsControl ctrl = (DiagnosticsControl)control;

               // note: put first the result into variable 'str' to avoid memory leaks of XtraChart lib
               string str = GetGraphLinePointsToString( ctrl.SelectedGraphLine );
               controlValue = str;
            } // DiagnosticsControl
            else if( control is System.Windows.Forms.TextBox )
            { // E.g. out-of-office, not FormBafact.textBoxComment
               System.Windows.Forms.TextBox textBox = (System.Windows.Forms.TextBox)control;
               // && binds tighter than ||, so the length check guards only the "tbFrom" test. The
               // Contains tests are substring matches, so any name holding e.g. "Phone" is masked.
               if( ( textBox.Name.Length > 0 ) &&
                     textBox.Name.Equals( "tbFrom" ) || textBox.Name.Equals( "tbName" ) || textBox.Name.Equals( "tbCc" ) || textBox.Name.Contains( "tbAddress" ) ||
                     textBox.Name.Contains( "PassWord" ) || textBox.Name.Contains( "UserName" ) || textBox.Name.Contains( "Phone" ) ||
                     textBox.Name.Contains( "CustomerName" ) || textBox.Name.Contains( "PatientName" ) || textBox.Name.Contains( "SenderName" ) ||
                     textBox.Name.Contains( "SenderAddress" ) || textBox.Name.Equals( "textBoxCustomizedHeader" ) )
               {
                  // Masking keeps the presence of an entry in the log while hiding personal text
                  // such as names, addresses, phone numbers or passwords.
                  controlValue = "????"; // any name I should mask, for multilistener mainly 
               }
               else
                  controlValue = textBox.Text;
            }
         } // try
         catch( Exception ex )
         {
            ExceptionMsgBuilder.LogExceptionMessage( "GetControlValue failed", ex );
         }

         return controlValue;

      } // GetControlValue

      /// <summary>
      /// Returns the container form for the given control.
      /// If a modal dialog is available for this control, then this will be returned as container form.
      /// Otherwise the form will be checked whether it's a FormBase inherited form.
      /// </summary>
      /// <param name="control">is the control you want to find the container form for.</param>
      /// <returns>the container form or null, if there is no container form for this control.</returns>
      private static System.Windows.Forms.Control GetContainerForm( System.Windows.Forms.Control control )
      {
         if( control == null )
            return null;

         // is the control itself a FormBase inherited form ?
         System.Windows.Forms.Control ctrlFormBase = null;
         // A FormBase is not returned at once, because an enclosing FormDialogBase parent takes
         // priority over it.
         if( control is FormBase )
            ctrlFormBase = control;

         // is the control itself a FormDialogBase inherited form ?
         System.Windows.Forms.Control ctrlFormDialog = null;
         // A dialog form is its own container and is returned before the handle check.
         if( control is FormDialogBase )
         {
            ctrlFormDialog = control;
            return ctrlFormDialog;
         }

         // check for valid control to avoid handle access exception
         if( IsValidControl( control ) == false )    // Can't call IPFG_Handle if exception happened, scenes data manager page gui
            return null;

         // Verify if any parent control is a FormBase inherited form or a FormDialogBase inherited form.
         System.Windows.Forms.Control containerFormAppFrTrace = null;
         // The nearest FormDialogBase ancestor wins. Among FormBase ancestors the outermost is
         // kept, since later iterations overwrite ctrlFormBase.
         for( System.Windows.Forms.Control parent = control.Parent; parent != null; parent = parent.Parent )
         {
            if( parent is FormBase )
               ctrlFormBase = parent;

            if( parent is FormDialogBase )
               ctrlFormDialog = parent;

            // First modal dialog has the highest priority
            if( ctrlFormDialog != null )
            {
               containerFormAppFrTrace = ctrlFormDialog;
               break;
            }
         }

         // Fallback container search
         if( containerFormAppFrTrace == null && ctrlFormBase != null )
         {
            containerFormAppFrTrace = ctrlFormBase;
         }
         else if( containerFormAppFrTrace == null )
         {
            // For controls not hosted in either base form, the standard owning Form is used, which
            // can be null.
            containerFormAppFrTrace = control.FindForm();
         }

         return containerFormAppFrTrace;
      } // GetContainerForm

      private static string GetControlCaption( System.Windows.Forms.Control control )
      {
         if( control == null )
            return "";

         string caption = "";

         try
         {
            // get the user defined control name defined in the extender provider DFLogExtender.Text
            if( IsValidControl( control ) == true && FALogExtenderProvider.HashTable.ContainsKey( control.Handle ) == true )
            {
               FALogInfo flogInfo = (FALogInfo)( FALogExtenderProvider.HashTable[control.Handle] );
               if( flogInfo.Text != "" )
               {
                  return flogInfo.Text;
               }
            }

            if( control is NavigationBar )
            { // E.G. Info icon: forms: open Insitu open
               caption = ( (NavigationBar)control ).SelectedItem.Text;
            } // NavigationBar
            else if( control is ZalleRo.AppPlatform.Gui.AudiogramControl )
            {  // E.G. first fitting fine
               // Audiogram captions come from the tooltip of the selected line; a null selection
               // ends in the catch with an empty caption.
               caption = ( (ZalleRo.AppPlatform.Gui.GraphControl)(ZalleRo.AppPlatform.Gui.AudiogramControl)control ).SelectedGraphLine.ToolTipText;
            }
            else if( control is System.Windows.Forms.Button )
            { // E.g.  Button: FormInitialFit => Play Calibration Tone
               caption = ( (System.Windows.Forms.Button)control ).Text;
            }
            else if( control is System.Windows.Forms.RadioButton )
            { // E.G. General-Section: Classic
               caption = ( (System.Windows.Forms.RadioButton)control ).Text.ToString();
            }
            else if( control is System.Windows.Forms.CheckBox )  
            {
               // E.G. when unchecking a single toggle selector: return CheckBox.Text only
               // E.G. when unchecking a toggle selector inside a MultiCheckBox: return MultiCheckBox.Text and CheckBox.Text
               if( IsValidControl( control ) == true )    // Can't call IPFG_Handle if exception happened, scenes data manager page gui
               {
                  // A checkbox inside a MultiCheckBox with an extender entry is captioned "Group:
                  // Item"; otherwise its own Text is used.
                  if( control.Parent is ZalleRo.AppPlatform.Gui.MultiCheckBox )
                  {
                     ZalleRo.AppPlatform.Gui.MultiCheckBox multiCheckBoxCaption = (ZalleRo.AppPlatform.Gui.MultiCheckBox)control.Parent;
                     if( IsValidControl( multiCheckBoxCaption ) == true && FALogExtenderProvider.HashTable.ContainsKey( multiCheckBoxCaption.Handle ) == true )
                     {
                        FALogInfo flogInfo = (FALogInfo)( FALogExtenderProvider.HashTable[multiCheckBoxCaption.Handle] );
                        caption = flogInfo.Text + ": " + ( (System.Windows.Forms.CheckBox)control ).Text;
                     }
                  }
               }

               if( caption == null || caption == "" )
               {
                  //serves as an example: remote connection dialog: on checking auto connect --> caption = "Check Auto Connect at Startup";
                  caption = ( (System.Windows.Forms.CheckBox)control ).Text;
               }
            }
            else if( control is DevExpress.XtraBars.Controls.SubMenuBarControl )
            {
               //e.g. context menu item
               DevExpress.XtraBars.Controls.SubMenuBarControl subMenuBar = (DevExpress.XtraBars.Controls.SubMenuBarControl)control;
               caption = subMenuBar.ContainerLink.DisplayCaption;
            }
         } // try
         catch( Exception ex )
         {
            string message = "Warning: GetControlCaption failed";
            ExceptionMsgBuilder.LogExceptionMessage( message, ex );
         }

         return caption;

      } // GetControlCaption

      /// <summary>
      /// Core writer that every public overload ends in. It writes nothing when logging is off or
      /// CreateWriter has not yet opened a file.
      /// </summary>
      private static void TraceCommand( FLogGenerator generator, string action, params TraceParam[] parameters )
      {
         if( CurPatFLogConfig.LogAllFittingActions == false )
            return;

         if( _writer == null )
            return;

         // Sortable ISO 8601 time with milliseconds appended, e.g. "2020-01-02T03:04:05.067". The
         // clock is read twice, so the seconds and milliseconds may come from different instants.
         string datetimestamp = string.Format( "{0}.{1:000}", DateTime.Now.ToString( "s" ), DateTime.Now.Millisecond );

         bool lockTaken = false;
         try
         {
            // Non blocking request to the resource.
            lockTaken = System.Threading.Monitor.TryEnter( _writer, 1000 );
            if( lockTaken == false )
               return; // do not block anything in the core application

            // The inner finally closes the entry even after a failed parameter write, so every
            // opened <entry> element gets its end tag while the lock is held.
            try
            {
               // The action and key are written into attributes without XML escaping; only
               // parameter values pass through ReplaceXMLEscapeCharacters.
               _writer.WriteLine( string.Format( "<entry datetimestamp='{0}' generator='{1}' action='{2}'>", datetimestamp, generator, action ) );

               foreach( TraceParam parameter in parameters )
               {
                  if( parameter != null )
                  {
                     if( ( string.IsNullOrEmpty( parameter.Key ) == false ) )
                     {
                        string paramValues = "";
                        foreach( string value in parameter.Values )
                        {
                           // Null or empty values are dropped, so a key whose values are all empty
                           // is written as an empty <param> element.
                           if( string.IsNullOrEmpty( value ) == false )
                           {
                              paramValues += ( "<value>" + XMLTools.ReplaceXMLEscapeCharacters( value ) + "</value>" );
                           }
                        }
                        _writer.WriteLine( string.Format( "<param key='{0}'>{1}</param>", parameter.Key, paramValues ) );
                     }
                  }
               }
            } // try
            catch // Blocking catch: Try to swallow possible blocking operations to the resource.
            {
            }
            finally
            {
               _writer.WriteLine( "</entry>" );
            }
         } // try
         catch // Blocking catch: Try to swallow possible blocking operations to the resource.
         {
         }
         finally
         {
            // Exit only when TryEnter succeeded; exiting an unowned monitor throws
            // SynchronizationLockException.
            if( lockTaken == true )
               System.Threading.Monitor.Exit( _writer );
         }

      } // TraceCommand

      private static void MsgBox_FALogMsgBoxes( object sender, MsgBoxArgs args )
      {
         try
         {
            if( CurPatFLogConfig.LogAllFittingActions == false )
               return;

            // The cast throws when the sender is not a Control; the surrounding catch then drops
            // the message box entry.
            System.Windows.Forms.Control senderCtrl = sender != null ? (System.Windows.Forms.Control)sender : null;

            List<TraceParam> paramList = new List<TraceParam>();
            paramList.Add( new TraceParam( "MsgBoxCaption", args.Caption ) );
            paramList.Add( new TraceParam( "MsgBoxText", args.Text ) );
            paramList.Add( new TraceParam( "MsgBoxResult", args.Result.ToString() ) );

            TraceCommand( (CommandKey)"FALogMsgBoxes", senderCtrl, paramList );
            
         }
         catch
         {
         }
      }

      public static void TraceIPFGEnvironmentSettings()
      {
         List<TraceParam> paramList = new List<TraceParam>();
         paramList.Add( new TraceParam( "UniqueSystemID", FALogInfoHelper.UniqueSystemID ) );
         paramList.Add( new TraceParam( "AppInstallationID", FALogInfoHelper.AppInstallationID ) );
         paramList.Add( new TraceParam( "OperatingSystem", ProductInfo.WindowsMainVersion.ToString() ) );
         paramList.Add( new TraceParam( "IPFGVersion", ProductInfo.GetProductVersion() ) );

         TraceCommand( (CommandKey)"EnvironmentSettings", null, paramList.ToArray() );
      }

      public static void TraceAllConfigSettings()
      {
         List<TraceParam> paramList = new List<TraceParam>();

         // Both configurations are logged in turn. paramList is not cleared between them, so the
         // second entry repeats the first configuration's settings.
         string[] configurations = "Chinook;iPfg".Split( new char[] { ';' } );

         foreach( string conf in configurations )
         {
            foreach( System.Collections.DictionaryEntry dentry in ConfigurationManager.Instance.GetConfiguration( conf ).Settings )
            {
               Setting crSetting = (Setting)dentry.Value;

               // Mode-sensitive settings produce one parameter per mode, keyed "Setting.Mode";
               // other settings produce one keyed by the setting name.
               if( crSetting.IsModeSensitive )
               {
                  for( int i = 0; i < crSetting.ModeOverwrites.Length; i++ )
                  {
                     paramList.Add( new TraceParam( dentry.Key.ToString() + "." + crSetting.ModeOverwrites[i].Name,
                        crSetting.ModeOverwrites[i].Values ) );
                  }
               } // if
               else
               {
                  paramList.Add( new TraceParam( dentry.Key.ToString(), crSetting.Values ) );
               }
            } // foreach

            TraceCommand( (CommandKey)( "ConfigInformation:" + conf ), null, paramList );

         } // foreach

      } // TraceAllConfigSettings

      private static bool IsValidControl( System.Windows.Forms.Control control )
      {
         return GuiEventsCapturerWrapper.IsValidControl( control );
      }

      public static void TraceProgramStructure( CommandKey action, System.Windows.Forms.Control control )
      {
         try
         {
            if( CurPatFLogConfig.LogAllFittingActions == false )
               return;

            // Get all program settings for all programs in the list
            if( FittingUtils.CurrentPatient != null )
            {
               ZalleRo.AppFramework.BusinessTypes.IProgramItem[] progs = FittingUtils.CurrentPatient.ProgramManagerNode.GetAllProgramItems();
               TraceProgramItems( progs, control, action );
            }
         }
         catch
         {
         }

      }

      private static void TraceProgramItems( IEnumerable<IProgramItem> progs, System.Windows.Forms.Control control, CommandKey action )
      {
         foreach( IProgramItem item in progs )
         {
            string progName = GetProgramName( item );
            string stringFromFactory = GuiStrings.GetProgramItemString( item, DictionaryOwner.Default );

            // A new dictionary per program, because the dictionary overload clears it after
            // converting it to parameters.
            IDictionary<string, object> traceDict = new Dictionary<string, object>();
            traceDict.Add( "ProgramSelector", item.ProgramSelector );
            traceDict.Add( "Name", progName );
            traceDict.Add( "Type", item.Type );
            TraceCommand( control, action.Value, null, traceDict );
         }
      }


      /// <summary>
      /// Logs the accessories of the sessions patient accessory list, one entry per accessory.
      /// </summary>
      /// <param name="action">is the command key under which the entries are logged.</param>
      /// <param name="control">is the object whose type prefixes the logged action.</param>
      public static void TraceAccessories( CommandKey action, System.Windows.Forms.Control control )
      {
         try
         {
            if( CurPatFLogConfig.LogAllFittingActions == false )
               return;


            IPatientAccessories patAccList = AccessoriesHelper.SessionsPatientAccessories;

            // One dictionary is reused for every entry. This works because the dictionary
            // TraceCommand overload clears it after each call, so repeated Add calls do not hit
            // duplicate keys.
            IDictionary<string, object> traceDict = new Dictionary<string,object>();

            //Remote control
            if( patAccList.AllRemoteControls != null )
            {
               // Each category restarts its index at zero, so the index is unique only within a
               // category.
               int i = 0;
               foreach( PatientAccessory accessory in patAccList.AllRemoteControls )
               {
                  traceDict.Add( "Category", "RemoteControl" );
                  traceDict.Add( "Index", i );
                  traceDict.Add( "Name", accessory.Name );
                  traceDict.Add( "SerialNumber", accessory.SerialNumber );

                  TraceCommand( control, action.Value, null, traceDict );
                  i++;
               }
            } //if

            // BridgeHiban
            if( patAccList.BridgeHiban != null )
            {
               int i = 0;
               foreach( PatientAccessory accessory in patAccList.BridgeHiban )
               {
                  traceDict.Add( "Category", "BridgeHiban" );
                  traceDict.Add( "Index", i );
                  traceDict.Add( "Name", accessory.Name );
                  traceDict.Add( "SerialNumber", accessory.SerialNumber );

                  TraceCommand( control, action.Value, null, traceDict );
                  i++;
               }
            } // if

            // FM Transmitter
            if( patAccList.FMTransmitter != null )
            {
               int i = 0;
               foreach( PatientAccessory accessory in patAccList.FMTransmitter )
               {
                  traceDict.Add( "Category", "FMTransmitter" );
                  traceDict.Add( "Index", i );
                  traceDict.Add( "Name", accessory.Name );
                  traceDict.Add( "SerialNumber", accessory.SerialNumber );

                  TraceCommand( control, action.Value, null, traceDict );
                  i++;
               }
            }

            // FM Receivers

            // left
            if( patAccList.FMReceiverLeft != null )
            {
               traceDict.Add( "Category", "FMReceiver" );
               traceDict.Add( "Side", "Left" );
               traceDict.Add( "Name", patAccList.FMReceiverLeft.Name );
               traceDict.Add( "SerialNumber", patAccList.FMReceiverLeft.SerialNumber );

               TraceCommand( control, action.Value, null, traceDict );
            }

            //right 
            if( patAccList.FMReceiverRight != null )
            {
               traceDict.Add( "Category", "FMReceiver" );
               traceDict.Add( "Side", "Right" );
               traceDict.Add( "Name", patAccList.FMReceiverRight.Name );
               traceDict.Add( "SerialNumber", patAccList.FMReceiverRight.SerialNumber );

               TraceCommand( control, action.Value, null, traceDict );
            }

            // X-Receiver length
            if( string.IsNullOrEmpty( patAccList.XReceiverLengthLeft ) == false )
            {
               traceDict.Add( "Category", "XReceiverLength" );
               traceDict.Add( "Side", "Left" );
               traceDict.Add( "XReceiverLength", patAccList.XReceiverLengthLeft );

               TraceCommand( control, action.Value, null, traceDict );
            }

            if( string.IsNullOrEmpty( patAccList.XReceiverLengthRight ) == false )
            {
               traceDict.Add( "Category", "XReceiverLength" );
               traceDict.Add( "Side", "Right" );
               traceDict.Add( "XReceiverLength", patAccList.XReceiverLengthRight );

               TraceCommand( control, action.Value, null, traceDict );
            }

            // ACC Modules
            if( string.IsNullOrEmpty( patAccList.ShellColorLeft ) == false )
            {
               traceDict.Add( "Category", "ShellColor" );
               traceDict.Add( "Side", "Left" );
               traceDict.Add( "ShellColor", patAccList.ShellColorLeft );

               TraceCommand( control, action.Value, null, traceDict );
            }

            if( string.IsNullOrEmpty( patAccList.ShellColorRight ) == false )
            {
               traceDict.Add( "Category", "ShellColor" );
               traceDict.Add( "Side", "Right" );
               traceDict.Add( "ShellColor", patAccList.ShellColorRight );

               TraceCommand( control, action.Value, null, traceDict );
            }

         }
         catch
         {
         }

      } //TraceAccessories

      public static void TraceModifierControlChange( ModifierControl modifControl, Side side, IProgramNode programNode, int steps )
      {
         try
         {
            // This gate reads GuiConfig, while most other traces read CurPatFLogConfig.
            if( GuiConfig.LogAllFittingActions == true )
            {
               IDictionary<string, object> traceDict = new Dictionary<string, object>();

               traceDict.Add( "Side", side );
               // A failing program lookup only omits the Program key; the rest of the entry is
               // still logged.
               try
               {
                  ZalleRo.AppFramework.BusinessTypes.IProgramItem progItem = programNode.ProgramItem;
                  string progName = GetProgramName( progItem );
                  traceDict.Add( "Program", progName );
               }
               catch
               {

               }

               traceDict.Add( "LabelTop", modifControl.LabelTop );
               traceDict.Add( "LabelBottom", modifControl.LabelBottom );
               traceDict.Add( "Increment", modifControl.Increment );
               traceDict.Add( "Steps", steps );

               FALogHelper.TraceCommand( null, "ModifierControlChange", modifControl, traceDict );
            }
         }
         catch
         {
         }

      } //TraceModifierControlChange

      public static string GetGraphLinePointsToString( ZalleRo.AppPlatform.Gui.GraphLine graphLine )
      {
         try
         {
            if( CurPatFLogConfig.LogAllFittingActions == false )
               return "";

            string graphPointStr = "";
            if( graphLine != null )
            {
               DataPointArray pointArr = graphLine.DataPoints;

               for( int i = 0; i < pointArr.Count; i++ )
               {
                  // Points are written as "(x,y)" pairs with current-culture number formatting,
                  // e.g. "(250,10)(500,15)".
                  graphPointStr += string.Format( "({0},{1})", pointArr.XValues[i].ToString(), pointArr.YValues[i].ToString() );
               }
            }

            // An empty or null line gives "no points". The empty string is returned only when
            // logging is off or reading the points throws.
            return String.IsNullOrEmpty( graphPointStr ) ? "no points" : graphPointStr;
         }
         catch
         {
         }

         return "";
      } //GetGraphLinePointsToString

      public static void TraceAcousticalCouplingParameters( CommandKey action, System.Windows.Forms.Control control, ZalleRo.AppFramework.Side side )
      {
         //related to ticket 23378 - when switching from CIC to ITE hook diameter is being set to a wrong value
         try
         {
            if( CurPatFLogConfig.LogAllFittingActions == false )
               return;

            // Get all program settings for all programs in the list
            if( FittingUtils.CurrentPatient != null )
            {
               List<TraceParam> paramList = new List<TraceParam>();
               paramList.Add( new TraceParam( "SideChanged", side.ToString() ) );

               // Only sides that have both coupling parameters and a current fitting are logged,
               // yet SideChanged is always written.
               foreach( ESide sd in Side.Sides )
               {
                  Side crSide = (Side)sd;
                  AcousticalCouplingParameters ascParams = FittingUtils.CurrentPatient.GetAcousticalCoupling( crSide ).Parameters;

                  if( ascParams != null && FittingUtils.GetCurrentFitting( crSide ) != null )
                  {
                     paramList.Add( new TraceParam( crSide.ToString() + "Tube", ascParams.Tube.ToString() ) );
                     paramList.Add( new TraceParam( crSide.ToString() + "Shell", ascParams.Shell.ToString() ) );
                     paramList.Add( new TraceParam( crSide.ToString() + "Vent", ascParams.Vent.ToString() ) );
                     paramList.Add( new TraceParam( crSide.ToString() + "Hook", ascParams.Hook.ToString() ) );

                     // The coupling code and mass are logged only when AOV is selected.
                     if( ascParams.AovSelected == true )
                     {
                        paramList.Add( new TraceParam( crSide.ToString() + "AcousticalCouplingCode", ascParams.AcousticalCouplingCode.ToString() ) );
                        paramList.Add( new TraceParam( crSide.ToString() + "AovMass", ascParams.AovMass.ToString() ) );
                     }
                  }// if
               }// foreach

               TraceCommand( (CommandKey)action.Value, control, paramList );
            }
         }
         catch
         {
         }

      }



      public static void TraceExceptionInformation(object caller, Exception ex)
      {
         TraceExceptionInformation( caller, ex, false);
      }

      private static void TraceExceptionInformation(object caller, Exception ex, bool isInnerException)
      {
         try
         {
            IDictionary<string, object> traceDict = new Dictionary<string,object>();
            traceDict.Add("Message", ex.Message);
            traceDict.Add("Source", ex.Source);
            traceDict.Add("StackTrace", ex.StackTrace);
            // TargetSite is null for exceptions that were never thrown; its values are then empty.
            traceDict.Add("TargetSite.Name", ex.TargetSite == null ? null : ex.TargetSite.Name);
            traceDict.Add("TargetSite.DeclaringType", ex.TargetSite == null ? null : ex.TargetSite.DeclaringType);
            traceDict.Add("TargetSite.Module.Name", ex.TargetSite == null ? null : ex.TargetSite.Module.Name);
           

            if (isInnerException)
            {
               FALogHelper.TraceCommand(caller, "InnerException", null, traceDict);
            }
            else
            {
                FALogHelper.TraceCommand(caller, "Exception", null, traceDict);
            }

            // Recurses down the inner exception chain, one "InnerException" entry per level; the
            // self-reference check stops a direct self loop.
            if (ex.InnerException != null && ex.InnerException != ex)
            {
               TraceExceptionInformation(caller, ex.InnerException, true);
            }

         } //try
         catch
         {
         }

      } //TraceExceptionInformation

      /// <summary>
      /// traces the currently selected page of a feature selector (name and caption),
      /// e.g. when the selected page changes because of a program change.
      /// </summary>
      public static void TraceSelectedPage( string commandKey, System.Windows.Forms.Control ctrl, FeatureSelector featureSelector )
      {
         try
         {
            if( GuiConfig.LogAllFittingActions == true )
            {
               List<TraceParam> paramList = new List<TraceParam>();
               paramList.Add( new TraceParam( "SelectedPageName", featureSelector.SelectedPage.Name ) );
               paramList.Add( new TraceParam( "SelectedPageCaption", featureSelector.SelectedPage.Text ) );

               TraceCommand( (CommandKey)commandKey, ctrl, paramList );
            }

         }
         catch
         {
         }
      } //TraceSelectedPage

      public static string GetProgramName( IProgramItem programItem )
      {
         // The following automatically switches CultureInfo back to original after leaving code block:
         string programName;
         // The program name is resolved under the "en" culture, so log entries match regardless of
         // the UI language; the culture is restored when the using block ends.
         using( new SwitchCulture( new System.Globalization.CultureInfo( "en" ) ) )  // en because names are stored into log files. Must be equal (language,country)
         {
            programName = GuiStrings.GetProgramItemString( programItem, DictionaryOwner.Elroto );
         }
         return programName;
      }

      [Obsolete( "Don't use for new traces, only there to keep traces done before iPFG 2.1 unchanged")]
      public static void TraceCommand( CommandKey action, System.Windows.Forms.Control ctrl, List<TraceParam> parameters )
      {
         // Only kept because old value formatting should be kept until FALog or "FittingAssessment" accept new formatting:
         if( CurPatFLogConfig.LogAllFittingActions == false )
            return;

         TraceCommand( action, ctrl, parameters.ToArray() );
      }

      [Obsolete( "Don't use for new traces, only there to keep traces done before iPFG 2.1 unchanged" )]
      public static void TraceCommand( CommandKey action, System.Windows.Forms.Control ctrl, params TraceParam[] parameters )
      {
         try
         {
            if( CurPatFLogConfig.LogAllFittingActions == false )
               return;

            // The control's parameters come first in the entry, followed by the caller's own
            // parameters.
            List<TraceParam> paramList = new List<TraceParam>(); // The control parameters are extracted only if FLOG logging is set to "all fitting action"

            System.Windows.Forms.Control containerForm;
            paramList.AddRange( GetControlParameters( ctrl, out containerForm ) );
            paramList.AddRange( parameters );

            TraceCommand( FLogGenerator.Manual, action.Value, paramList.ToArray() );
         }
         catch
         {
         }
      } //TraceCommand

      public static void TraceCommand( object actionObject, string actionSuffix, System.Windows.Forms.Control ctrl, List<TraceParam> traceValues )
      {
         try
         {
            if( traceValues != null )
            {
               string actTypeName = GetTypeWithoutNamespace( actionObject );
               string action;
               // Action is "Type.Suffix", just "Type" when the suffix is empty, or just the suffix
               // when no object is given; e.g. a ModifierControl with suffix "Change" gives
               // "ModifierControl.Change".
               if( actTypeName != null && actTypeName != "" )
               {
                  action = actTypeName;
                  if( actionSuffix != null && actionSuffix != "" )
                  {
                     action += "." + actionSuffix;
                  }
               }
               else
               {
                  action = actionSuffix;
               }

               TraceCommand( (CommandKey)action, ctrl, traceValues );
            }
         }
         catch
         {
         }
      } //TraceCommand

      public static void TraceCommand( object actionObject, string actionSuffix, System.Windows.Forms.Control ctrl, IDictionary<string, object> traceDict )
      {
         try
         {
            List<TraceParam> paramList = new List<TraceParam>();
            if( traceDict != null )
            {
               foreach( string key in traceDict.Keys )
               {
                  string val = "";
                  object obj = traceDict[key];
                  if( obj != null )
                  {
                     val = obj.ToString();
                  }
                  paramList.Add( new TraceParam( key, val ) );
               }

               // Clears the caller's dictionary once it has been converted, which the accessory
               // trace relies on to reuse one dictionary.
               traceDict.Clear();
            }

            TraceCommand( actionObject, actionSuffix, ctrl, paramList );
         }
         catch
         {
         }
      } //TraceCommand

      public static void TraceCommand( object actionObject, string actionSuffix, System.Windows.Forms.Control ctrl )
      {
         try
         {
            List<TraceParam> paramList = new List<TraceParam>();

            TraceCommand( actionObject, actionSuffix, ctrl, paramList );
         }
         catch
         {
         }

      } //TraceCommand

      public static void TraceCommand( object actionObject, string actionSuffix, System.Windows.Forms.Control ctrl,
         string key, object value )
      {
         try
         {
            List<TraceParam> paramList = new List<TraceParam>();

            // A null value throws here and the entry is dropped by the catch.
            paramList.Add( new TraceParam( key, value.ToString() ) );

            TraceCommand( actionObject, actionSuffix, ctrl, paramList );
         }
         catch
         {
         }
      } //TraceCommand

      public static void StartCapture()
      {
         if( CurPatFLogConfig.LogAllFittingActions == false )
            return;

         try
         {
            if( CurPatFLogConfig.LogAllFittingActions == true )
            {
               GEC_EventHandler eventHandler = new GEC_EventHandler( OnCapturedEvent );

               _guiEventsCapturerWrapper.StartCapture( eventHandler );

               // Removing before adding keeps a single subscription when StartCapture is called
               // repeatedly.
               MsgBox.AfterShow -= new MsgBoxHandler( MsgBox_FALogMsgBoxes );
               MsgBox.AfterShow += new MsgBoxHandler( MsgBox_FALogMsgBoxes );
            }
         }
         catch( Exception ex )
         {
            ExceptionMsgBuilder.LogExceptionMessage( "StartCapture failed", ex );
         }
      } // StartCapture

      /// <summary>
      /// Must run before StartCapture; events captured before the writer exists are dropped by
      /// TraceCommand.
      /// </summary>
      public static void CreateWriter( string filename )
      {  // _before_ StartCapture() !!
         try
         {
            if( CurPatFLogConfig.LogAllFittingActions == false )
               return;

            // Appends to an existing file, so one file can hold several <root> documents and is
            // then not a single well-formed XML document.
            _writer = new StreamWriter( filename, true, Encoding.UTF8 );

            bool defaultAutoFlush = false;
            // Without AutoFlush, buffered entries reach the file only on Flush or Close in
            // CloseWriter.
            if( GuiConfig.GetBoolValue( "FittingLogging.FALog.AutoFlush", defaultAutoFlush ) == true )
            {
               _writer.AutoFlush = true;
            }

            _writer.WriteLine( @"<?xml version='1.0' encoding='UTF-8'?>" );
            _writer.WriteLine( "<root>" );
         }
         catch( Exception ex )
         {
            ExceptionMsgBuilder.LogExceptionMessage( "CreateWriter failed", ex );
         }
      }


      public static void StopCapture()
      {
         try
         {
            _guiEventsCapturerWrapper.StopCapture();
         }
         catch( Exception ex )
         {
            ExceptionMsgBuilder.LogExceptionMessage( "StopCapture error", ex );
         }
      } // StopCapture

      /// <summary>
      /// Writes the closing root tag and releases the file. Later traces are ignored until
      /// CreateWriter is called again.
      /// </summary>
      public static void CloseWriter()
      {
         try
         {
            if( _writer != null )
            {
               _writer.WriteLine( "</root>" );

               _writer.Flush();
               _writer.Close();
               _writer = null;
            } // if
         }
         catch( Exception ex )
         {
            ExceptionMsgBuilder.LogExceptionMessage( "_writer closing failed", ex );
         }

      } // CloseWriter

      public static void TraceHiInformation( IHiSelectionInfo[] arrInfo, string[] serialnumbers )
      {
         try
         {
            if( CurPatFLogConfig.LogAllFittingActions == false )
               return;

            // The array index is the side: 0 is Left and any other index is Right. serialnumbers
            // must be at least as long as arrInfo, and a null serial is logged as "-9999".
            int sd = 0;
            foreach( IHiSelectionInfo info in arrInfo )
            {
               if( info != null )
               {
                  TraceCommand( (CommandKey)"HiInformation", null,
                     new TraceParam( "Modelname", info.ModelName ),
                     new TraceParam( "HIID", info.HIID ),
                     new TraceParam( "Serialnumber", serialnumbers[sd] != null ? serialnumbers[sd] : "-9999" ),
                     new TraceParam( "Style", info.Style.ToString() ),
                     new TraceParam( "Family", info.Family.ToString() ),
                     new TraceParam( "Side", sd == 0 ? "Left" : "Right" )
                     );
               }
               // Incremented for null entries too, so the side stays tied to the array position.
               sd++;
            }
         }
         catch( Exception ex )
         {
            ExceptionMsgBuilder.LogExceptionMessage( "TraceHiInformation failed", ex );
         }

      } // TraceHiInformation

      public static string GetTypeWithoutNamespace( object obj )
      {
         if( obj == null )
            return "";

         string classType = obj.GetType().ToString();
         int lastIndex = classType.LastIndexOf( '.' );

         // Keeps the text after the last dot, e.g. "A.B.FormTarget" gives "FormTarget".
         // Nested-type names keep their "+" part.
         if( lastIndex > 0 )
         {
            classType = classType.Substring( lastIndex+1 );
         }

         return classType;
      }

      /// <summary>
      /// Checks, whether the assessment popup is to be triggered.
      /// </summary>
      /// <param name="message">is the windows message received.</param>
      /// <param name="containerForm">is the related form (not the control) that causes the message received.</param>
      private static void CheckAssessmentTrigger( WindowsMessages message, System.Windows.Forms.Control containerForm )
      {
         if( containerForm == null )
            return;
         CheckAssessmentTrigger( message, containerForm.GetType() );
      }

      /// <summary>
      /// Checks, whether the assessment popup is to be triggered.
      /// </summary>
      /// <param name="message">is the windows message received.</param>
      /// <param name="containerFormType">is the type of the related form (not the control) that causes the message received.</param>
      private static void CheckAssessmentTrigger( WindowsMessages message, Type containerFormType )
      {
         if( !CurPatFLogConfig.EnableFittingAssessment )
            return;

         // Only exact types in _triggerForms count; subclasses of these forms do not trigger.
         if( _triggerForms.Contains( containerFormType ) )
         {
            string name = containerFormType.ToString();

            // Return just the form name and not the namespace
            int lastIndex = name.LastIndexOf( '.' );     // the score '.' is a char not to be confused with the string "." 
            if( lastIndex > 0 )
            {
               name = name.Substring( lastIndex + 1 );
            }

            // let the last wizard page in the fitting knowledge appear under GUI-name FormEndFitting
            if( name == "FormEndFittingWiz" )
               name = "FormEndFitting";    // e.g. FormEndFitting

            // Recorded as "First@Form...", once per form type for the process lifetime, since the
            // list is never cleared here.
            string trackName = string.Format( "First@{0}", name );

            if( !_AlreadyTriggeredAssessments.Contains( trackName ) )
            {
               _AlreadyTriggeredAssessments.Add( trackName );
            }

         } // if
      } // CheckAssessmentTrigger

   } // FALogHelper
}
