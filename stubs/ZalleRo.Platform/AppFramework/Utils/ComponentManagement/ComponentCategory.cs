// Stand-in for the platform's component categories.
namespace ZalleRo.AppFramework.Utils.ComponentManagement
{
	public enum ComponentCategory
	{
		Business,
		GUI,
		Service
	}
}
