using System;
using System.Reflection;

namespace ViCSiM.Tests
{
	static class TestEnv
	{
		/// <summary>
		/// The test runner's app domain under Mono has no separator at the end of its base
		/// directory, unlike the program's own; CUsbCtrl appends the driver name to it.
		/// </summary>
		public static void FixAppBase()
		{
			AppDomain domain = AppDomain.CurrentDomain;
			if (!domain.BaseDirectory.EndsWith("/") && !domain.BaseDirectory.EndsWith("\\"))
			{
				var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(domain, null);
				setup.ApplicationBase = domain.BaseDirectory + "/";
			}
		}
	}
}
