/*
 * Event data holding personal-data records as an array, so handlers read one or many records the
 * same way.
 */
using System;

namespace ZalleRo.FittingApp.Fentanix
{
    public class PatientsEventArgs : EventArgs
    {
        public PatientsEventArgs(AppFramework.BusinessTypes.IPersonalData pd)
        {
            // A single record is wrapped in a one-element array.
            _pds=new AppFramework.BusinessTypes.IPersonalData[]{pd};
        }

        public PatientsEventArgs(AppFramework.BusinessTypes.IPersonalData[] pds)
        {
            // The caller's array reference is kept as-is.
            _pds = pds;
        }

        private readonly AppFramework.BusinessTypes.IPersonalData[] _pds;
        public AppFramework.BusinessTypes.IPersonalData[] PersonalData
        {
            get { return _pds; }
        }
    }
}
