// Stand-in for a parameter of a registered fitting-logging upload.
namespace ZalleRo.AppServices.ServiceAccess.FLogServices.UploadRegistrationService
{
	public class UploadParameterEntityType
	{
		public UploadParameterEntityType(string name, string value)
		{
			Name = name;
			Value = value;
		}

		public string Name { get; }
		public string Value { get; }
	}
}
