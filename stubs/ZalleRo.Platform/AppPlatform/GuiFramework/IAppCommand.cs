// Stand-in for the platform's command interface.
namespace ZalleRo.AppPlatform.GuiFramework
{
	public interface IAppCommand
	{
		CommandKey Key { get; }
		bool Enabled { get; set; }
		bool Checked { get; set; }
		bool Visible { get; set; }
		bool Hilited { get; set; }
		string ToolTip { get; set; }
		int ImageIndex { get; set; }
		object Value { get; set; }
		bool UpdateDataWhenExecuting { get; set; }
		void Execute(params object[] p);
		void Update();
	}
}
