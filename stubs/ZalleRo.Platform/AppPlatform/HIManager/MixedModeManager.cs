// Stand-in for the platform's mixed mode: the programs of the program manager, one of them counting most and
// one least; only programs the program manager holds, or the none program (no preference), can be chosen. Both
// start at the none program.
using System;
using System.Collections.Generic;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.AppPlatform.HIManager
{
	public class MixedModeManager : IMixedModeManager
	{
		private readonly IProgramManagerNode _programManager;
		private readonly IProgramItem _none = new ProgramItem();
		private IProgramItem _high;
		private IProgramItem _low;

		public MixedModeManager(IProgramManagerNode programManager)
		{
			_programManager = programManager;
			_high = _low = _none;
		}

		/// <summary>The none program first, then the programs of the program manager.</summary>
		public IProgramItem[] GetPossibleProgramItems()
		{
			List<IProgramItem> items = new List<IProgramItem> { _none };
			items.AddRange(_programManager.GetAllProgramItems());
			return items.ToArray();
		}

		private IProgramItem Check(IProgramItem item)
		{
			if (item != null && !ProgramItem.Contains(GetPossibleProgramItems(), item))
				throw new ArgumentException("The program is not in the program manager.");
			return item;
		}

		public IProgramItem HighPriority
		{
			get { return _high; }
			set { _high = Check(value); }
		}

		public IProgramItem LowPriority
		{
			get { return _low; }
			set { _low = Check(value); }
		}
	}
}
