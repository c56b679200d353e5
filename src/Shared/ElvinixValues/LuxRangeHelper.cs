/*
 * Builds a fixed table of 101 slider steps, numbered 0 to 100, each paired with a value. It does
 * this by scaling a list of fractions by one constant. The table is computed once in the
 * constructor and exposed through SliderRanges. LuxMapping is the plain pair of value and step
 * that both lists use.
 */
using System.Collections.Generic;

namespace Shared.ElvinixValues
{
    /// <summary>
    /// Each instance builds its own copy of the table when it is constructed.
    /// </summary>
    public class LuxRangeHelper
    {
        public LuxRangeHelper()
        {
            CalculateMappings();
        }

        /// <summary>
        /// Entries are stored in step order, so the list index equals the Step value.
        /// </summary>
        public List<LuxMapping> SliderRanges { get; private set; }

        private void CalculateMappings()
        {
            // Replaced with a new list, so calling this again would not add duplicates.
            SliderRanges = new List<LuxMapping>();
            List<LuxMapping> conversions = GetConversionMappings();
            // Every fraction is multiplied by this one factor. For example, step 1 gives 0.0001 ×
            // 25852.28 ≈ 2.585, and step 100 gives 0.9661 × 25852.28 ≈ 24975.9.
            double lastConversion = 25852.280844155845;
            foreach (LuxMapping c in conversions)
            {
                // Step is copied unchanged. Only Value is scaled, and step 0 stays at value 0.
                SliderRanges.Add(new LuxMapping() { Value = c.Value * lastConversion, Step = c.Step });
            }
        }

