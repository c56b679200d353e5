/*
 * Exception that holds the name of a type with no known mapping; TypeFactory.FromType throws it
 * when it finds no factory method.
 */
namespace Backbone.Utilities.NhcExceptions
{
	public class UnknownTypeException : NhcException
	{
		public UnknownTypeException(string typeName) : base(NhcExceptionId.UnknownTypeException)
		{
			TypeName = typeName;
		}

		[PublishAsParameter]
		public string TypeName { get; private set; }

		public override string ToString()
		{
			return string.Format("Could not find type {0}.", TypeName);
		}
	}
}
