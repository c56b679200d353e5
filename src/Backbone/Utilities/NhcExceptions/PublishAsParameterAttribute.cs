/*
 * Marker attribute for properties only; the exceptions here put it on their data properties.
 */
using System;

namespace Backbone.Utilities.NhcExceptions
{
	[AttributeUsage(AttributeTargets.Property)]
	public class PublishAsParameterAttribute : Attribute
	{
	}
}
