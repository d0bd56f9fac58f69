// Stand-in for the platform's feature of a hearing instrument (a group of parameters of a program or the device).
using System;

namespace ZalleRo.AppPlatform.Hipi
{
	public interface IHIFeature
	{
		Type FeatureType { get; }
		string Name { get; }
		string HIFeatureID { get; }
		bool Enabled { get; set; }
	}
}