        /// <summary>
        /// Holds the unscaled fractions. Each step has exactly one entry, and the value grows with
        /// the step from 0 up to 0.9661, which is below 1.
        /// </summary>
        private List<LuxMapping> GetConversionMappings()
        {
            // Built fresh on every call. It is read only by CalculateMappings.
            return new List<LuxMapping>()
            {
                new LuxMapping { Value = 0, Step = 0 },
                new LuxMapping { Value = 0.0001, Step = 1 },
                new LuxMapping { Value = 0.00015, Step = 2 },
                new LuxMapping { Value = 0.0002, Step = 3 },
                new LuxMapping { Value = 0.0003, Step = 4 },
                new LuxMapping { Value = 0.0004, Step = 5 },
                new LuxMapping { Value = 0.0005, Step = 6 },
                new LuxMapping { Value = 0.0006, Step = 7 },
                new LuxMapping { Value = 0.0007, Step = 8 },
                new LuxMapping { Value = 0.0008, Step = 9 },
                new LuxMapping { Value = 0.001, Step = 10 },
                new LuxMapping { Value = 0.0011, Step = 11 },
                new LuxMapping { Value = 0.0013, Step = 12 },
                new LuxMapping { Value = 0.0014, Step = 13 },
                new LuxMapping { Value = 0.0016, Step = 14 },
                new LuxMapping { Value = 0.0018, Step = 15 },
                new LuxMapping { Value = 0.002, Step = 16 },
                new LuxMapping { Value = 0.0022, Step = 17 },
                new LuxMapping { Value = 0.0024, Step = 18 },
                new LuxMapping { Value = 0.0026, Step = 19 },
                new LuxMapping { Value = 0.0029, Step = 20 },
                new LuxMapping { Value = 0.0032, Step = 21 },
                new LuxMapping { Value = 0.0035, Step = 22 },
                new LuxMapping { Value = 0.0038, Step = 23 },
                new LuxMapping { Value = 0.0041, Step = 24 },
                new LuxMapping { Value = 0.0045, Step = 25 },
                new LuxMapping { Value = 0.0049, Step = 26 },
                new LuxMapping { Value = 0.0053, Step = 27 },
                new LuxMapping { Value = 0.0057, Step = 28 },
                new LuxMapping { Value = 0.0062, Step = 29 },
                new LuxMapping { Value = 0.0067, Step = 30 },
                new LuxMapping { Value = 0.0073, Step = 31 },
                new LuxMapping { Value = 0.0079, Step = 32 },
                new LuxMapping { Value = 0.0085, Step = 33 },
                new LuxMapping { Value = 0.0092, Step = 34 },
                new LuxMapping { Value = 0.0099, Step = 35 },
                new LuxMapping { Value = 0.0107, Step = 36 },
                new LuxMapping { Value = 0.0115, Step = 37 },
                new LuxMapping { Value = 0.0124, Step = 38 },
                new LuxMapping { Value = 0.0133, Step = 39 },
                new LuxMapping { Value = 0.0144, Step = 40 },
                new LuxMapping { Value = 0.0155, Step = 41 },
                new LuxMapping { Value = 0.0166, Step = 42 },
                new LuxMapping { Value = 0.0179, Step = 43 },
                new LuxMapping { Value = 0.0192, Step = 44 },
                new LuxMapping { Value = 0.0207, Step = 45 },
                new LuxMapping { Value = 0.0222, Step = 46 },
                new LuxMapping { Value = 0.0239, Step = 47 },
                new LuxMapping { Value = 0.0257, Step = 48 },
                new LuxMapping { Value = 0.0276, Step = 49 },
                new LuxMapping { Value = 0.0296, Step = 50 },
                new LuxMapping { Value = 0.0318, Step = 51 },
                new LuxMapping { Value = 0.0341, Step = 52 },
                new LuxMapping { Value = 0.0367, Step = 53 },
                new LuxMapping { Value = 0.0393, Step = 54 },
                new LuxMapping { Value = 0.0422, Step = 55 },
                new LuxMapping { Value = 0.0453, Step = 56 },
                new LuxMapping { Value = 0.0486, Step = 57 },
                new LuxMapping { Value = 0.0522, Step = 58 },
                new LuxMapping { Value = 0.0560, Step = 59 },
                new LuxMapping { Value = 0.0600, Step = 60 },
                new LuxMapping { Value = 0.0644, Step = 61 },
                new LuxMapping { Value = 0.0691, Step = 62 },
                new LuxMapping { Value = 0.0741, Step = 63 },
                new LuxMapping { Value = 0.0795, Step = 64 },
                new LuxMapping { Value = 0.0852, Step = 65 },
                new LuxMapping { Value = 0.0914, Step = 66 },
                new LuxMapping { Value = 0.0980, Step = 67 },
                new LuxMapping { Value = 0.1050, Step = 68 },
                new LuxMapping { Value = 0.1126, Step = 69 },
                new LuxMapping { Value = 0.1208, Step = 70 },
                new LuxMapping { Value = 0.1295, Step = 71 },
                new LuxMapping { Value = 0.1388, Step = 72 },
                new LuxMapping { Value = 0.1488, Step = 73 },
                new LuxMapping { Value = 0.1595, Step = 74 },
                new LuxMapping { Value = 0.1710, Step = 75 },
                new LuxMapping { Value = 0.1833, Step = 76 },
                new LuxMapping { Value = 0.1964, Step = 77 },
                new LuxMapping { Value = 0.2106, Step = 78 },
                new LuxMapping { Value = 0.2257, Step = 79 },
                new LuxMapping { Value = 0.2419, Step = 80 },
                new LuxMapping { Value = 0.2593, Step = 81 },
                new LuxMapping { Value = 0.2779, Step = 82 },
                new LuxMapping { Value = 0.2978, Step = 83 },
                new LuxMapping { Value = 0.3192, Step = 84 },
                new LuxMapping { Value = 0.3421, Step = 85 },
                new LuxMapping { Value = 0.3666, Step = 86 },
                new LuxMapping { Value = 0.3929, Step = 87 },
                new LuxMapping { Value = 0.4211, Step = 88 },
                new LuxMapping { Value = 0.4513, Step = 89 },
                new LuxMapping { Value = 0.4837, Step = 90 },
                new LuxMapping { Value = 0.5183, Step = 91 },
                new LuxMapping { Value = 0.5555, Step = 92 },
                new LuxMapping { Value = 0.5953, Step = 93 },
                new LuxMapping { Value = 0.6379, Step = 94 },
                new LuxMapping { Value = 0.6836, Step = 95 },
                new LuxMapping { Value = 0.7326, Step = 96 },
                new LuxMapping { Value = 0.7850, Step = 97 },
                new LuxMapping { Value = 0.8413, Step = 98 },
                new LuxMapping { Value = 0.9015, Step = 99 },
                new LuxMapping { Value = 0.9661, Step = 100 }
            };
        }
    }
    /// <summary>
    /// A mutable pair used both for the unscaled fractions and for the scaled slider entries.
    /// </summary>
    public class LuxMapping
    {
        public LuxMapping()
        {
        }
        /// <summary>
        /// Holds the fraction in the conversion list and the scaled result in SliderRanges.
        /// </summary>
        public double Value { get; set; }
        /// <summary>
        /// The slider position, from 0 to 100.
        /// </summary>
        public int Step { get; set; }
    }
}
