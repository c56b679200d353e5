using System.Linq;
using System.Reflection;

namespace Backbone.Utilities
{
    /// <summary>
    /// Base of the enums written as classes: each value is a static field of the derived type, and
    /// ToString gives the name of the field that holds this instance.
    /// </summary>
    public abstract class ClassBasedEnum<T> where T : ClassBasedEnum<T>
    {
        public override string ToString()
        {
            var field = GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
                                 .Concat(typeof(T).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                                 .FirstOrDefault(f => typeof(T).IsAssignableFrom(f.FieldType) && ReferenceEquals(f.GetValue(null), this));
            return field != null ? field.Name : base.ToString();
        }
    }
}
