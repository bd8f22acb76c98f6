/*
 * Module kinds as bit flags: Default is POSModule | BackOfficeModule, which is 3. All adds
 * AdministrationModule for 7, and Unspecified adds TemplateHandling for 15.
 */
using System;

namespace Rallerel.Herkules.SharedInterfaces.Modules
{
	[Flags]
	public enum ModuleType : int
	{
		None = 0,
		POSModule			= 1,

		BackOfficeModule	= 2,

		AdministrationModule = 4,

		Default = POSModule | BackOfficeModule,

		All = Default | AdministrationModule,

		TemplateHandling = 8,

		Unspecified = All | TemplateHandling,
	}
}
