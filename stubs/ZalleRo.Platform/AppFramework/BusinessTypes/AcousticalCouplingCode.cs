// Stand-in for the platform's acoustic coupling code printed on a custom earpiece. Its digits: two for the
// earpiece, two for the receiver, the rest the acoustic vent mass in tenths ("0302125" = earpiece 3,
// receiver 2, vent mass 12.5). Separators in the code are ignored.
using System;
using System.Text;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class AcousticalCouplingCode
	{
		private readonly string _digits;

		public AcousticalCouplingCode(string code)
		{
			StringBuilder digits = new StringBuilder();
			foreach (char c in code ?? string.Empty)
				if (char.IsDigit(c))
					digits.Append(c);
			if (digits.Length < 5)
				throw new FormatException("An acoustic coupling code has at least five digits.");
			_digits = digits.ToString();
		}

		public int EarpieceSubCodeNumber { get { return int.Parse(_digits.Substring(0, 2)); } }
		public int ReceiverSubCode { get { return int.Parse(_digits.Substring(2, 2)); } }
		public double AcousticVentMass { get { return int.Parse(_digits.Substring(4)) / 10.0; } }

		public EarpieceCode EarpieceSubCode
		{
			get { return Enum.IsDefined(typeof(EarpieceCode), EarpieceSubCodeNumber) ? (EarpieceCode)EarpieceSubCodeNumber : EarpieceCode.NotAvailable; }
		}

		public EarpieceCode EarpieceFromSubCode { get { return EarpieceSubCode; } }

		public Receiver ReceiverFromSubCode
		{
			get { return Enum.IsDefined(typeof(Receiver), ReceiverSubCode) && ReceiverSubCode != 0 ? (Receiver)ReceiverSubCode : Receiver.UnDefined; }
		}

		public string GetUnformattedCode()
		{
			return _digits;
		}

		public override string ToString()
		{
			return _digits.Substring(0, 2) + "-" + _digits.Substring(2, 2) + "-" + _digits.Substring(4);
		}
	}
}
