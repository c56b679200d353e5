/*
 * Declares creation of a TObject from a Type given at run time.
 */
using System;

namespace Backbone.Utilities
{
    public interface ITypeFactory<TObject>
    {
        TObject FromType(Type type);
    }
}
