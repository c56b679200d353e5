/*
 * Reflective factory. On first use it scans the assembly that declares TObject for exported
 * concrete types assignable to TObject. It pairs each type with the public method on the concrete
 * subclass whose return type is exactly that type, and caches the pairs. FromType then calls the
 * matching method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Backbone.Utilities.NhcExceptions;
using Backbone.Utilities.Elinq;

namespace Backbone.Utilities
{
	public abstract class TypeFactory<TObject> : ITypeFactory<TObject>
	{
		private Dictionary<Type, MethodInfo> _factoryMethodMap;

		protected TypeFactory()
		{
		}

		public TObject FromType(Type type)
		{
			if (_factoryMethodMap == null)
			{
				BuildFactoryMethodMap();
			}

			if (_factoryMethodMap != null && _factoryMethodMap.ContainsKey(type))
			{
				// Invoke passes no arguments, so each mapped method must take no parameters.
				return (TObject) (_factoryMethodMap[type].Invoke(this, null));
			}

			// Also thrown for a subclass of a mapped type, because the lookup matches exact Type
			// keys only.
			throw new UnknownTypeException(type.Name);
		}

		private void BuildFactoryMethodMap()
		{
			Type tObjectType = typeof (TObject);
			var exportedTypes = tObjectType.Assembly.GetExportedTypes();

			var nonAbstractSubclassOfT =
				exportedTypes.Where(t => t.IsAbstract == false && tObjectType.IsAssignableFrom(t));
			var constructMethodsMatchingReturnType = from method in GetType().GetMethods()
			                                         join type in nonAbstractSubclassOfT on method.ReturnType equals type
			                                         select new {Type = type, MethodInfo = method};

			_factoryMethodMap = new Dictionary<Type, MethodInfo>();
			// Dictionary.Add throws if two public methods return the same type.
			constructMethodsMatchingReturnType.ForEach(m => _factoryMethodMap.Add(m.Type, m.MethodInfo));
		}
	}
}
