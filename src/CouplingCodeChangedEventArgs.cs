using System;
using ZalleRo.AppFramework;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// The side whose coupling code changed and the code's new validation state.
	/// </summary>
	public class CouplingCodeChangedEventArgs : EventArgs
	{
		private readonly Side _side;
		private readonly CouplingCodeState _state;

		public CouplingCodeChangedEventArgs(Side side, CouplingCodeState state)
		{
			_side = side;
			_state = state;
		}

		public Side Side
		{
			get { return _side; }
		}

		public CouplingCodeState State
		{
			get { return _state; }
		}
	}
}
