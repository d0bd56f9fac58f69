// Stand-in for the platform's mixed mode: the programs of the program manager, one of them counting most and
// one least; only programs the program manager holds can be chosen.
using System;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.AppPlatform.HIManager
{
	public class MixedModeManager : IMixedModeManager
	{
		private readonly IProgramManagerNode _programManager;
		private IProgramItem _high;
		private IProgramItem _low;

		public MixedModeManager(IProgramManagerNode programManager)
		{
			_programManager = programManager;
		}

		public IProgramItem[] GetPossibleProgramItems()
		{
			return _programManager.GetAllProgramItems();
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
