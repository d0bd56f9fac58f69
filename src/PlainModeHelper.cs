/*
 * Coordinates plain mode across the fitted sides by holding one PlainModeSaver per side.
 * Initialize creates the savers, each backing up its side and enabling plain mode, with online
 * activation switched off meanwhile. Restore later has every saver put its values back, and both
 * methods finish by notifying that the fitting changed.
 */
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// helper class for plain mode
	/// </summary>
	internal class PlainModeHelper
	{
		#region private fields
		/// <summary>
		/// One slot per side, indexed by Side; a side without a fitting keeps a null slot, which
		/// the lookups below treat as Off or as no omni.
		/// </summary>
		private PlainModeSaver[] _pmSavers = new PlainModeSaver[2];
		private Side _backupedSides = Side.NotSet;
		#endregion

		#region constructor
		public PlainModeHelper()
		{
		}
		#endregion
		
		public Side BackupedSides
		{
			get { return this._backupedSides; }
		}
		#region MapToBeamFormerStrengthString
		/// <summary>
		/// Uses the InputSelectionB mapping when the input selection has a beamformer, and the
		/// InputSelectionA mapping otherwise.
		/// </summary>
		public static string MapToBeamFormerStrengthString(BeamFormerStrength beamFormerStrength, bool hasBeamFormer)
		{
			if (hasBeamFormer)
			{
				return InputSelectionB.MapToBeamFormerStrengthString(beamFormerStrength);
			}
			return InputSelectionA.MapToBeamFormerStrengthString(beamFormerStrength);
		}
		#endregion
		#region Initialize
		internal void Initialize()
		{
			SideCollection backupedSides = new SideCollection();

			bool onlineActivation=GuiConfig.OnlineActivation;
			try
			{
				// Online activation is off while the savers change the instruments, and the
				// finally block restores it even if a saver's constructor throws.
				GuiConfig.OnlineActivation = false;
				foreach (Side side in FittingTools.FittingSides)
				{
					this._pmSavers[side] = new PlainModeSaver(side);
					backupedSides.Add(side);
				}
			}
			finally
			{
				GuiConfig.OnlineActivation = onlineActivation;
				// Only sides whose saver was built are recorded, so after an exception
				// BackupedSides holds just the earlier sides.
				this._backupedSides = backupedSides.ToSide();
				DoNotify(_backupedSides);
			}
		}
		#endregion
		#region Restore
		internal void Restore()
		{
			bool onlineActivation=GuiConfig.OnlineActivation;
			try
			{
				GuiConfig.OnlineActivation = false;

				// Null slots belong to sides that were never backed up and are skipped.
				foreach (PlainModeSaver plainModeSaver in this._pmSavers)
				{
					if (plainModeSaver != null)
					{
						plainModeSaver.RestoreValues();
					}
				}
			}
			finally
			{
				GuiConfig.OnlineActivation = onlineActivation;
				DoNotify(_backupedSides);
			}
		}
		#endregion
		internal bool HasMicModeOmni(Side side, ushort progID)
		{
			return (this._pmSavers[side] != null) ? this._pmSavers[side].HasMicModeOmni(progID) : false;
		}

		internal BeamFormerStrength GetBeamFormerStrength(Side side, ushort progID)
		{
			return this._pmSavers[side] != null ? this._pmSavers[side].GetBeamFormerStrength(progID) : BeamFormerStrength.Off;
		}

		#region DoNotify
		/// <summary>
		/// hear selected mic mode
		/// </summary>
		private void DoNotify(Side side)
		{
			// Nothing is notified when no side was backed up.
			if (side != Side.NotSet)
			{
				FittingTools.NotifyFittingChanged(side);
				CommonData.NotifyUpdateScreens(Command.ShowDial);
			}
		}
		#endregion
	}
}
