// Stand-in for the buttons of the Noah (HIMSA) module frame.
namespace ZalleRo.AppPlatform.NoahIntegration
{
	public enum HIMSAButton : short
	{
		btExit = 0,
		btSave = 1,
		btHelp = 2,
		btPrint = 3
	}
}
