// Stand-in for the platform's information model of an accessory: its type and version and its setting groups.
using System;

namespace ZalleRo.AppPlatform.IAcP.InfoModel
{
	public interface IAccessory
	{
		AccTypeVersion TypeId { get; }
		object GetFirstGroupSupportingInterface(Type featureInterface);
	}
}
