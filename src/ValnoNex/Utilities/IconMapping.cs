/*
 * One serializable icon mapping entry, pairing an ElvinixId with an IconId.
 */
namespace ValnoNex.Utilities
{
    // used for serializer
    public class IconMapping
    {
        public string ElvinixId { get; set; }

        public string IconId { get; set; }
    }
}
