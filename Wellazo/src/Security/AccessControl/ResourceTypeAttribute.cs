/*
 * Marks a class, struct or interface as a resource type, passing its identifier and name to the
 * base.
 */
using System;
using Wellazo.Attributes;

namespace Wellazo.Security.AccessControl
{
	[AttributeUsage(AttributeTargets.Struct | AttributeTargets.Class | AttributeTargets.Interface)]
	public class ResourceTypeAttribute : TypeDeclareAttribute
	{
		public ResourceTypeAttribute(string guid, String name) : base(guid, name)
		{}
	}
}
