namespace Shared.Model.Types
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Describes the possible operations for use in conditions
    /// </summary>
    [Serializable]
    public enum OperatorType
    {
        /// <summary>
        /// Equal (A==B)
        /// </summary>
        [XmlEnum("Equal")]
        Equal,

        /// <summary>
        /// Not equal (A!=B)
        /// </summary>
        [XmlEnum("NotEqual")]
        NotEqual,

        /// <summary>
        /// Smaller than (A&lt;B)
        /// </summary>
        [XmlEnum("LessThan")]
        LessThan,

        /// <summary>
        /// Smaller than or equal (A&lt;=B)
        /// </summary>
        [XmlEnum("LessThanOrEqual")]
        LessThanOrEqual,

        /// <summary>
        /// Greater than (A>B)
        /// </summary>
        [XmlEnum("GreaterThan")]
        GreaterThan,

        /// <summary>
        /// Greater than or equal (A>=B)
        /// </summary>
        [XmlEnum("GreaterThanOrEqual")]
        GreaterThanOrEqual
    }
}
