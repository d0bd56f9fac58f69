/*
 * Holds the user's tube, shell and receiver choice; AcousticParamsInfo reads it to work out the
 * vent category and to decide which ranges to offer.
 */
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix
{
	public class CurrentSelectionInfo
	{
		private bool _isSlimTube;
		private bool _isShell;
        /// <summary>
        /// The constructor always overwrites this Invalid initializer.
        /// </summary>
        private Receiver _receiver = Receiver.Invalid;

		public CurrentSelectionInfo(bool isSlim,  bool isShell, Receiver rec)
		{
			_isSlimTube = isSlim;
			_isShell = isShell;
            _receiver = rec;
		}

		public bool IsSlimTube
		{
			get{ return _isSlimTube; }
		}

		public bool IsShell
		{
			get { return _isShell; }
		}

        public Receiver Receiver
		{
			get { return _receiver; }
		}
	}
}
