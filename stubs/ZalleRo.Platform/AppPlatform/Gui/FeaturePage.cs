// Stand-in for the platform's page of a feature selector.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class FeaturePage : Panel
	{
	}
}
