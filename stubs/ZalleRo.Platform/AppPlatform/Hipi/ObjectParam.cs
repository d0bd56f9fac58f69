// Stand-in for the platform's parameter of a feature whose value is a structured object.
namespace ZalleRo.AppPlatform.Hipi
{
	public class ObjectParam : IParam
	{
		public ObjectParam(string name, object value)
		{
			Name = name;
			Value = value;
		}

		public string Name { get; private set; }
		public object Value { get; set; }

		public override string ToString()
		{
			return System.Convert.ToString(Value);
		}
	}
}
