// Stand-in for what needs saving (or was saved): the client database, the instruments, the accessories.
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Facade
{
	public class Save
	{
		public Save()
		{
			Hi = new bool[2];
			RebootHi = new bool[2];
			Considered = new bool[2];
		}

		public bool Db { get; set; }

		/// <summary>Per side, indexed by Side.Left / Side.Right.</summary>
		public bool[] Hi { get; set; }
		public bool[] RebootHi { get; set; }
		public bool[] Considered { get; set; }
		public bool Accessories { get; set; }
		public bool Cancel { get; set; }
		public bool NotSaved { get; set; }
	}
}
