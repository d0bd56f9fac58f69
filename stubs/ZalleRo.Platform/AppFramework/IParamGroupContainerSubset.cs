// Stand-in for the platform's container of parameter groups, searched by the interface a group supports.
using System;

namespace ZalleRo.AppFramework
{
	public interface IParamGroupContainerSubset
	{
		object GetFirstGroupSupportingInterface(Type featureInterface);
	}
}
