using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Xunit;
using Xunit.Abstractions;

// WinForms under Mono: the tests that touch controls run one after another, on the one UI thread of UiThread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("ZalleRo.FittingApp.Fentanix.Tests.JobsFirstOrderer", "ZalleRo.FittingApp.Fentanix.Tests")]

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	internal static class AssemblySetup
	{
		/// <summary>
		/// Points the application-data folders at a temp dir and starts the module as the host does, before any test
		/// runs (a failed start is reported by each test's ModuleHost.Start).
		/// </summary>
		[ModuleInitializer]
		internal static void Initialize()
		{
			UiThread.Run(() => { });
			try { ModuleHost.Start(); }
			catch (Exception) { }
		}
	}

	/// <summary>
	/// Runs the start test first, on the screen that the start shows, then the tests of the jobs, and the form creation
	/// test last: the bare forms that it creates and disposes stay joined to the module's static events, as they would
	/// in no program.
	/// </summary>
	public class JobsFirstOrderer : ITestCollectionOrderer
	{
		public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
		{
			return testCollections.OrderBy(c => c.DisplayName.EndsWith("StartTests") ? -1 : c.DisplayName.EndsWith("FormCreationTests") ? 2
				: c.DisplayName.EndsWith("JobTests") ? 0 : 1).ThenBy(c => c.DisplayName);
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
