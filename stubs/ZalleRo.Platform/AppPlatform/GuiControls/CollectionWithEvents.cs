// Stand-in for the platform's collection base of the GUI controls: a CollectionBase whose changes are announced.
using System;
using System.Collections;

namespace ZalleRo.AppPlatform.GuiControls
{
	public abstract class CollectionWithEvents : CollectionBase
	{
		/// <summary>Raised after an item was added, removed or replaced, or the collection was cleared.</summary>
		public event EventHandler Changed;

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			OnChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
			OnChanged();
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			base.OnSetComplete(index, oldValue, newValue);
			OnChanged();
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			OnChanged();
		}

		protected virtual void OnChanged()
		{
			if (Changed != null) Changed(this, EventArgs.Empty);
		}
	}
}
