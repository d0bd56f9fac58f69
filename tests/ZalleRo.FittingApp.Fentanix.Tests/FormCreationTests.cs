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
		[Fact]
		public void EveryFormAndUserControlWithParameterlessConstructorIsCreated()
		{
			Assembly module = typeof(GuiConfig).Assembly;
			List<Type> types = module.GetTypes()
				.Where(t => !t.IsAbstract && !t.ContainsGenericParameters
					&& (typeof(Form).IsAssignableFrom(t) || typeof(UserControl).IsAssignableFrom(t))
					&& t.GetConstructor(Type.EmptyTypes) != null)
				.OrderBy(t => t.FullName).ToList();
			List<string> failures = new List<string>();
			UiThread.Run(() =>
			{
				foreach (Type type in types)
				{
					try
					{
						using ((Control)Activator.CreateInstance(type))
						{
						}
					}
					catch (Exception e)
					{
						Exception cause = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
						failures.Add(type.FullName + ": " + cause.GetType().Name + ": " + cause.Message
							+ Environment.NewLine + cause.StackTrace);
					}
				}
			}, 120);
			Assert.NotEmpty(types);
			Assert.True(failures.Count == 0, failures.Count + " of " + types.Count + " types threw:" + Environment.NewLine
				+ string.Join(Environment.NewLine, failures));
		}
	}
}
