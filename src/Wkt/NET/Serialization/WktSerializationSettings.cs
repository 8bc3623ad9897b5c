using System;
using Wkt.NET.Enum;
using Wkt.NET.Linq;
using Wkt.NET.Utilities;
using System.Runtime.CompilerServices;

namespace Wkt.NET.Serialization
{
    /// <summary>
    /// Settings used when serializing to WKT.
    /// </summary>
    public partial class WktSerializationSettings
    {
        /// <summary>
        /// Format provider.
        /// </summary>
        private IFormatProvider formatProvider = WktValue.DefaultProvider;

        /// <summary>
        /// Array serialization type mode.
        /// </summary>
        private ArraySerializeType arraySerializeType;

        /// <summary>
        /// Array seperator for wkt value.
        /// </summary>
        private string arraySeparator = ",";

        /// <summary>
        /// Node seperator.
        /// </summary>
        private string nodeSeparator = ",";

        /// <summary>
        /// Gets or sets format provider used for serializing values.
        /// </summary>
        public IFormatProvider FormatProvider
        {
            // Stores whatever is assigned, null included; nothing is validated here.
            get
            {
                return formatProvider;
            }

            set
            {
                formatProvider = value;
            }
        }

        /// <summary>
        /// Gets or sets array serialization type mode. This can be set to Values, forcing all subnodes for the array to be serialized with values only.
        /// </summary>
        public ArraySerializeType ArraySerializeType
        {
            // Set to Values, every subnode of an array is written with values only.
            get
            {
                return arraySerializeType;
            }

            set
            {
                arraySerializeType = value;
            }
        }

        /// <summary>
        /// Gets or sets array seperator for values inside an array.
        /// </summary>
        public string ArraySeparator
        {
            // Written between values inside an array; any string, null included, is accepted as
            // is.
            get
            {
                return arraySeparator;
            }

            set
            {
                arraySeparator = value;
            }
        }

        /// <summary>
        /// Gets or sets node seperator for values.
        /// </summary>
        public string NodeSeparator
        {
            // Written between nodes; stored without checks, like the other settings.
            get
            {
                return nodeSeparator;
            }

            set
            {
                nodeSeparator = value;
            }
        }

        /// <summary>
        /// Create default settings.
        /// </summary>
        /// <returns>Default serialization settings.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static WktSerializationSettings CreateDefaultSettings()
        {
            // Each call returns a new instance, so changing one settings object does not affect
            // others; both separators start as "," and the provider as the invariant culture.
            return new WktSerializationSettings();
        }
    }
}
