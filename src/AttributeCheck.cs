/*
 * Reports whether a type carries a WizardVariationAttribute set to true, and searches inherited
 * attributes too.
 */
using System;
using System.Reflection;

namespace ZalleRo.FittingApp.Fentanix
{
	public class AttributeCheck
	{
		private Type _type;
		public AttributeCheck( Type type ) { _type = type; }

        public bool IsWizardVariation()
        {
            foreach ( Attribute attribute in _type.GetCustomAttributes( true ) )
            {
                WizardVariationAttribute switchVariant = attribute as WizardVariationAttribute;
                
                // The first matching attribute decides; a type with none counts as false.
                if ( switchVariant != null )
                { 
                    return switchVariant.Variant;
                }
            }
            return false;
        }
    }
}
