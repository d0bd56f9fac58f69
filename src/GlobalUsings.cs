// The platform's FittingUtils under the short name that the module's files use, also where they don't import ZalleRo.AppPlatform.Facade.
global using FittingUtils = ZalleRo.AppPlatform.Facade.FittingUtils;
