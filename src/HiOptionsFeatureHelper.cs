/*
 * Static helpers that fetch or check volume and toggle feature interfaces on a fitting node. They
 * also switch the Enabled flag of two of these features on the current fitting, inside a command
 * scope, and log the change when logging of all fitting actions is turned on.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;

using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.AppFramework.GUIResource;

namespace ZalleRo.FittingApp.Fentanix {
   internal class HiOptionsFeatureHelper {
      #region Get Helper

      /// <summary>
      /// GetFeature's result is cast directly, so a result of another type throws
      /// InvalidCastException.
      /// </summary>
      public static IManualVolumeControlA GetManualVc(IFittingNode fitting) {
         return (IManualVolumeControlA)fitting.GetFeature(typeof(IManualVolumeControlA));
      }

      public static bool IsManualVcAvailable(IFittingNode fitting) {
         return fitting.IsFeatureAvailable(typeof(IManualVolumeControlA));
      }

      public static IManualVolumeControlB GetBinauralManualVc(IFittingNode fitting) {
         return (IManualVolumeControlB)fitting.GetFeature(typeof(IManualVolumeControlB));
      }

      /// <summary>
      /// Returns true only if every side in Side.Sides has a current fitting that offers
      /// IManualVolumeControlB. A side with no fitting, or a fitting without the feature, makes the
      /// result false. If one side is fitted and the other is not, the result is false.
      /// </summary>
      public static bool IsBinauralManualVcAvailableOnBothSides() {
         bool manualVolumeControlBAvailableOnOneFitting = false;

         foreach (AppFramework.Side currentSide in AppFramework.Side.Sides) {
            IFittingNode fNode = FittingUtils.GetCurrentFitting(currentSide);

            if (fNode != null) {
               if (!IsBinauralManualVcAvailable(fNode)) {
                  manualVolumeControlBAvailableOnOneFitting = true;
               }
            }
            else {
               manualVolumeControlBAvailableOnOneFitting = true;
            }
         }
         return !manualVolumeControlBAvailableOnOneFitting;
      }

      public static bool IsBinauralManualVcAvailable(IFittingNode fitting) {
         return fitting.IsFeatureAvailable(typeof(IManualVolumeControlB));
      }

      public static IManualToggleA GetManualToggleA(IFittingNode fitting) {
         return (IManualToggleA)fitting.GetFeature(typeof(IManualToggleA));
      }

      public static IVolumeToggleA GetVolumeToggleA(IFittingNode fitting) {
         return (IVolumeToggleA)fitting.GetFeature(typeof(IVolumeToggleA));
      }

      public static bool IsVolumeToggleAAvailable(IFittingNode fitting) {
         return fitting.IsFeatureAvailable(typeof(IVolumeToggleA));
      }
      #endregion

      #region Update Helper

      /// <summary>
      /// Uses FittingUtils.CurrentFitting for both the side and the feature, so a current fitting
      /// must exist. The change to Enabled is made while the command caller is open, and the caller
      /// is disposed when the using block ends.
      /// </summary>
      public static void UpdateVolumeToggleAEnabled(bool value, Control control) {
         using (ICommandCaller commandCaller = CommonData.FacadeRoot.Command(Command.CmdOpenEventLog, FittingUtils.CurrentFitting.Side, true)) {
            IVolumeToggleA volumeToggleA = GetVolumeToggleA(FittingUtils.CurrentFitting);
            volumeToggleA.Enabled = value;

            try {
               if (GuiConfig.LogAllFittingActions) {
                  List<IpfgFittingLogging.TraceParam> parameter = new List<IpfgFittingLogging.TraceParam>();
                  // The trace entry records the new value as "True" or "False" under this label.
                  parameter.Add(new IpfgFittingLogging.TraceParam("IVolumeControlA", value.ToString()));
                  FALogHelper.TraceCommand(TraceAction.HIOptions, control, parameter);
               }
            }
            catch { } //dummy catch - otherwise nunit will break
         }
      }

      /// <summary>
      /// Follows the same command-scope and logging pattern as UpdateVolumeToggleAEnabled, applied
      /// to IManualVolumeControlB.
      /// </summary>
      public static void UpdateManualVolumeControlBEnabled(bool value, Control control) {
         using (ICommandCaller commandCaller = CommonData.FacadeRoot.Command(Command.CmdOpenEventLog, FittingUtils.CurrentFitting.Side, true)) {
            IManualVolumeControlB volumeControl = GetBinauralManualVc(FittingUtils.CurrentFitting);
            volumeControl.Enabled = value;

            try {
               if (GuiConfig.LogAllFittingActions) {
                  List<IpfgFittingLogging.TraceParam> parameter = new List<IpfgFittingLogging.TraceParam>();
                  parameter.Add(new IpfgFittingLogging.TraceParam("IManualVolumeControlB", value.ToString()));
                  FALogHelper.TraceCommand(TraceAction.HIOptions, control, parameter);
               }
            }
            catch { } //dummy catch - otherwise nunit will break
         }
      }
      #endregion
   }
}
