using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Adds a FeatureEnabledChanged event and an Init that takes a program selector, the selected
    /// side and left and right program nodes.
    /// </summary>
    public interface IModifierControlFrC : IModifierControl
    {
        event FeatureEnabledChangedEventHandler FeatureEnabledChanged;

        void Init(ProgramSelector programSelector, Side selectedSide, IProgramNode programLeft, IProgramNode programRight);
    }
}
