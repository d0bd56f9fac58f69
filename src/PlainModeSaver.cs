/*
 * Backs up one side's frequency compression and beamformer settings for every program, switches
 * that side into plain mode and later puts the settings back. Construction runs Backup before
 * EnablePlainMode, so the recorded values are those from before plain mode. RestoreValues reverses
 * this, disabling plain mode first and then restoring. The per-program records also answer the
 * dialog's lookups for omni availability and the backed-up beamformer mode.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.FittingApp.Fentanix
{
	internal class PlainModeSaver
	{
		#region private fields
		private Side _side;
		/// <summary>
		/// One record per program ID, in the order the fitting returns them; lookups take the first
		/// match.
		/// </summary>
		private List<PlainModeBackupValues> _programValues = new List<PlainModeBackupValues>();
		#endregion
		#region constructor
		public PlainModeSaver(Side side)
		{
			this._side = side;
			Initialize();
		}
		#endregion
		#region Properties
		internal Side Side
		{
			get
			{
				return _side;
			}
		}
		#endregion
		#region RestoreValues
		internal void RestoreValues()
		{
			DisablePlainMode();
			Restore();
		}
		#endregion
		#region GetBeamFormerStrength
		/// <summary>
		/// An unknown program ID gives Off.
		/// </summary>
		internal BeamFormerStrength GetBeamFormerStrength(ushort progID)
		{
			foreach (PlainModeBackupValues backupValues in this._programValues)
			{
				if (backupValues.ProgramID == progID)
				{
					return backupValues.BeamFormerStrength;
				}
			}
			return BeamFormerStrength.Off;
		}
		#endregion
		#region HasMicModeOmni
		/// <summary>
		/// An unknown program ID gives false.
		/// </summary>
		internal bool HasMicModeOmni(ushort progID)
		{
			foreach (PlainModeBackupValues backupValues in this._programValues)
			{
				if (backupValues.ProgramID == progID)
				{
					return backupValues.HasMicModeOmni;
				}
			}
			return false;
		}
		#endregion

		#region private methods
		#region Initialize
		private void Initialize()
		{
			Backup();
			EnablePlainMode();
		}
		#endregion
		#region Backup
		private void Backup()
		{
			System.Diagnostics.Trace.WriteLine(_side.ToString() +  ": PlainModeHelper.Backup()");

			string mustHaveOmni = null;
			IFittingNode fitting = FittingUtils.CurrentFitting;
			IFittingNode sideFitting = FittingUtils.GetCurrentFitting(_side);
			// Program IDs and input selectors come from the common fitting, while feature nodes
			// come from the side's fitting, so sideProgramNode is null for a program the side
			// lacks and that program's compression and strength are skipped.
			foreach (ushort programID in fitting.GetProgramIDs(ProgramCategory.All))
			{
				PlainModeBackupValues backupValues1 = new PlainModeBackupValues();
				backupValues1.ProgramID = programID;
				IProgramNode programNode = fitting.GetProgramNode(programID);
				IProgramNode sideProgramNode = sideFitting.GetProgramNode(programID);
				IFrequencyCompressionA frc = (sideProgramNode != null) ? sideProgramNode.GetFeature<IFrequencyCompressionA>() : null;
				// Frequency compression is switched off for plain mode and recorded only when it
				// was on, so Restore re-enables just those programs.
				if (frc != null && frc.Enabled)
				{
					backupValues1.FrCEnabled = frc.Enabled;
					frc.Enabled = false;
				}

				if (sideProgramNode != null)
				{
					backupValues1.BeamFormerStrength = sideProgramNode.InputSelection.BeamFormerStrength;
				}
				IInputSelectorWrap inputSelectorWrap = FeatureTools.GetFeature(programNode, typeof(IInputSelector)) as IInputSelectorWrap;
				if(inputSelectorWrap != null && inputSelectorWrap as IHIFeatureBinaural != null)
				{
					// store if hi allows omni in current (eg. multiboomic) directionality
					if (mustHaveOmni == null)
					{
						// The omni string is computed once, from the first program with a binaural
						// input selector, and reused for this side's later programs.
						bool hasBeamFormer = inputSelectorWrap.GetInputSelection(_side).HasBeamFormer;
						mustHaveOmni = PlainModeHelper.MapToBeamFormerStrengthString(BeamFormerStrength.Off, hasBeamFormer);
					}
					List<string> allowedBeamFormerStrengths = new List<string>(inputSelectorWrap.GetPossibleBeamFormerStrengths(_side));
					// HasMicModeOmni is set only for programs with a binaural input selector.
					backupValues1.HasMicModeOmni = allowedBeamFormerStrengths.Contains(mustHaveOmni);
				}

				this._programValues.Add(backupValues1);
			}
		}
		#endregion
		#region Restore
		private void Restore()
		{
			IFittingNode fitting = FittingUtils.CurrentFitting;
			IFittingNode sideFitting = FittingUtils.GetCurrentFitting(_side);

			foreach (PlainModeBackupValues backupValues in this._programValues)
			{
				IProgramNode programNode = fitting.GetProgramNode(backupValues.ProgramID);
				IProgramNode sideProgramNode = sideFitting.GetProgramNode(backupValues.ProgramID);
				IFrequencyCompressionA frc = (sideProgramNode != null) ? sideProgramNode.GetFeature<IFrequencyCompressionA>() : null;
				if ( frc != null && backupValues.FrCEnabled)
				{
					frc.Enabled = true;
				}
				// The strength is written back only when it differs from the current value, and
				// program coupling is set to Normal before the write.
				if (sideProgramNode != null && backupValues.BeamFormerStrength != sideProgramNode.InputSelection.BeamFormerStrength)
				{
					IInputSelectorWrap inputSelectorWrap = FeatureTools.GetFeature(programNode, typeof(IInputSelector)) as IInputSelectorWrap;
					if (inputSelectorWrap != null && inputSelectorWrap as IHIFeatureBinaural != null)
					{
						FittingUtils.CurrentFitting.FineTuningProgramCouplingType = ProgramCouplingType.Normal;

						bool hasBeamFormer = inputSelectorWrap.GetInputSelection(_side).HasBeamFormer;
						inputSelectorWrap.SetBeamFormerStrength(_side, PlainModeHelper.MapToBeamFormerStrengthString(backupValues.BeamFormerStrength, hasBeamFormer));
					}
				}
			}
		}
		#endregion
		#region EnablePlainMode
		private void EnablePlainMode()
		{
			//preset should already be rear ear mode, must set it in facade
			IFittingNode fitting = FittingTools.GetCurrentFitting(_side);
			// Nothing happens when the side's fitting has no IPlainModeA feature.
			IPlainModeA plainModeA = (IPlainModeA)fitting.GetFeature(typeof(IPlainModeA));
			if (plainModeA != null)
			{
				plainModeA.Enabled = true;
				plainModeA.SetTestMode("RealEar");
			}
		}
		#endregion
		#region DisablePlainMode
		private void DisablePlainMode()
		{
			//return to normal mode
			IFittingNode fitting = FittingTools.GetCurrentFitting(_side);
			IPlainModeA plainModeA = (IPlainModeA)fitting.GetFeature(typeof(IPlainModeA));
			if (plainModeA != null)
			{
				// The test mode set in EnablePlainMode is not reset here; only Enabled is cleared.
				plainModeA.Enabled = false;
			}
		}
		#endregion
		#endregion
	}
}
