// Platform types under the short names that the module's files use, also where they don't import their namespace.
global using FittingUtils = ZalleRo.AppPlatform.Facade.FittingUtils;
global using ListEntry = ZalleRo.AppFramework.ListEntry;
