/*
 * Read-only event data naming which parameter type changed and on which side; the constructor
 * always overwrites the Undef and NotSet defaults.
 */
using System;

namespace ZalleRo.FittingApp.Fentanix
{
	public class ParamChangedEventArgs : EventArgs
	{
		private AcParamType _paramType = AcParamType.Undef;
		private AppFramework.Side _side = AppFramework.Side.NotSet;

		public ParamChangedEventArgs( AcParamType paramType, AppFramework.Side side )
		{
			_paramType = paramType;
			_side = side;
		}

		public AcParamType AcParamType
		{
			get { return _paramType; }
		}

		public AppFramework.Side Side
		{
			get { return _side; }
		}
	}
}
