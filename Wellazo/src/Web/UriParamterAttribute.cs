/*
 * Property-only attribute carrying one settable name string, supplied through its constructor.
 */
using System;

namespace Wellazo.Web
{
	[AttributeUsage(AttributeTargets.Property)]
	public class UriParamterAttribute: Attribute
	{
		public string Name { get; set; }
		public UriParamterAttribute(string name)
		{
			Name = name;
		}	
	}
}
