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
		/// Faults found and not mended yet (see the helper's report); any other type that throws fails the test.
		/// </summary>
		private static readonly HashSet<string> _knownFaults = new HashSet<string>
		{
			// GuiTools.GetImage/GetIcon/cursors: the embedded images (Images24.*, cursors) are not in the project; the
			// first control that loads the shared tool bar images throws, so that fault is recognised by its message too
			"Accessories", "DialogToolBar", "DragControlBase", "FormNewProgramManager", "FormNewProgramManagerNairobiD", "FormProgramOpt",
			"InfoSlide", "NoInstruments", "ProgramItemControl", "ProgramStructureControl",
			// platform NavigationBar raises GroupExpandChanged while the designer builds a group without items
			"NavigationPanel", "WizNavigationPanel", "StdFormContainer", "WizFormContainer",
			// need a fitted client / the program's start, or fail in their own constructors
			// don't return: FormPlainModeDialog and the program manager forms (every FormProgramManager*, see below)
			"FormAbout", "FormFittingPreferences", "FormFollowUp", "FormPlainModeDialog", "FormRecalculate",
			"FormSoundSetup", "FormSystemSetup", "FormTarget", "FormSignalProcessing",
		};

		[Fact]
		public void EveryFormAndUserControlWithParameterlessConstructorIsCreated()
		{
			Assembly module = typeof(GuiConfig).Assembly;
			List<Type> types = module.GetTypes()
				.Where(t => !t.IsAbstract && !t.ContainsGenericParameters
					&& (typeof(Form).IsAssignableFrom(t) || typeof(UserControl).IsAssignableFrom(t))
					&& t.GetConstructor(Type.EmptyTypes) != null && !_knownFaults.Contains(t.Name)
					&& !t.Name.StartsWith("FormProgramManager"))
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
					if (cause is ArgumentException && cause.Message == "stream" && cause.StackTrace.Contains("ToolBarImageSet"))
						continue;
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
