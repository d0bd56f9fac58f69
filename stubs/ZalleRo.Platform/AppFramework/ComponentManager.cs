// Stand-in for the platform's component manager. It knows the facade component; other components
// are registered by the parts that provide them.
using System;
using System.Collections.Generic;
using ZalleRo.AppFramework.Utils.ComponentManagement;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.AppFramework
{
	public class ComponentManager : IComponentManager
	{
		private static readonly ComponentManager _theManager = new ComponentManager();

		private readonly Dictionary<string, Func<IComponent>> _factories = new Dictionary<string, Func<IComponent>>(StringComparer.OrdinalIgnoreCase);
		private readonly Dictionary<string, IComponent> _components = new Dictionary<string, IComponent>(StringComparer.OrdinalIgnoreCase);
		private readonly IConfigurationCollection _chinookSettings = new ConfigurationCollection();
		private readonly IConfigurationCollection _systemSettings = new ConfigurationCollection();
		private readonly GlobalBusinessStateManager _globalBusinessStateManager = new GlobalBusinessStateManager();

		private ComponentManager()
		{
			_factories["Facade"] = () => new FacadeInstance();
			_factories["Catalog"] = () => new CatalogComponent();
		}

		public static ComponentManager TheManager
		{
			get { return _theManager; }
		}

		public IConfigurationCollection ChinookSettings
		{
			get { return _chinookSettings; }
		}

		public IConfigurationCollection SystemSettings
		{
			get { return _systemSettings; }
		}

		public GlobalBusinessStateManager GlobalBusinessStateManager
		{
			get { return _globalBusinessStateManager; }
		}

		/// <summary>Makes a component known under a name, so that GetComponent can create it.</summary>
		public void RegisterComponent(string componentName, Func<IComponent> factory)
		{
			_factories[componentName] = factory;
		}

		public bool ComponentExists(string componentName)
		{
			if (_factories.ContainsKey(componentName))
				return true;
			foreach (string key in _components.Keys)
				if (key.StartsWith(componentName + "/", StringComparison.OrdinalIgnoreCase))
					return true;
			return false;
		}

		public IComponent GetComponent(string componentName)
		{
			return GetComponent(componentName, componentName, null, true);
		}

		public IComponent GetComponent(string componentName, string instanceName, object parameter, bool create)
		{
			IComponent component;
			string key = componentName + "/" + instanceName;
			if (_components.TryGetValue(key, out component))
				return component;
			Func<IComponent> factory;
			if (!create || !_factories.TryGetValue(componentName, out factory))
				return null;
			component = factory();
			component.Init();
			_components[key] = component;
			return component;
		}
	}
}
