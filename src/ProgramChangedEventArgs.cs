#region System using directives

using System;
namespace ZalleRo.FittingApp.Fentanix {
#endregion

	/// <summary>
	/// This class is needed to prevent an ambiguous cast exception
	/// between ZalleRo.AppFramework.Gui.ProgramEventArgs and
	/// System.EventArgs in the event handler OnProgramEdited().
	/// 
	/// All other classes in this assembly should use this class.
	/// </summary>
	/// 
	public class ProgramChangedEventArgs : EventArgs
	{
		/// <summary>
		/// -1 and Side.NotSet are the defaults, but both constructors always overwrite them.
		/// </summary>
		public int ProgramID = -1;
		public string Hint = "";
        public ZalleRo.AppFramework.Side Side =
            ZalleRo.AppFramework.Side.NotSet;

        /// <summary>
        /// Null unless the four-argument constructor is used.
        /// </summary>
        public System.Type FeatureType;

		public ProgramChangedEventArgs(string hint, int progId, ZalleRo.AppFramework.Side side)
		{
			Hint = hint;
			ProgramID = progId;
			Side = side;
		}

		public ProgramChangedEventArgs(string hint, int progId, ZalleRo.AppFramework.Side side, Type featureType)
            : this(hint, progId, side)
		{
            // The chained constructor sets hint, program and side first, then the feature type is
            // added.
            FeatureType = featureType;
		}
	}
}
