// Stand-in for the platform's hearing instrument id composed of the product id and its configured options.
namespace ZalleRo.AppPlatform.Hipi
{
	public class ComposedHiid
	{
		private readonly string _id;
		private readonly string[] _options;

		public ComposedHiid(string id) : this(id, new string[0])
		{
		}

		public ComposedHiid(string id, string[] options)
		{
			_id = id;
			_options = options ?? new string[0];
		}

		public string Id { get { return _id; } }
		public string[] Options { get { return _options; } }

		public override string ToString()
		{
			return _options.Length == 0 ? _id : _id + "+" + string.Join("+", _options);
		}
	}
}
