using System;
using System.IO;
using System.Security;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;
using System.Media;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using FileTypeAndIcon;
using FileTypeAndIcon.Thumbnail;

namespace DesktopDockUI.Helpers.Shell
{
	/// <summary>
	/// Wraps a shell item ID list as a native pointer plus a managed copy of its bytes. Only memory
	/// allocated by the byte-array constructor is freed in Dispose.
	/// </summary>
	public class Pidl : IDisposable
	{
		private byte[] _PidlData = null;
		private bool NoFreePidl = false;
		private IntPtr _Pidl = IntPtr.Zero;

		private Int32 _Size = 0;

		public Pidl(byte[] PidlData)
		{
			// Constructs a Pidl from the passed byte array. A new Pidl is allocated
			// that is returned

			// *** No Pidl passed - nothing to do
			if (PidlData == null || PidlData.Length == 0)
				return;

			// On any failure all three fields are reset together, so Valid reads false rather than
			// leaving a half-built instance.
			try
			{
				_Size = PidlData.Length;
				_Pidl = Marshal.AllocCoTaskMem(_Size);
				_PidlData = PidlData;
	
				Marshal.Copy(_PidlData,0,_Pidl,_Size);
			}
			catch(Exception)
			{
				_Size = 0;
				_Pidl = IntPtr.Zero;
				_PidlData = null;
			}
		}


		/// <summary>
		/// Borrows the caller's pointer and copies its bytes; a Size below 1 leaves an invalid
		/// instance.
		/// </summary>
		public Pidl(IntPtr Pidl,Int32 Size)
		{
			// Constructs a Pidl from a native IntPtr pointer and Size

			// *** No Pidl passed - nothing to do
			if (Size < 1 )
				return;

			_Size = Size;    
			_Pidl = Pidl;



			_PidlData = new byte[_Size];

			// *** No Free here - since we copied the pointer only
			// *** it's up to the original creator to deallocate
			NoFreePidl = true;

			// *** Attach the bytes to the bytearray
			try
			{				
				Marshal.Copy(_Pidl,_PidlData,0,_Size);
			}
			catch(Exception)
			{
				_Size = 0;
				_Pidl = IntPtr.Zero;	
				_PidlData = null;
			}
		}

	 
		public IntPtr PidlPtr
		{
			get { return _Pidl;}
		}

		/// <summary>
		/// Raw Pidl Data Byte array
		/// </summary>
		public byte[] PidlData
		{
			get { return _PidlData;}
		}

		/// <summary>
		/// Size of the Pidl
		/// </summary>
		public Int32 Size
		{
			get { return _Size;}
		}
	

		/// <summary>
		/// Determines whether this is a valid pidl or not
		/// </summary>
		public bool Valid
		{
			get 
			{
				return _Pidl != IntPtr.Zero && _PidlData != null && _Size > 0;
			}
		}


		/// <summary>
		/// Clean up the CoTaskMemory that was allocated when this object was
		/// constructed.
		/// </summary>
		public void Dispose()
		{
			// *** Allow to call this function multiple times
			try
			{
			if (!NoFreePidl && _Pidl != IntPtr.Zero)
				Marshal.FreeCoTaskMem(_Pidl);
			}
			catch(Exception)
			{
				// Ignore free errors here
			}
			// Clearing the pointer makes a second Dispose free nothing, and Valid turns false even
			// though the byte copy remains.
			_Pidl = IntPtr.Zero;
		}


		
		[XmlIgnore]
		public String PidlDataSerialized
		{
			get
			{
				if (!this.Valid)
					return "";
			
				try
				{
					String Serializeddata=null;
					MemoryStream ms = new MemoryStream();
					
					XmlSerializer xs = new XmlSerializer(typeof(byte[]));
					XmlTextWriter xtw = new XmlTextWriter(ms,Encoding.UTF8);

					xs.Serialize(xtw,this.PidlData);
					// Strips the XML wrapper so only the base64 text remains, e.g. bytes 1,2,3
					// give "AQID". An invalid instance yields an empty string; a serialization
					// error yields null.
					ms = (MemoryStream) xtw.BaseStream;
										
					Serializeddata = (new UTF8Encoding()).GetString(ms.ToArray());

					if (Serializeddata.IndexOf("<base64Binary>") >= 0)
						Serializeddata = Serializeddata.Substring(Serializeddata.IndexOf("<base64Binary>")+"<base64Binary>".Length);

					if (Serializeddata.IndexOf("</base64Binary>") >= 0)
						Serializeddata = Serializeddata.Substring(0,Serializeddata.IndexOf("</base64Binary>"));

					return Serializeddata;
				}
				catch(Exception)
				{
					return null;
				}
			}
		}
        
	}
}
