// Platform types and namespaces under the short names that the module's files use, also where they don't import them.
global using FittingUtils = ZalleRo.AppPlatform.Facade.FittingUtils;
global using ListEntry = ZalleRo.AppPlatform.Gui.ListEntry;
global using GUIResource = ZalleRo.AppFramework.GUIResource;
global using CommonTools = ZalleRo.AppFramework.Utils.CommonTools;
global using AppEnvironment = ZalleRo.AppFramework.Utils.AppEnvironment;
global using ComponentManagement = ZalleRo.AppFramework.Utils.ComponentManagement;
global using GuiOption = ZalleRo.AppPlatform.Gui.GuiOption;
global using MainFormManager = ZalleRo.AppPlatform.GuiFramework.MainFormManager;
global using HIManager = ZalleRo.AppPlatform.HIManager;
