// Stand-in for the platform's program of both ears: the programs with the same id in the fittings of the ears.
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public class BinauralProgram : IProgram
	{
		private readonly ProgramNode _program;

		public BinauralProgram(ProgramNode program)
		{
			_program = program;
		}

		public IProgramNode this[Side side]
		{
			get
			{
				if (side == _program.Side)
					return _program;
				FittingNode partner = _program.Fitting.Partner;
				return partner != null && partner.Side == side ? partner.GetProgramNode(_program.ProgramID) : null;
			}
		}

		public IProgramItem ProgramItem { get { return _program.ProgramItem; } }

		public void ApplyDeltaFineTuning(FrequencyResponse expansionShape, FrequencyResponse gainShape, FrequencyResponse mpo)
		{
			foreach (Side s in new[] { Side.Left, Side.Right }) {
				IProgramNode p = this[s];
				if (p != null)
					p.ApplyDeltaFineTuning(expansionShape, gainShape, mpo);
			}
		}

		public void ApplyChanges()
		{
			foreach (Side s in new[] { Side.Left, Side.Right }) {
				IProgramNode p = this[s];
				if (p != null)
					p.ApplyChanges();
			}
		}
	}
}
