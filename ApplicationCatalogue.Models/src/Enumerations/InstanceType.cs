/*
 * Environment kinds used by the server, database and web site models. Each carries Font Awesome
 * class names, and the value names form BaseApplication's RequiredServers property suffixes. Only
 * MixedEnvironments and Utility also set a display name.
 */
using MVC.Utilities.Attributes;

namespace ApplicationCatalogue.Models.Enumerations
{
	public enum InstanceType
	{
		[EnumValueDisplay(StyleName = "fa-regular fa-question")]Unknown = 0,
		[EnumValueDisplay(StyleName = "fa-regular fa-code-branch")]Development = 1,
		[EnumValueDisplay(StyleName = "fa-regular fa-flask-vial")]Test = 2,
		[EnumValueDisplay(StyleName = "fa-regular fa-chart-user")]UAT = 3,
		[EnumValueDisplay(StyleName = "fa-regular fa-industry-windows")]Production = 4,
		[EnumValueDisplay(Name = "Mixed Environments", StyleName = "fa-regular fa-blender")]MixedEnvironments = 5,
		[EnumValueDisplay(Name = "Utility", StyleName = "fa-regular fa-utility-pole")]Utility = 6
	}
}
