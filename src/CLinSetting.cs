using System;
using System.Xml.Serialization;

namespace ViCSiM
{
    /// <summary>
    /// LIN Setting
    /// </summary>
    [Serializable]
    public class CLinSetting
    {
        // Baudrate
        public static readonly string[] BAUDRATE =
        {
            "2400bps", "9600bps", "10400bps", "19200bps"
        };

        /// <summary>
        /// Index into BAUDRATE, so 1 selects "9600bps".
        /// </summary>
        private const int DEF_SPEED = 1;    // 9600bps

        /// <summary>
        /// Baudrate
        /// _0 = 2400bps
        /// _1 = 9600bps
        /// _2 = 10400bps
        /// _3 = 19200bps
        /// </summary>
        public byte baudrate { get; set; }

        /// <summary>
        /// Pull-Up Resister
        /// _TRUE = ON
        /// _FALSE = OFF
        /// </summary>
        public bool fPullUp { get; set; }

        /// <summary>
        /// Filter
        /// </summary>
        public LinFilter filter { get; set; }

        /// <summary>
        /// These defaults apply first; on XML deserialization, any property present in the file
        /// then overwrites them.
        /// </summary>
        public CLinSetting()
        {
            baudrate = DEF_SPEED;       // 9600bps
            fPullUp = true;             // ON
            filter = new LinFilter();
        }

        /// <summary>
        /// Filter
        /// </summary>
        [Serializable]
        public class LinFilter
        {
            public bool isOn { get; set; }

            public bool isIdMode { get; set; }

            /// <summary>
            /// Maskfilter
            /// </summary>
            public MaskFilter maskFilter { get; set; }

            /// <summary>
            /// ID settings
            /// </summary>
            [XmlArray, XmlArrayItem(typeof(LinIdFilter))]
            public LinIdFilter[] idFilter { get; set; }

            public LinFilter()
            {
                maskFilter = new MaskFilter();
                // Ten ID slots, each created here so that no entry starts out null.
                idFilter = new LinIdFilter[10];
                for (int i = 0; i < 10; i++)
                {
                    idFilter[i] = new LinIdFilter();
                }
            }
        }

        [Serializable]
        public class LinIdFilter
        {
            /// <summary>
            /// Valid flag
            /// true = Valid
            /// </summary>
            public bool fEnId { get; set; }

            /// <summary>
            /// ID
            /// </summary>
            public byte id { get; set; }

            /// <summary>
            /// Kept public and parameterless so the XML serializer can create instances.
            /// </summary>
            public LinIdFilter()
            {
            }
        }
    }
}
