/*
 * Makes shallow copies by reflection. ShallowClone creates a new instance through the runtime
 * type's parameterless constructor, public or not, and then CopyPropertiesTo copies the instance
 * fields from source to target. Despite the name, it copies fields, which includes
 * compiler-generated property backing fields. Referenced objects are shared, not duplicated.
 */
using System;
using System.Reflection;
using Backbone.Utilities.NhcExceptions;

namespace Backbone.Utilities
{
	public static class ObjectExtensions
	{
		public static T ShallowClone<T>(this T source) where T : class
		{
			if (source == null)
			{
				return null;
			}

			ConstructorInfo readConstructor = source.GetType().GetConstructor(
				BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (readConstructor == null)
			{
				throw new CloneNeedsParameterlessConstructorException(source.GetType());
			}

			var copy = readConstructor.Invoke(null) as T;
			source.CopyPropertiesTo(copy);
			return copy;
		}

		public static void CopyPropertiesTo<T>(this T source, T target)
		{
			// The runtime types must be equal, not just compatible, so every field read from
			// source also exists on target; a derived-type target is rejected.
			if (ReferenceEquals(null, target) || ReferenceEquals(null, source) || source.GetType() != target.GetType())
			{
				throw new InvalidCopyPropertiesTargetException(ReferenceEquals(source, null) ? null : source.GetType(),
				                                               ReferenceEquals(target, null) ? null : target.GetType());
			}

			CopyFieldsCore(source.GetType(), source, target);
		}

		private static void CopyFieldsCore<T>(Type type, T source, T target)
		{
			// GetFields leaves out private fields declared in base classes, so the recursion on
			// BaseType below picks them up. Inherited public and protected fields are visited
			// again at each level, which only writes the same value again.
			FieldInfo[] sourceProperties = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.FlattenHierarchy);

			foreach (FieldInfo sourcePropertyInfo in sourceProperties)
			{
				sourcePropertyInfo.SetValue(target, sourcePropertyInfo.GetValue(source));
			}

			if (type.BaseType != null)
			{
				CopyFieldsCore(type.BaseType, source, target);
			}
		}
	}
}
