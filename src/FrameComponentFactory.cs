/*
 * Creates FrameComponent instances for the GUI category under a single implementor hint;
 * CreateComponent ignores the instance name and creation data.
 */
using System;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.Utils.ComponentManagement;

namespace ZalleRo.FittingApp.Fentanix
{
  /// <summary>
  /// Use this class to create your component.
  /// </summary>
  public class FrameComponentFactory : IComponentFactory
  {
		#region IComponentFactory Members

		public ComponentCategory Category
		{
			get { return ComponentCategory.GUI; }
		}

	  /// <summary>
	  /// Declared const so it can serve as the switch case label; GetSupportedImplementors
	  /// advertises the same string.
	  /// </summary>
	  public const string ComponentHint = "FentanixGuiContainer"; 
		public string[] GetSupportedImplementors() 
		{
			return new String[] { ComponentHint };
		}

		public IComponent CreateComponent(string instanceName, string sImplementorHint, object objCreationData) 
		{

			switch (sImplementorHint) 
			{
				case ComponentHint:
					return new FrameComponent();
				// Any other hint, including null, throws.
				default:
					throw new ChinookBaseException( "Invalid component \"{0}\".", sImplementorHint );
			}
		}

	#endregion
  }
}
