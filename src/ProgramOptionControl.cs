using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ZalleRo.Resources;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.CustomResources;


using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

using GuiStrings = ZalleRo.AppPlatform.Facade.GuiFramework.GuiStrings;
using FeatureTools = ZalleRo.AppPlatform.Facade.FeatureTools;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// UserControl for setting an option feature of one program.
	/// </summary>
	public class ProgramOptionControl : System.Windows.Forms.UserControl
	{
		#region members
		/// <summary>
		/// Null until a derived control assigns it; the coupling check and the change log both read
		/// its type.
		/// </summary>
		protected Type _featureProgramOption = null;
		protected IProgramNode _program = null;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip;
		
		// tool tip for icons
		protected string _iconToolTipText = "";
		#endregion

		public ProgramOptionControl() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		
		#region properties
		[Browsable(false)]
		public virtual string IconToolTipText
		{
			get
			{
				return _iconToolTipText;
			}
			
			set
			{
				if (_iconToolTipText != value)
				{
					_iconToolTipText = value;
				}
			}
		}
		#endregion

		[Browsable(false)]
		public virtual Type FeatureProgramOption
		{
			get
			{
				return _featureProgramOption;
			}
		}
		
		[Browsable(false)]
		public virtual IProgramNode Program
		{
			get
			{
				return _program;
			}
		}
		
		/// <summary>
		/// Gets a value indicationg whether the program and the fitting
		/// are linked for the given feature.
		/// </summary>
		[Browsable(false)]
		public bool AutoPilotProgramsCoupled
		{
			get
			{
				// Without a feature type or a current fitting, no coupling can be looked up, so
				// the program counts as uncoupled.
				if (FeatureProgramOption != null &&
					FittingUtils.CurrentFitting != null)
				{
					ArrayList autoPilotProgramsCoupled =
						new ArrayList(FittingUtils.CurrentFitting.GetProgramsIDsCoupledFeature(FeatureProgramOption));
	
					// Assumes _program is set once a feature type exists; the feature type is only
					// assigned while a program is being read.
					return autoPilotProgramsCoupled.Contains(_program.ProgramID);
				}
				else
				{
					return false;
				}
			}
		}
		
		protected void SetToolTip(Control control)
		{
			if (control != null)
			{
				toolTip.SetToolTip(control, IconToolTipText);
			}
		}
		
		/// <summary>
		///		Signal forthcoming change before procedural change actions are done.
		///		Actual processing is done in OnAfterFeatureValueChanged.
		/// </summary>
		protected void OnBeforeFeatureValueChanged()
		{
			// Clears the fine-tuning coupling before the value changes, so the change applies to
			// this program alone and not to programs coupled with it.
			FittingUtils.CurrentFitting.FineTuningProgramCouplingType = ProgramCouplingType.None;
		}		

		/// <summary>
		/// Writes an English trace entry of the program, feature and value. Runs only when all
		/// fitting actions are logged, and never throws into the caller.
		/// </summary>
		protected void OnAfterFeatureValueChanged(string value)
		{
			try
			{
				if (GuiConfig.LogAllFittingActions)
				{
					List<TraceParam>	propList = new List<TraceParam>();

					// The culture switch makes the names come out in English whatever language the
					// interface shows, so log entries stay comparable.
					using (new ZalleRo.Resources.SwitchCulture(new System.Globalization.CultureInfo("en")))
					{
						propList.Add(new TraceParam("Program", GuiStrings.GetProgramItemString(_program.ProgramItem)));
						propList.Add(new TraceParam("Feature", _featureProgramOption.Name));
						
						// always trace in English, as this piece has to work in all languages
						string val = GuiStrings.GetFeatureParamValueString(value);
						// If a lookup returns the key text "Val.Off" itself, it is replaced with a
						// plain "Off".
						if (val == "Val.Off")
						{
							val = "Off";
						}						
						propList.Add(new TraceParam("FeatureValue", val));
					}

					FALogHelper.TraceCommand(TraceAction.ProgramOptionChanged, this, propList);
				}
			}
			catch
			{
				// suppress exception
			}
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// ProgramOptionControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ProgramOptionControl";
			this.Size = new System.Drawing.Size(521, 158);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
