// Stand-in for the platform's programs a remote control lists, with their names.
using System.Collections.Generic;

namespace ZalleRo.AppPlatform.IAcP.Features
{
	public class ProgramSettingsPrograms
	{
		private readonly List<IProgramSettingsProgram> _programs = new List<IProgramSettingsProgram>();

		public IProgramSettingsProgram[] Programs { get { return _programs.ToArray(); } }

		public void Add(int id, string name)
		{
			_programs.Add(new Program(id, name));
		}

		private class Program : IProgramSettingsProgram
		{
			public Program(int id, string name)
			{
				Id = id;
				Name = name;
			}

			public int Id { get; private set; }
			public string Name { get; private set; }
		}
	}
}
