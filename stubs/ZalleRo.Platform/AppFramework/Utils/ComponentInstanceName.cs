// Stand-in for the platform's names of component instances (one programming interface component per side).
namespace ZalleRo.AppFramework.Utils
{
	public sealed class ComponentInstanceName
	{
		public static readonly ComponentInstanceName HipLeft = new ComponentInstanceName("HipLeft");
		public static readonly ComponentInstanceName HipRight = new ComponentInstanceName("HipRight");

		private readonly string _name;

		private ComponentInstanceName(string name)
		{
			_name = name;
		}

		public static implicit operator string(ComponentInstanceName name)
		{
			return name == null ? null : name._name;
		}

		public override string ToString()
		{
			return _name;
		}
	}
}
