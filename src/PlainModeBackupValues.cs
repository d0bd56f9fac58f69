/*
 * Internal value struct with public fields for a program ID, beam former strength and two flags;
 * assigning it copies every field.
 */
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.FittingApp.Fentanix
{
    internal struct PlainModeBackupValues
    {
        public ushort ProgramID;
        public BeamFormerStrength BeamFormerStrength;
        public bool FrCEnabled;
        public bool HasMicModeOmni;
    }
}
