// Stand-in for the platform's composite (history) command that carries the id of its GUI snapshot.
using System;

namespace ZalleRo.AppPlatform.GuiFramework
{
	public interface ICompositeCommand
	{
		Guid GuiSnapshotId { get; set; }
	}
}
