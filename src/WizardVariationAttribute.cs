/*
 * Attribute holding one boolean flag that AttributeCheck reads to mark a type as a wizard
 * variation.
 */
using System;

namespace ZalleRo.FittingApp.Fentanix
{
	public class WizardVariationAttribute : Attribute
	{
		public WizardVariationAttribute( bool variant )
		{
			_variant = variant;
		}

		public bool Variant
		{
			get { return _variant; }
			set { _variant = value; }
		}

		private bool _variant;
	}
}
