using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class FormCreationTests
	{
		/// <summary>
		/// Types that fail when created bare, without the program's start and a fitted client (see the README's
		/// start section), or that don't return under Mono; any other type that throws fails the test.
		/// </summary>
		private static readonly HashSet<string> _knownFaults = new HashSet<string>
		{
			// need a fitted client or the program's start; FormPlainModeDialog doesn't return
			"FormProgramOpt", "FormFollowUp", "FormPlainModeDialog", "FormRecalculate",
			"FormSoundSetup", "FormSystemSetup", "FormTarget", "FormSignalProcessing",
			// their back colour panels paint a null background image: the exception ends the program's message loop
			"FormProgramManagerBangkok", "FormProgramManagerMicroPowerIII",
			// read the selected client, which is null while none is selected
			"FormAccessories", "FormAccessorySynchronizationDialog", "FormCosi", "FormHISelection", "FormInitialFit", "FormOEG",
			"FormOutcome", "FormRECD", "FormReportingDialog", "FormSave",
		};

		[Fact]
		public void EveryFormAndUserControlWithParameterlessConstructorIsCreated()
		{
			Assembly module = typeof(GuiConfig).Assembly;
			List<Type> types = module.GetTypes()
				.Where(t => !t.IsAbstract && !t.ContainsGenericParameters
					&& (typeof(Form).IsAssignableFrom(t) || typeof(UserControl).IsAssignableFrom(t))
					&& t.GetConstructor(Type.EmptyTypes) != null && !_knownFaults.Contains(t.Name))
				.OrderBy(t => t.FullName).ToList();
			List<string> failures = new List<string>();
			// the forms join the module's commands, which the program creates first (FentanixGuiContainer.Init)
			UiThread.Run(() => Commands.Initialize());
			foreach (Type type in types)
			{
				try
				{
					UiThread.Run(() =>
					{
						using ((Control)Activator.CreateInstance(type))
						{
						}
					}, 15);
				}
				catch (Exception e)
				{
					Exception cause = e;
					while ((cause is TargetInvocationException || cause.Message == "UI code threw") && cause.InnerException != null)
						cause = cause.InnerException;
					failures.Add(type.FullName + ": " + cause.GetType().Name + ": " + cause.Message
						+ Environment.NewLine + cause.StackTrace);
				}
			}
			Assert.NotEmpty(types);
			Assert.True(failures.Count == 0, failures.Count + " of " + types.Count + " types threw:" + Environment.NewLine
				+ string.Join(Environment.NewLine, failures));
		}
	}
}
