// Stand-in for the platform's difference between the fitting in the software and what the instruments hold:
// one feature parameter of one program, with the value of each side.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public class MismatchTransfer
	{
		public MismatchTransfer(MismatchType type, string feature, string param, ProgramSelectorID programSelector, ushort[] programId, object[] values)
		{
			Type = type;
			Feature = feature;
			Param = param;
			ProgramSelector = programSelector;
			ProgramId = programId;
			Values = values;
		}

		public MismatchType Type { get; private set; }
		public string Feature { get; private set; }
		public string Param { get; private set; }
		public ProgramSelectorID ProgramSelector { get; private set; }
		/// <summary>The program id of each side, indexed by side.</summary>
		public ushort[] ProgramId { get; private set; }
		/// <summary>The value of each side, indexed by side.</summary>
		public object Values { get; private set; }
		public bool AutoPilot { get { return ProgramSelector == ProgramSelectorID.AutoPilot || ProgramSelector == ProgramSelectorID.P1; } }
	}
}
