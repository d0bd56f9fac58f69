// Stand-in for the host's callback after the GUI was first shown.
namespace ZalleRo.AppPlatform.Facade
{
	public delegate void FirstGuiUpdateDelegate();
}
