// Stand-in for the platform's input selector of a program on both sides. Each side holds its input source,
// beam former strength and direction; values outside the possible ones are refused. The simulated instruments
// have the beam former: its strengths are off, real ear, static and adaptive.
using System;
using System.Collections.Generic;
using System.Linq;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Hipi
{
	public class InputSelectorWrap : IInputSelector, IInputSelectorWrap
	{
		private static readonly string[] _sources = { "Microphone", "TCoil", "AudioInput" };
		private static readonly string[] _strengths = { "off", "real", "static", "adaptive" };
		private static readonly string[] _directions = { "Front", "Back", "Left", "Right" };
		private readonly SideSelection[] _sides = { new SideSelection(), new SideSelection() };

		private class SideSelection : IInputSelection
		{
			public string Source = "Microphone";
			public string Strength = "adaptive";
			public string Direction = "Front";

			public bool HasBeamFormer { get { return true; } }

			public BeamFormerStrength BeamFormerStrength
			{
				get { return Strength == "off" ? BeamFormerStrength.Off : Strength == "real" ? BeamFormerStrength.Direct : Strength == "static" ? BeamFormerStrength.MultiBandBFStatic : BeamFormerStrength.MultiBandBF; }
			}
		}

		private readonly Func<bool> _binaural;

		/// <summary>binaural: both sides are fitted, so the selection is made on both.</summary>
		public InputSelectorWrap(Func<bool> binaural)
		{
			_binaural = binaural;
			Enabled = true;
		}

		public Type FeatureType { get { return typeof(IInputSelector); } }
		public string Name { get { return "InputSelector"; } }
		public string HIFeatureID { get { return Name; } }
		public bool Enabled { get; set; }
		public bool IsBinaural { get { return _binaural(); } }

		public IHIFeature this[Side side]
		{
			get { return side == Side.Left || side == Side.Right ? this : null; }
		}

		private SideSelection Get(Side side)
		{
			return _sides[side == Side.Right ? 1 : 0];
		}

		private void ForSides(Side side, Action<SideSelection> action)
		{
			if (side == Side.Both || side == Side.Left)
				action(_sides[0]);
			if (side == Side.Both || side == Side.Right)
				action(_sides[1]);
		}

		private static string Check(string[] allowed, string value)
		{
			if (Array.IndexOf(allowed, value) < 0)
				throw new ArgumentOutOfRangeException("value", value, "Not a possible value.");
			return value;
		}

		/// <summary>Each side's input source, beam former strength and direction, "Left.Source=value" and so on, where they
		/// differ from those of a new input selector (all of them with all).</summary>
		internal List<string> ValueTexts(bool all = false)
		{
			return all ? AllValueTexts() : AllValueTexts().Except(new InputSelectorWrap(null).AllValueTexts()).ToList();
		}

		private List<string> AllValueTexts()
		{
			List<string> texts = new List<string>();
			for (int i = 0; i < 2; i++) {
				string side = i == 0 ? "Left." : "Right.";
				texts.Add(side + "Source=" + _sides[i].Source);
				texts.Add(side + "Strength=" + _sides[i].Strength);
				texts.Add(side + "Direction=" + _sides[i].Direction);
			}
			return texts;
		}

		/// <summary>Sets a value of ValueTexts by its name.</summary>
		internal void SetValue(string name, string text)
		{
			SideSelection selection = _sides[name.StartsWith("Right.") ? 1 : 0];
			if (name.EndsWith(".Source"))
				selection.Source = Check(_sources, text);
			else if (name.EndsWith(".Strength"))
				selection.Strength = Check(_strengths, text);
			else if (name.EndsWith(".Direction"))
				selection.Direction = Check(_directions, text);
		}

		public IInputSelection GetInputSelection(Side side) { return Get(side); }
		public string GetInputSource(Side side) { return Get(side).Source; }

		public InputSourceFlat? GetInputSourceAsEnum(Side side)
		{
			InputSourceFlat value;
			return Enum.TryParse(Get(side).Source, out value) ? value : (InputSourceFlat?)null;
		}

		public string[] GetPossibleInputSources(Side side, bool superset) { return (string[])_sources.Clone(); }

		public IBasicEnumValueRange GetPossibleInputSourcesAsEnumRange(Side side, bool superset)
		{
			return new BasicEnumValueRange(GetPossibleInputSources(side, superset), "Microphone");
		}

		public void SetInputSource(Side side, string inputSource)
		{
			Check(_sources, inputSource);
			ForSides(side, s => s.Source = inputSource);
		}

		public string GetBeamFormerStrength(Side side) { return Get(side).Strength; }

		public BeamFormerStrength? GetBeamFormerStrengthAsEnum(Side side) { return Get(side).BeamFormerStrength; }

		public string[] GetPossibleBeamFormerStrengths() { return (string[])_strengths.Clone(); }
		public string[] GetPossibleBeamFormerStrengths(Side side) { return GetPossibleBeamFormerStrengths(); }

		public string[] GetPossibleBeamFormerStrengths(Side side, ref string selected)
		{
			selected = Get(side).Strength;
			return GetPossibleBeamFormerStrengths();
		}

		public void SetBeamFormerStrength(string strength) { SetBeamFormerStrength(Side.Both, strength); }

		public void SetBeamFormerStrength(Side side, string strength)
		{
			Check(_strengths, strength);
			ForSides(side, s => s.Strength = strength);
		}

		public string[] GetPossibleBeamFormerDirections() { return (string[])_directions.Clone(); }

		public string[] GetPossibleBeamFormerDirections(ref string selected)
		{
			selected = _sides[0].Direction;
			return GetPossibleBeamFormerDirections();
		}

		public string GetBeamFormerDirection(Side side) { return Get(side).Direction; }

		public void SetBeamFormerDirection(Side side, string direction)
		{
			Check(_directions, direction);
			ForSides(side, s => s.Direction = direction);
		}
	}
}
