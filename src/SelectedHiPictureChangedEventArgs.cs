/*
 * Event data pairing a side with an image, both fixed at construction.
 */
namespace ZalleRo.FittingApp.Fentanix
{
	using System;
	using System.Drawing;
	using AppFramework = ZalleRo.AppFramework;

	public class SelectedHiPictureChangedEventArgs : EventArgs
	{
		private AppFramework.Side _side = AppFramework.Side.NotSet;
		private Image _hiImage;

		public SelectedHiPictureChangedEventArgs (AppFramework.Side side, Image hiImage)
		{
			// Stores the image reference without checking or copying it, so Image may be null.
			_hiImage = hiImage;
			_side = side;
		}

		public Image Image
		{
			get { return _hiImage; }
		}

		public AppFramework.Side Side
		{
			get { return _side; }
		}
	}
}
