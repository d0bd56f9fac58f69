using System;
using System.IO;
using Xunit;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class SettingsTests
	{
		[Fact]
		public void SettingIsWrittenToTheFileAndReadBackAfterReload()
		{
			Assert.StartsWith(UiThread.HomeDir, GuiConfig.FilePath);
			GuiConfig.FittingLoggingMaxLogSizeMB = 37;
			GuiConfig.HISelectionDisplayUnit = GuiConfig.HISelectionDisplayUnits.RealEar;

			GuiConfig.InitializeIpfgPreferences();

			Assert.True(File.Exists(GuiConfig.FilePath));
			Assert.Equal(37, GuiConfig.FittingLoggingMaxLogSizeMB);
			Assert.True(GuiConfig.IsHISelectionDisplayUnit(GuiConfig.HISelectionDisplayUnits.RealEar));
		}

		[Fact]
		public void DetailedLevelChangeIsSignalledOnlyWhenTheValueChanges()
		{
			int raised = 0;
			EventHandler handler = (s, e) => raised++;
			GuiConfig.FittingEnableDetailedLevelChanged += handler;
			try
			{
				bool value = !GuiConfig.FittingEnableDetailedLevel;
				GuiConfig.FittingEnableDetailedLevel = value;
				GuiConfig.FittingEnableDetailedLevel = value;
				Assert.Equal(1, raised);
			}
			finally
			{
				GuiConfig.FittingEnableDetailedLevelChanged -= handler;
			}
		}

		[Fact]
		public void DontShowAnswersAreForgottenAndOtherSettingsKept()
		{
			GuiConfig.DontShowMPOChangedMessage = true;
			GuiConfig.CompanyName = "Acme";

			GuiConfig.ClearDontShowMessageFlags();
			GuiConfig.InitializeIpfgPreferences();

			Assert.False(GuiConfig.DontShowMPOChangedMessage);
			Assert.Equal("Acme", GuiConfig.CompanyName);
		}

		[Fact]
		public void UnreadableSettingsFileCountsAsEmptyAndIsRewritten()
		{
			GuiConfig.CompanyName = "Acme";
			File.WriteAllText(GuiConfig.FilePath, "<GuiConfig><setting");

			GuiConfig.InitializeIpfgPreferences();

			Assert.Equal(String.Empty, GuiConfig.CompanyName);
			GuiConfig.CompanyName = "Beta";
			GuiConfig.InitializeIpfgPreferences();
			Assert.Equal("Beta", GuiConfig.CompanyName);
		}
	}
}
