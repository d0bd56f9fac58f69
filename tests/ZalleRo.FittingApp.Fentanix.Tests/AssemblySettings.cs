using System.Runtime.CompilerServices;
using Xunit;

// WinForms under Mono: the tests that touch controls run one after another, on the one UI thread of UiThread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	internal static class AssemblySetup
	{
		/// <summary>Points the application-data folders at a temp dir and starts the module, as the host does, before any test runs.</summary>
		[ModuleInitializer]
		internal static void Initialize()
		{
			UiThread.Run(() => { });
			ModuleHost.Start();
		}
	}
}

namespace System.Runtime.CompilerServices
{
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	internal sealed class ModuleInitializerAttribute : Attribute
	{
	}
}
