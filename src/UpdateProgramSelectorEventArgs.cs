/*
 * Carries a program selector ID as event data, set once by the constructor and read back through
 * the read-only SelectorID property.
 */
using System;

using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.FittingApp.Fentanix
{
    public class UpdateProgramSelectorEventArgs : EventArgs
    {
        /// <summary>
        /// The only constructor always overwrites this 255 initializer with its argument.
        /// </summary>
        private ProgramSelectorID _selector = (ProgramSelectorID)255;
        public UpdateProgramSelectorEventArgs(ProgramSelectorID selector)
        {
            _selector = selector;
        }

        public ProgramSelectorID SelectorID
        {
            get { return _selector; }
        }
    }
}
