/*
 * Wraps a native HID library for devices that match one fixed vendor and product ID pair: it
 * counts and opens them, reads and writes raw byte buffers through pinned pointers, and queries
 * the device buffer sizes. A non-zero native result code is turned into an exception by
 * Marshal.ThrowExceptionForHR, except that Read and Write raise DeviceNotConnected for code 1167
 * instead. Read, Write, CloseDevice and the buffer queries all take a handle as returned by
 * OpenDevice, and the finalizer closes every handle that was ever opened.
 */
#region Using directives
using System;
using System.Collections;
using System.Runtime.InteropServices;
#endregion

namespace PXProg_HidWrap
{
	public class PX_CommWrapper
	{
		public delegate void DeviceNotConnectedDel(object sender, EventArgs e);

		private const uint HID_DEVICE_VENDOR_ID = 0x23A1;
		private const uint HID_DEVICE_PRODUCT_ID = 0x0102;
		/// <summary>
		/// Result code that Read and Write report through the DeviceNotConnected event rather than
		/// by throwing.
		/// </summary>
		private const int HID_NO_DEVICES_FOUND = 1167;
			 
		[DllImport("PXProg_Hid.dll", EntryPoint="GetPXDevicesCount")]
		static extern int GetPXDevicesCount(ref uint DeviceCount, uint VendorID, uint ProductID);

		[DllImport("PXProg_Hid.dll", EntryPoint="OpenPXDevice")]
		static extern int OpenPXDevice(uint DeviceNumber, ref uint Handle, uint VendorID, uint ProductID, ref uint buffers);

		[DllImport("PXProg_Hid.dll", EntryPoint = "GetPXWriteBufferSpace", SetLastError = true)]
		static extern int GetPXWriteBufferSpace(uint Handle, ref uint Size);

		[DllImport("PXProg_Hid.dll", EntryPoint = "GetPXReadBufferSpace", SetLastError = true)]
		static extern int GetPXReadBufferSpace(uint Handle, ref uint Size);

		[DllImport("PXProg_Hid.dll", EntryPoint = "ReadPXData", SetLastError = true)]
		static extern unsafe int ReadPXData(uint Handle, byte* Data, ulong* readSize); 

		[DllImport("PXProg_Hid.dll", EntryPoint = "WritePXData", SetLastError = true)]
		static extern unsafe int WritePXData(uint Handle, byte *Data, int size);

		[DllImport("PXProg_Hid.dll", EntryPoint = "ClosePXDevice", SetLastError = true)]
		static extern int ClosePXDevice(uint Handle);
		 
		/// <summary>
		/// Filled in by the native call through ref and returned by GetDevicesCount.
		/// </summary>
		private uint count;
		/// <summary>
		/// Holds every handle that OpenDevice opened successfully, so that the finalizer can close
		/// them.
		/// </summary>
		private ArrayList Handles;

		public PX_CommWrapper()
		{
			Handles = new ArrayList();
		}
		~PX_CommWrapper()
		{
			foreach (uint handle in Handles)
			{
				CloseDevice(handle);
			}
		}

		public uint GetDevicesCount()
		{
			int hres = GetPXDevicesCount(ref count, HID_DEVICE_VENDOR_ID, HID_DEVICE_PRODUCT_ID);
			// Zero means success, and any other code becomes an exception.
			if (hres != 0)
			{
				Marshal.ThrowExceptionForHR(hres);
			}
			return count;
		}


		public uint OpenDevice(uint DeviceNumber, ref uint buffers)
		{
			uint Handle = 0;
			// The native side writes both Handle and buffers, so the caller gets buffers back
			// through its ref argument.
			int hres = OpenPXDevice(DeviceNumber, ref Handle, HID_DEVICE_VENDOR_ID, HID_DEVICE_PRODUCT_ID, ref buffers);
			if (hres != 0)
			{
				Marshal.ThrowExceptionForHR(hres);
			}
			// The handle is stored only after a successful open, because a failed open has already
			// thrown.
			Handles.Add(Handle);
			return Handle;
		}


		public void CloseDevice(uint Handle)
		{
			int hres = ClosePXDevice(Handle);
			if (hres != 0)
			{
				Marshal.ThrowExceptionForHR(hres);
			}
		}



		public event DeviceNotConnectedDel DeviceNotConnected;

 

		//On Exit: Data = Data read from Device
		//         hres = Result Code, 0 = no error
		public unsafe int Read(uint Handle, ref byte[] Data, ref int hres)
		{
			ulong ReadSize = 0;


			// The array is pinned so the garbage collector cannot move it while native code writes
			// into it.
			fixed (byte* DataPtr = Data)
			{
				hres = ReadPXData(Handle, DataPtr, &ReadSize);
			}	//end fixed buffer	



			// The event fires only if a handler is attached, and ReadSize is still returned,
			// staying 0 unless the native call set it.
			if (hres == HID_NO_DEVICES_FOUND)  //special hres treatment
			{
				if (DeviceNotConnected != null)
				{
					DeviceNotConnected(this, new EventArgs());	
				}
			}	
			else if (hres != 0)
			{
				Marshal.ThrowExceptionForHR(hres);
			}

			// The native ulong length is narrowed to int for the caller.
			return (int)ReadSize;
		}	//end Read

 		public unsafe void Write(uint Handle, ref byte[] Data)
		{
			int hres = 0;
			// The whole array is always sent, so callers must size Data to exactly the bytes to
			// write.
			int size = Data.Length;

			fixed (byte* DataPtr = Data)
			{
				hres = WritePXData(Handle, DataPtr, size);
			}	//end fixed buffer	


			if (hres == HID_NO_DEVICES_FOUND)  //special hres treatment
			{
				if (DeviceNotConnected != null)
				{
					DeviceNotConnected(this, new EventArgs());	
				}
				
				return;
			}
			else if (hres != 0)
			{
				Marshal.ThrowExceptionForHR(hres);
			}
		}	//end Write

		public uint GetReadBufferLength(uint Handle)
		{
			uint	Size = 0;
			int		hres = GetPXReadBufferSpace(Handle, ref Size);
			if (hres != 0)
			{
				Marshal.ThrowExceptionForHR(hres);
			}

			return Size;
		}	//end GetReadBufferLength


		//return: the lenght of the device output buffer in bytes
		public uint GetWriteBufferLength(uint Handle)
		{
			uint 	Size = 0;
			int		hres = GetPXWriteBufferSpace(Handle, ref Size);
			if (hres != 0)
			{
				Marshal.ThrowExceptionForHR(hres);
			}

			return Size;
		}	//end GetWriteBufferLength


	}	//end class PX_CommWrapper

}	//end namespace PXProg_Hidwrap
