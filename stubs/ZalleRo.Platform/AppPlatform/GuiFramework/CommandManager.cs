// Stand-in for the platform's command manager: registers commands under their keys, binds trigger
// items to them, runs posted commands and the update handlers when the application is idle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.GuiFramework
{
	public class CommandManager : IDisposable
	{
		private readonly CommandCollection _commands = new CommandCollection();
		private readonly Dictionary<Type, CommandTriggerAgent> _agents = new Dictionary<Type, CommandTriggerAgent>();
		private readonly Queue<KeyValuePair<IAppCommand, object[]>> _posted = new Queue<KeyValuePair<IAppCommand, object[]>>();
		private readonly List<CommandKey> _disabledByManager = new List<CommandKey>();
		private bool _inIdle;
		private bool _disposed;
		private readonly System.Threading.Thread _thread = System.Threading.Thread.CurrentThread;

		/// <summary>Raised before a command's handler runs.</summary>
		public event ExecuteHandler CommandExecuting;

		/// <summary>Raised after a command's handler has run.</summary>
		public event ExecuteHandler CommandExecuted;

		public CommandManager()
		{
			IdleProcessingEnabled = true;
			RegisterTriggerAgent(typeof(System.Windows.Forms.Button), new ButtonCommandTriggerAgent());
			RegisterTriggerAgent(typeof(System.Windows.Forms.ComboBox), new ComboBoxCommandTriggerAgent());
			Application.Idle += Application_Idle;
		}

		public CommandCollection Commands
		{
			get { return _commands; }
		}

		/// <summary>While false, Idle neither runs posted commands nor updates the commands.</summary>
		public bool IdleProcessingEnabled { get; set; }

		#region Commands

		public void AddCommand(IAppCommand cmd)
		{
			AppCommand appCommand = cmd as AppCommand;
			if (appCommand != null)
				appCommand.Manager = this;
			_commands.Add(cmd);
		}

		public IAppCommand AddCommand(CommandKey key, ExecuteHandler executeHandler, UpdateHandler updateHandler)
		{
			AppCommand cmd = new AppCommand(key, executeHandler, updateHandler);
			AddCommand(cmd);
			return cmd;
		}

		public void RemoveCommand(CommandKey key)
		{
			IAppCommand cmd = _commands[key];
			if (cmd == null)
				return;
			AppCommand appCommand = cmd as AppCommand;
			if (appCommand != null)
			{
				foreach (object item in appCommand.TriggerItems)
					RemoveTriggerItem(key, item);
			}
			_commands.Remove(key);
		}

		/// <summary>Disables every command whose key is not in the list; RestorePreviouslyDisabledCommands enables them again.</summary>
		public void DisableUnavailableCommands(List<CommandKey> availableCommands)
		{
			foreach (IAppCommand cmd in _commands)
			{
				if (!availableCommands.Contains(cmd.Key) && cmd.Enabled)
				{
					cmd.Enabled = false;
					_disabledByManager.Add(cmd.Key);
				}
			}
		}

		public void RestorePreviouslyDisabledCommands()
		{
			foreach (CommandKey key in _disabledByManager)
			{
				IAppCommand cmd = _commands[key];
				if (cmd != null)
					cmd.Enabled = true;
			}
			_disabledByManager.Clear();
		}

		internal void OnCommandExecuting(IAppCommand cmd, object[] p)
		{
			if (CommandExecuting != null)
				CommandExecuting(cmd, p);
		}

		internal void OnCommandExecuted(IAppCommand cmd, object[] p)
		{
			if (CommandExecuted != null)
				CommandExecuted(cmd, p);
		}

		#endregion

		#region Triggers

		public void RegisterTriggerAgent(Type itemType, CommandTriggerAgent agent)
		{
			_agents[itemType] = agent;
		}

		internal CommandTriggerAgent GetTriggerAgent(object item)
		{
			for (Type type = item.GetType(); type != null; type = type.BaseType)
			{
				CommandTriggerAgent agent;
				if (_agents.TryGetValue(type, out agent))
					return agent;
			}
			return null;
		}

		public void AddTriggerItem(CommandKey key, object item)
		{
			IAppCommand cmd = _commands[key];
			if (cmd == null || item == null)
				return;
			CommandTriggerAgent agent = GetTriggerAgent(item);
			if (agent != null)
				agent.TriggerAdded(item, cmd);
			AppCommand appCommand = cmd as AppCommand;
			if (appCommand != null)
				appCommand.AddTrigger(item);
		}

		public void AddTriggerItems(CommandKey key, object[] items)
		{
			foreach (object item in items)
				AddTriggerItem(key, item);
		}

		public void RemoveTriggerItem(CommandKey key, object item)
		{
			IAppCommand cmd = _commands[key];
			if (cmd == null || item == null)
				return;
			CommandTriggerAgent agent = GetTriggerAgent(item);
			if (agent != null)
				agent.TriggerRemoved(item, cmd);
			AppCommand appCommand = cmd as AppCommand;
			if (appCommand != null)
				appCommand.RemoveTrigger(item);
		}

		public void RemoveTriggerItems(CommandKey key, object[] items)
		{
			foreach (object item in items)
				RemoveTriggerItem(key, item);
		}

		#endregion

		#region Posting and idle processing

		/// <summary>Queues the command; it runs at the next idle processing.</summary>
		public void PostCommand(CommandKey key, params object[] p)
		{
			IAppCommand cmd = _commands[key];
			if (cmd != null)
				PostCommand(cmd, p);
		}

		public void PostCommand(IAppCommand cmd, params object[] p)
		{
			AppCommand appCommand = cmd as AppCommand;
			if (appCommand != null && appCommand.Manager == null)
				appCommand.Manager = this;
			_posted.Enqueue(new KeyValuePair<IAppCommand, object[]>(cmd, p));
		}

		/// <summary>Queues a one-off command that runs the given handler.</summary>
		public void PostCommand(CommandKey key, ExecuteHandler executeHandler, params object[] p)
		{
			PostCommand(new AppCommand(key, executeHandler, null), p);
		}

		/// <summary>Runs the posted commands, then the update handlers of all commands.</summary>
		public void Idle()
		{
			if (_disposed || _inIdle || !IdleProcessingEnabled)
				return;
			_inIdle = true;
			try
			{
				while (_posted.Count > 0 && IdleProcessingEnabled)
				{
					KeyValuePair<IAppCommand, object[]> posted = _posted.Dequeue();
					posted.Key.Execute(posted.Value);
				}
				foreach (IAppCommand cmd in _commands.ToArray())
				{
					if (!_disabledByManager.Contains(cmd.Key))
						cmd.Update();
				}
			}
			finally
			{
				_inIdle = false;
			}
		}

		/// <summary>Runs the idle processing now instead of waiting for the application to become idle.</summary>
		public void KickIdle()
		{
			Idle();
		}

		/// <summary>As on Windows, where Application.Idle is raised per thread: only the creating thread's idle time counts.</summary>
		private void Application_Idle(object sender, EventArgs e)
		{
			if (System.Threading.Thread.CurrentThread == _thread)
				Idle();
		}

		#endregion

		public void Dispose()
		{
			if (_disposed)
				return;
			_disposed = true;
			Application.Idle -= Application_Idle;
			_posted.Clear();
		}

		/// <summary>The registered commands, by key.</summary>
		public class CommandCollection : IEnumerable<IAppCommand>
		{
			private readonly Dictionary<CommandKey, IAppCommand> _items = new Dictionary<CommandKey, IAppCommand>();
			private readonly List<IAppCommand> _order = new List<IAppCommand>();

			public IAppCommand this[CommandKey key]
			{
				get
				{
					IAppCommand cmd;
					return key != null && _items.TryGetValue(key, out cmd) ? cmd : null;
				}
			}

			public int Count
			{
				get { return _order.Count; }
			}

			public bool Contains(CommandKey key)
			{
				return key != null && _items.ContainsKey(key);
			}

			internal void Add(IAppCommand cmd)
			{
				Remove(cmd.Key);
				_items[cmd.Key] = cmd;
				_order.Add(cmd);
			}

			internal void Remove(CommandKey key)
			{
				IAppCommand cmd;
				if (key != null && _items.TryGetValue(key, out cmd))
				{
					_items.Remove(key);
					_order.Remove(cmd);
				}
			}

			internal IAppCommand[] ToArray()
			{
				return _order.ToArray();
			}

			public IEnumerator<IAppCommand> GetEnumerator()
			{
				return _order.GetEnumerator();
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
		}
	}
}
