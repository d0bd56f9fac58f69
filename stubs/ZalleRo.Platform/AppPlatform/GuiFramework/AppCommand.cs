// Stand-in for the platform's command: runs its handler, keeps its enabled/checked/visible state
// and passes state changes on to the trigger items bound to it. Logged in the facade's history, it is
// undone and redone there.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZalleRo.AppPlatform.GuiFramework
{
	public class AppCommand : IAppCommand, ICloneable, ZalleRo.AppPlatform.Facade.ICommand
	{
		private static int _executeCount;

		private readonly CommandKey _key;
		private ExecuteHandler _executeHandler;
		private UpdateHandler _updateHandler;
		private bool _enabled = true;
		private bool _checked;
		private bool _visible = true;
		private bool _hilited;
		private string _toolTip;
		private int _imageIndex = -1;
		private Image _image;
		private object _value;
		private bool _isDone;
		private List<object> _triggers = new List<object>();

		public AppCommand(CommandKey key)
		{
			_key = key;
			UpdateDataWhenExecuting = true;
		}

		public AppCommand(CommandKey key, ExecuteHandler executeHandler, UpdateHandler updateHandler)
			: this(key)
		{
			_executeHandler = executeHandler;
			_updateHandler = updateHandler;
		}

		/// <summary>Number of command executions since start.</summary>
		public static int ExecuteCount
		{
			get { return _executeCount; }
		}

		/// <summary>The command whose handler runs now; null outside of command execution.</summary>
		public static AppCommand ExecutingCommand { get; private set; }

		public CommandKey Key
		{
			get { return _key; }
		}

		public CommandManager Manager { get; internal set; }

		public bool UpdateDataWhenExecuting { get; set; }

		/// <summary>The history's text for the command: its key.</summary>
		public string Description
		{
			get { return ToString(); }
		}

		public bool IsDone
		{
			get { return _isDone; }
		}

		public bool Enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled != value)
				{
					_enabled = value;
					ForEachTrigger((agent, item) => agent.Enable(item, value));
				}
			}
		}

		/// <summary>Setting it tells the items even where it doesn't change: a check item may have toggled itself on a click.</summary>
		public bool Checked
		{
			get { return _checked; }
			set
			{
				_checked = value;
				ForEachTrigger((agent, item) => agent.Check(item, value));
			}
		}

		public bool Visible
		{
			get { return _visible; }
			set
			{
				if (_visible != value)
				{
					_visible = value;
					ForEachTrigger((agent, item) => agent.Visible(item, value));
				}
			}
		}

		public bool Hilited
		{
			get { return _hilited; }
			set
			{
				if (_hilited != value)
				{
					_hilited = value;
					ForEachTrigger((agent, item) => agent.Hilite(item, value));
				}
			}
		}

		public string ToolTip
		{
			get { return _toolTip; }
			set
			{
				if (_toolTip != value)
				{
					_toolTip = value;
					ForEachTrigger((agent, item) => agent.SetToolTip(item, value));
				}
			}
		}

		public int ImageIndex
		{
			get { return _imageIndex; }
			set
			{
				if (_imageIndex != value)
				{
					_imageIndex = value;
					ForEachTrigger((agent, item) => agent.SetImageIndex(item, value));
				}
			}
		}

		public Image Image
		{
			get { return _image; }
			set
			{
				if (_image != value)
				{
					_image = value;
					ForEachTrigger((agent, item) => agent.SetImage(item, value));
				}
			}
		}

		/// <summary>The value of the last execution; bound items show it.</summary>
		public object Value
		{
			get { return _value; }
			set
			{
				if (!Equals(_value, value))
				{
					_value = value;
					ForEachTrigger((agent, item) => agent.SetValue(item, value));
				}
			}
		}

		/// <summary>The items (menu items, buttons...) that trigger this command.</summary>
		public object[] TriggerItems
		{
			get { return _triggers.ToArray(); }
		}

		/// <summary>Enables or disables only the bound items whose tag equals the given tag.</summary>
		public void EnableTag(object tag, bool bEnable)
		{
			ForEachTrigger((agent, item) => agent.EnableTag(item, tag, bEnable));
		}

		/// <summary>Runs the command; disabled bound items cannot trigger it, code can.</summary>
		public void Execute(params object[] p)
		{
			_executeCount++;
			AppCommand outer = ExecutingCommand;
			ExecutingCommand = this;
			try
			{
				if (Manager != null)
					Manager.OnCommandExecuting(this, p);
				OnExecute(p);
				if (Manager != null)
					Manager.OnCommandExecuted(this, p);
			}
			finally
			{
				ExecutingCommand = outer;
			}
		}

		public void Update()
		{
			OnUpdate();
		}

		/// <summary>Marks the command as done, i.e. as an entry that can be undone.</summary>
		public void Done()
		{
			_isDone = true;
		}

		public virtual void Undo()
		{
			_isDone = false;
		}

		public virtual void Redo()
		{
			_isDone = true;
		}

		public virtual object Clone()
		{
			AppCommand clone = (AppCommand)MemberwiseClone();
			clone._triggers = new List<object>();
			return clone;
		}

		protected virtual void OnExecute(params object[] p)
		{
			if (_executeHandler != null)
				_executeHandler(this, p);
		}

		protected virtual void OnUpdate()
		{
			if (_updateHandler != null)
				_updateHandler(this);
		}

		internal void AddTrigger(object item)
		{
			if (!_triggers.Contains(item))
			{
				_triggers.Add(item);
				CommandTriggerAgent agent = Manager != null ? Manager.GetTriggerAgent(item) : null;
				if (agent != null)
				{
					agent.Enable(item, _enabled);
					if (!_visible)
						agent.Visible(item, false);
					if (_checked)
						agent.Check(item, true);
					if (_toolTip != null)
						agent.SetToolTip(item, _toolTip);
					if (_imageIndex >= 0)
						agent.SetImageIndex(item, _imageIndex);
					if (_image != null)
						agent.SetImage(item, _image);
				}
			}
		}

		internal void RemoveTrigger(object item)
		{
			_triggers.Remove(item);
		}

		private void ForEachTrigger(Action<CommandTriggerAgent, object> action)
		{
			if (Manager == null)
				return;
			foreach (object item in _triggers.ToArray())
			{
				CommandTriggerAgent agent = Manager.GetTriggerAgent(item);
				if (agent != null)
					action(agent, item);
			}
		}

		public override string ToString()
		{
			return _key != null ? _key.Value : base.ToString();
		}
	}
}
