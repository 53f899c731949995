/*
 * Groups the device's channel settings, two CAN and two LIN, and defines MaskFilter, the
 * mask-and-ID entry used by the CAN filter, which starts enabled.
 */
using System;
using System.Xml.Serialization;

namespace ViCSiM
{
	[Serializable]
	public class MaskFilter
	{
		public bool fEnMask { get; set; }
		public uint mask { get; set; }
		public uint id { get; set; }
		public MaskFilter()
		{
			this.fEnMask = true;
		}
	}


	[Serializable]
	public class CDeviceSetting
	{
		[XmlArray]
		[XmlArrayItem( typeof( CCanSetting ) )]
		public CCanSetting[] CanSetting;
		[XmlArray]
		[XmlArrayItem( typeof( CLinSetting ) )]
		public CLinSetting[] LinSetting;

		public CDeviceSetting()
		{
			CanSetting = new CCanSetting[2];
			for( int i = 0; i < 2; i++ )
			{
				CanSetting[i] = new CCanSetting();
			}

			LinSetting = new CLinSetting[2];
			for( int i = 0; i < 2; i++ )
			{
				LinSetting[i] = new CLinSetting();
			}
		}

		/// <summary>
		/// The mode goes only to the CAN settings; the LIN settings are built as in the
		/// parameterless constructor.
		/// </summary>
		public CDeviceSetting( CCmnDef.Mode mode )
		{
			CanSetting = new CCanSetting[2];
			for( int i = 0; i < 2; i++ )
			{
				CanSetting[i] = new CCanSetting( mode );
			}

			LinSetting = new CLinSetting[2];
			for( int i = 0; i < 2; i++ )
			{
				LinSetting[i] = new CLinSetting();
			}
		}
	}
}
