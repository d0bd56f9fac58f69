// Stand-in for the platform's range of an enumeration parameter: the allowed names, each with its byte code.
using System.Collections.Generic;

namespace ZalleRo.AppPlatform.Hipi
{
	public interface IEnumValueRange : IValueRange
	{
		List<string> Values { get; }
		string DefaultValue { get; set; }
		int Length { get; }
		bool IsInRange(string value);
		bool IsContainedIn(IEnumValueRange other);
		byte GetByte(string value);
		void Add(string value, byte code);
		void Remove(string value);
	}
}
