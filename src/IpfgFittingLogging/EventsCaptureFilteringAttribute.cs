/*
 * Marks a class with two independent flags, Exclude and ExtProviders, both false unless set as
 * named arguments; it applies once per class and is not inherited.
 */
using System;

namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class EventsCaptureFilteringAttribute : Attribute
    {
        bool exclude;
        bool extProviders;

        public EventsCaptureFilteringAttribute()
        {
        }

        public bool ExtProviders
        {
            get { return extProviders; }
            set { extProviders = value; }
        }

        public bool Exclude
        {
            get { return exclude; }
            set { exclude = value; }
        }
    }
}
