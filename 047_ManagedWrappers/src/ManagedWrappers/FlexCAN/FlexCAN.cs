using System;
using System.Runtime.InteropServices;

namespace ManagedWrappers.FlexCAN
{
	public sealed class FlexCAN
	{
		#region Timing Definitions
		
		// versions with which regular users will not need to deal with 
		private struct TimingRequirements
		{
			public byte Tseg1;
			public byte Tseg2;
			public byte SyncJumpWidth;
			public byte Prescaler;
		}
		#endregion

		#region Receive FIFO ID Filtering

		/// <summary>
		///	Available ID filter table formats within the module
		/// </summary>
		public enum MCR_ID_Formats
		{
			/// <summary>
			///	Up to 128 standard filter table entries
			/// </summary>
			FORMAT_A,
			/// <summary>
			///	Up to 256 extended filter table entries
			/// </summary>
			FORMAT_B,
			/// <summary>
			///	Up to 512 standard filter table entries
			/// </summary>
			FORMAT_C,
			/// <summary>
			///	10 standard and 10 extended filter table entries
			/// </summary>
			FORMAT_D
		};


		/// <summary>
		/// Each entry is six 32-bit fields (24 bytes). The boolean flags travel as 0 or 1 words
		/// rather than as managed bools.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		struct NativeIdTableEntry
		{
			[FieldOffset(0)]
			public uint Remote2;
			[FieldOffset(4)]
			public uint RemoteMask2;
			[FieldOffset(8)]
			public uint Extended2;
			[FieldOffset(12)]
			public uint ExtendedMask2;
			[FieldOffset(16)]
			public uint Id;
			[FieldOffset(20)]
			public uint IdMask;
		}
		
		/// <summary>
		/// The driver fills Format and Count and reads or writes Count entries at Buffer.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		struct NativeIdTable
		{
			[FieldOffset(0)]
			public MCR_ID_Formats Format;
			[FieldOffset(4)]
			public int Count;
			[FieldOffset(8)]
			public IntPtr Buffer;
		}
		#endregion

		/// <summary>
		/// Returned error codes from READ/WRITE/TRANSFER operations
		/// </summary>
		public enum ReturnValues
		{
			ERROR_SUCCESS = 0,
			ERROR_INVALID_DATA = 13,
			ERROR_INVALID_PARAMETER = 87,
			ERROR_INSUFFICIENT_BUFFER = 122,
			ERROR_MORE_DATA = 234,
			ERROR_TIMEOUT = 1460
		};

		uint port;

		private bool initialized;
		
		// user can dynamically change the source address of CAN packets sent from this device
		public uint SourceAddress = 0x80;

		/// <summary>
		/// Public counters that this class never updates; callers own their values.
		/// </summary>
		public uint CountMsnLevelFIFO = 0, CountMsnReceived = 0;

		#region Class Initialization and Deallocation

		public FlexCAN(int index, byte sourceAddress)
		{
			port = (uint)index;
			// The port is opened before the source address is stored. If FlexCANInit fails, the
			// object still exists with Initialized false.
			InitPort();
			// Until this line runs, SourceAddress holds its default of 0x80.
			SourceAddress = sourceAddress;
		}

		/// <summary>
		/// Open the port for communication
		/// </summary>
		public void InitPort()
		{
			// Initialized mirrors only the result of FlexCANInit; later driver failures do not
			// change it.
			Initialized = FlexCANInit(port);
		}
		/// <summary>
		/// Close the CAN port
		/// </summary>
		public void DeinitPort()
		{
			FlexCANDeinit(port);
            Initialized = false;
		}

		/// <summary>
		/// Ensures the API is closed on the port
		/// </summary>
		~FlexCAN()
		{
			// Runs on finalization, but only closes the port if this instance still holds it open.
			if (Initialized)
			{
				FlexCANDeinit(port);
			}
		}
		#endregion
		
		#region Class Properties

		/// <summary>
		///	true if the port is initialized, false otherwise
		/// </summary>
		public bool Initialized
		{
			get { return initialized; }
			private set { initialized = value; }
		}
		/// <summary>
		///	If true, the reception FIFO is used, if false, the standard mailbox reception method is used
		/// </summary>
		public bool FIFOEnabled
		{
			get
			{
				bool ret = false;
				// ret is preset to false, so if the driver call fails the property reads false
				// rather than an unset value. The same holds for the other mode getters.
				FlexCANFIFOEnabled(port, out ret);
				return ret;
			}
			set
			{
				// The new value is passed by ref but any value the driver writes back is
				// discarded. Setter failures are not reported.
				FlexCANEnableFIFO(port, ref value);
			}
		}
		/// <summary>
		/// If true, the module receives its own messages
		/// </summary>
		public bool ReceiveOwn
		{
			get
			{
				bool ret = false;
				FlexCANReceiveOwnEnabled(port, out ret);
				return ret;
			}
			set
			{
				FlexCANEnableReceiveOwn(port, ref value);
			}
		}
		/// <summary>
		/// If true, the module uses 8 time quanta to sample a bit
		/// </summary>
		public bool Oversample
		{
			get
			{
				bool ret = false;
				FlexCANOversampleEnabled(port, out ret);
				return ret;
			}
			set
			{
				FlexCANEnableOversample(port, ref value);
			}
		}
		/// <summary>
		/// If true, the module's transmitter is off and it only receives messages
		/// </summary>
		public bool ListenOnly
		{
			get
			{
				bool ret = false;
				FlexCANListenOnlyEnabled(port, out ret);
				return ret;
			}
			set
			{
				FlexCANEnableListenOnly(port, ref value);
			}
		}
		/// <summary>
		/// If true, the module is running in loopback mode (transmitted messages are received into the module)
		/// </summary>
		public bool Loopback
		{
			get
			{
				bool ret = false;
				FlexCANLoopbackEnabled(port, out ret);
				return ret;
			}
			set
			{
				FlexCANEnableLoopback(port, ref value);
			}
		}
		/// <summary>
		/// If true, the 16-bit timer is incremented and reset not only by the timer but also by the measured CAN transmissions
		/// </summary>
		public bool TimerSync
		{
			get
			{
				bool ret = false;
				FlexCANTimerSyncEnabled(port, out ret);
				return ret;
			}
			set
			{
				FlexCANEnableTimerSync(port, ref value);
			}
		}
		/// <summary>
		/// Get or set the CAN transceiver's bit rate
		/// </summary>
		public int Bitrate
		{
			get
			{
				// A result of -1 means the driver call failed, not a real bit rate.
				int ret = -1;
				UInt32	bitrate;

				if (FlexCANGetBitrate(port, out bitrate))
				{
					ret = (int)bitrate;
				}

				return ret;
			}
			set
			{
				// Negative values wrap to large unsigned numbers in this cast.
				UInt32 newValue = (UInt32)value;
				FlexCANSetBitrate(port, ref newValue);
			}
		}
		/// <summary>
		///	Get or set the CAN part's clock frequency
		/// </summary>
		public int ClockFrequency
		{
			get
			{
				// A result of -1 means the driver call failed.
				int ret = -1;
				UInt32	clockFrequency;

				if (FlexCANGetClockFreq(port, out clockFrequency))
				{
					ret = (int)clockFrequency;
				}

				return ret;
			}
			set
			{
				uint newValue = (uint) value;
				FlexCANSetClockFreq(port, ref newValue);
			}
		}

		/// <summary>
		///	Get or set the receive FIFO ID filtering table
		/// </summary>
		public IDTable IdTable
		{
			get
			{
				int i;
				IDTable rTable = null;
				NativeIdTable	table;
				table.Count = 0;
				table.Buffer = IntPtr.Zero;

				// retrieve the ID table filter structure from the API
				if (FlexCANGetIDTable(port, out table))
				{
					// allocate a region of unmanaged memory to receive the ID table entries
					table.Buffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NativeIdTableEntry))*table.Count);

					// fetch the ID table from the DLL
					if(FlexCANGetIDTable(port, out table))
					{
						// The table is built with Count default entries before the format check.
						// For FORMAT_D, entries are not unpacked, and the idFormat setter inside
						// the constructor cuts the array to zero entries.
						rTable = new IDTable(table.Format, table.Count);

						// entries are only unpacked for formats A, B and C
						bool knownFormat = true;
						switch(table.Format)
						{
							case MCR_ID_Formats.FORMAT_A:	// Up to 128 standard filter table entries
								break;
							case MCR_ID_Formats.FORMAT_B:	// Up to 256 extended filter table entries
								break;
							case MCR_ID_Formats.FORMAT_C:	// Up to 512 standard filter table entries
								break;
							case MCR_ID_Formats.FORMAT_D:	// 10 standard and 10 extended filter table entries
							default:
								knownFormat = false;
								break;
						}

						if (knownFormat)
						{
							// marshal the array of structures copying it it to a managed structure
							NativeIdTableEntry temp = new NativeIdTableEntry();
							long ptr = table.Buffer.ToInt64();
							for(i = 0; i < table.Count; i++)
							{
								temp = (NativeIdTableEntry)Marshal.PtrToStructure((IntPtr)ptr, typeof(NativeIdTableEntry));
								ptr += Marshal.SizeOf(temp);

								rTable.idTable[i].Extended = (temp.Extended2 != 0);
								rTable.idTable[i].ExtendedMask = (temp.ExtendedMask2 != 0);
								rTable.idTable[i].Remote = (temp.Remote2 != 0);
								rTable.idTable[i].RemoteMask = (temp.RemoteMask2 != 0);
								rTable.idTable[i].ID = temp.Id;
								rTable.idTable[i].IDMask = temp.IdMask;
							}
						}
					}

					// finished retrieving the ID table, deallocate the unmanaged memory
					Marshal.FreeHGlobal(table.Buffer);
				}

				return rTable;
			}
			set
			{
				int i; long ptr;
				NativeIdTable	table = new NativeIdTable();
				NativeIdTableEntry temp = new NativeIdTableEntry();

				// build API ID Table structure from the application layer structure
				table.Format = value.idFormat;
				table.Count = value.idTable.Length;
				// One 24-byte block per entry, written in array order. The driver learns the
				// format from table.Format.
				table.Buffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NativeIdTableEntry))*table.Count);
				
				// write the API ID Table entries to unmanaged memory
				ptr = table.Buffer.ToInt64();
				for(i = 0; i < value.idTable.Length; i++)
				{
					temp.Extended2 = (uint)(value.idTable[i].Extended? 1 : 0);
					temp.ExtendedMask2 = (uint)(value.idTable[i].ExtendedMask? 1 : 0);
					temp.Remote2 = (uint)(value.idTable[i].Remote? 1 : 0);
					temp.RemoteMask2 = (uint)(value.idTable[i].RemoteMask? 1 : 0);
					temp.Id = value.idTable[i].ID;
					temp.IdMask = value.idTable[i].IDMask;

					Marshal.StructureToPtr(temp, (IntPtr)ptr, false);
					ptr += Marshal.SizeOf(temp);
				}

				FlexCANSetIDTable(port, ref table);
			}
		}
		#endregion

		#region Read/Write Commands

		/// <summary>
		///	Read a remote CAN packet
		/// </summary>
		public ReturnValues RequestFrame(byte priority, ref bool extendedFrame, ref UInt32 ID, out ushort timeStamp, ref byte[] data, int timeout, UInt32 IDMask)
		{
			// Only this path passes remote = true, so only it gets the received ID, frame type and
			// data copied back to the caller.
			return RWCommand(true, false, priority, ref extendedFrame, ref ID, out timeStamp, ref data, timeout, IDMask);
		}

		/// <summary>
		///	Set the CAN part to automatically transmit data on the response of a remote packet received that
		///	matches the ID and IDMask specified
		/// </summary>
		public ReturnValues WriteOnRx(byte priority, bool extendedFrame, UInt32 ID, out ushort timeStamp, byte[] data, int timeout, UInt32 IDMask)
		{
			// extendedFrame, ID and data are by-value parameters here, so anything RWCommand
			// writes back through ref stays local.
			return RWCommand(false, true, priority, ref extendedFrame, ref ID, out timeStamp, ref data, timeout, IDMask);
		}

		/// <summary>
		///	Write a CAN packet as soon as possible (put to the back of queue if other messages are already queued for transmission)
		/// </summary>
		public ReturnValues WriteFrame(byte priority, bool extendedFrame, UInt32 ID, byte[] data, int timeout)
		{
			ushort ts;
			// Copies are passed by ref so RWCommand's write-back cannot change anything the caller
			// sees.
			bool tempEF = extendedFrame;
			UInt32 tempID = ID;
			return RWCommand(false, false, priority, ref tempEF, ref tempID, out ts, ref data, timeout, 0);
		}
		
		/// <summary>
		/// Transmit request PGN
		/// </summary>
		/// <param name="Pgn">PGN to request</param>
		/// <returns>Return error code</returns>
		public ReturnValues WriteFrame(UInt32 Pgn, byte DataLength, byte[] Data)
		{
			ushort ts;
			// Parameter-group frames always use the 29-bit extended identifier.
			bool tempEF = true;
			// Identifier layout is priority in bits 26 to 28, the PGN shifted up 8 bits, and the
			// source address in the low byte. With Pgn 0x1F010, SourceAddress 0x80 and priority 6,
			// the ID is 0x19F01080.
			UInt32 tempID = (Pgn << 8) | SourceAddress;

			// 6 << 26 places priority 6 in the top three bits of the 29-bit identifier
			// (0x18000000).
			const UInt32 REQUEST = 6 << 26;
			tempID |= REQUEST;


			// Priority 0 here is the mailbox transmit priority of the packet, not the priority
			// bits already placed in the identifier. The timeout is 100.
			return RWCommand(false, false, (byte)0, ref tempEF, ref tempID, out ts, ref Data, 100, 0);
		}
		
		/// <summary>
		/// Transmit Nmea2K sentence
		/// </summary>
		/// <param name="Pgn">PGN to request</param>
		/// <param name="Command">Nam2K sentence command as defined for the Pgn</param>
		/// <param name="Message">Message as defined for the Pgn</param>
		/// <param name="ShortParam">Parameter which fits to byte size</param>
		/// <param name="LongParam">Parameter which is greater than byte size</param>
		/// <returns>Return error code</returns>
		public ReturnValues WriteFrame(UInt32 Pgn, byte Command, byte Message, byte ShortParam, UInt32 LongParam)
		{
			ushort ts;
			bool tempEF = true;
			UInt32 tempID = (Pgn << 8) | SourceAddress;

			const UInt32 REQUEST = 6 << 26;
			tempID |= REQUEST;

			// An 8-byte payload. LongParam fills bytes 4 to 7 in the byte order of BitConverter,
			// which is the host's byte order.
			byte[] Data = new Byte[8];
			Data[0] = 30;
			Data[1] = Command;
			Data[2] = Message;
			Data[3] = ShortParam;
			Array.Copy(BitConverter.GetBytes(LongParam), 0, Data, 4, sizeof(UInt32));

			return RWCommand(false, false, (byte)0, ref tempEF, ref tempID, out ts, ref Data, 100, 0);
		}
		
		/// <summary>
		/// Transmit request PGN
		/// </summary>
		/// <param name="PgnRequest">PGN to request</param>
		/// <returns>Return error code</returns>
		public ReturnValues WriteFrame(UInt32 PgnRequest, byte DA)
		{
	byte	NA_PRI;
	UInt32	ID, Id2;
	byte[] Data;

	bool Ex = true;

	
			NA_PRI	= 6;
            // The request parameter group 0xEA is combined with the destination address DA. With
            // DA 0xFF this gives 0xEAFF.
            Id2			=  (UInt32)(0xEA << 8 | DA); // Address Field
			// SourceAddress goes in the low byte. With SourceAddress 0x80, 0xEAFF becomes
			// 0xEAFF80, and priority 6 then makes 0x18EAFF80.
			ID			= Id2 << 8 | SourceAddress;
			ID			|= (UInt32)(NA_PRI << 26);

			Data = new byte[3];
			// Only the three lowest bytes of the requested PGN are sent, lowest byte first on a
			// little-endian host. 0x1F805 gives 05 F8 01.
			Array.Copy(BitConverter.GetBytes(PgnRequest), Data, 3);

			ushort ts;
			// This request uses a timeout of 5, much shorter than the 100 used by the other
			// parameter-group sends.
			return RWCommand(false, false, (byte)0, ref Ex, ref ID, out ts, ref Data, 5, 0);
		}

		/// <summary>
		///	Read a CAN packet matching the ID and IDMask specified
		/// </summary>
		public ReturnValues ReadFrame(out bool remoteRequest, ref bool extendedFrame, ref UInt32 ID, out ushort timeStamp, out byte[] data, int timeout, UInt32 IDMask)
		{
			// Stays ERROR_INVALID_PARAMETER when Transfer itself fails. In that case data is an
			// empty array and timeStamp is 0.
			ReturnValues ret = ReturnValues.ERROR_INVALID_PARAMETER;
			remoteRequest = false;
			timeStamp = 0;
			data = new byte[0];

			CANPacket[] readPackets = { new CANPacket() };

			readPackets[0].IDMask = IDMask;
			// 0xff is the same mailbox index every wrapper method here uses.
			readPackets[0].mbIndex = 0xff;
			readPackets[0].Priority = 0;
			readPackets[0].Timeout = timeout;
			readPackets[0].TxOnRemoteRx = false;
			readPackets[0].Write = false;
			// The frame given to the driver carries only the ID and frame type to match against,
			// with an empty payload.
			readPackets[0].canFrame = new CANFrame(false, extendedFrame, ID);

			// read the frame and hand its contents back to the caller
			if (Transfer(readPackets))
			{
				CANFrame received = readPackets[0].canFrame;

				ret = readPackets[0].retValue;
				timeStamp = received.Timestamp;
				extendedFrame = received.ExtendedFrame;
				remoteRequest = received.RemoteRequest;
				ID = received.ID;
				// Copied so the caller's array is separate from the packet's frame.
				data = (byte[])received.Data.Clone();
			}

			return ret;
		}

		private ReturnValues RWCommand(bool remote, bool tx_on_remote_rx, byte priority, ref bool extendedFrame, ref UInt32 ID, out ushort timeStamp, ref byte[] data, int timeout, UInt32 IDMask)
		{
			ReturnValues ret = ReturnValues.ERROR_INVALID_PARAMETER;
			timeStamp = 0;
			// A null payload becomes an empty array so that Clone and the CANFrame Data setter
			// have something to work on. Zero bytes gives DataLength 0.
			if (data == null)
			{
				data = new byte[0];
			}

			CANPacket[] transferPackets = { new CANPacket() };

			transferPackets[0].IDMask = IDMask;
			transferPackets[0].mbIndex = 0xff;
			transferPackets[0].Priority = priority;
			transferPackets[0].Timeout = timeout;
			transferPackets[0].TxOnRemoteRx = tx_on_remote_rx;
			// Every command built here is a write, including the remote request; reads go through
			// ReadFrame.
			transferPackets[0].Write = true;
			transferPackets[0].canFrame = new CANFrame(remote, extendedFrame, ID);
			// Clone keeps later changes to the caller's array from reaching the frame. The setter
			// also cuts the payload to at most 8 bytes.
			transferPackets[0].canFrame.Data = (byte[])data.Clone();

			
			// Request FrameRemote
			if (Transfer(transferPackets))
			{
				ret = transferPackets[0].retValue;
				timeStamp = transferPackets[0].canFrame.Timestamp;

				// For writes the caller's ID, frame type and data are left untouched; only the
				// remote request returns a frame.
				if (remote)
				{
					extendedFrame = transferPackets[0].canFrame.ExtendedFrame;
					ID = transferPackets[0].canFrame.ID;
					data = (byte[])transferPackets[0].canFrame.Data.Clone();
				}
			}
			
			return ret;
		}

		/// <summary>
		///	Directly transfer a CAN packet from CAN transceiver to PC or back; this method is to be used by very advanced users
		///	as it does not perform user-side argument checking
		///	
		///	This method transfers the first CAN packet specified
		/// </summary>
		/// <param name="canPacket">the CAN packet to transfer</param>
		/// <returns>returns TRUE on success, FALSE on failure</returns>
		public bool Transfer(CANPacket canPacket)
		{
			CANPacket[] temp= {canPacket} ;

			return Transfer(temp);
		}
		
		/// <summary>
		///	Directly transfer a CAN packet from CAN transceiver to PC or back; this method is to be used by very advanced users
		///	as it does not perform user-side argument checking
		///	
		///	This method transfers the all of the CAN packets specified
		/// </summary>
		/// <param name="canPackets">the CAN packet to transfer</param>
		/// <returns>returns TRUE on success, FALSE on failure</returns>
		public bool Transfer(CANPacket[] canPackets)
		{
			NativeTransferPacket[] canTransfer;
			bool ret = false;

			canTransfer = new NativeTransferPacket[canPackets.Length];

			NativeTransferRequest canTransferStruct;

			// build a transfer struct
			canTransferStruct.Buffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NativeTransferPacket))*canTransfer.Length);
			canTransferStruct.Count = (uint)canTransfer.Length;

			// build unmanaged version of API-layer structure
			long ptr = canTransferStruct.Buffer.ToInt64();
			for(int i = 0; i < canTransfer.Length; i++)
			{
				canTransfer[i].MailboxIndex = canPackets[i].mbIndex;
				canTransfer[i].Priority2 = (uint)canPackets[i].Priority;
				canTransfer[i].TxOnRemoteRx2 = (uint)(canPackets[i].TxOnRemoteRx? 1 : 0);
				canTransfer[i].Write2 = (uint)(canPackets[i].Write? 1 : 0);
				canTransfer[i].Timeout2 = (uint)canPackets[i].Timeout;
				canTransfer[i].Frame.ExtendedFrame2 = (uint)(canPackets[i].canFrame.ExtendedFrame? 1 : 0);
				canTransfer[i].Frame.RemoteRequest2 = (uint)(canPackets[i].canFrame.RemoteRequest? 1 : 0);
				canTransfer[i].Frame.Id = canPackets[i].canFrame.ID;
				canTransfer[i].IdMask = canPackets[i].IDMask;
				// Data2 is marshalled as a fixed 8-byte array, so it must be exactly 8 bytes
				// before StructureToPtr. Shorter payloads are zero-padded, and DataLength tells
				// the driver how many bytes are real.
				canTransfer[i].Frame.Data2 = new byte[8];
				canPackets[i].canFrame.Data.CopyTo(canTransfer[i].Frame.Data2, 0);
				// Capped at 8 so the length never exceeds the fixed payload field. A 3-byte
				// payload gives DataLength 3.
				canTransfer[i].Frame.DataLength = (byte)Math.Min(canPackets[i].canFrame.Data.Length, 8);
				Marshal.StructureToPtr(canTransfer[i], (IntPtr)ptr, false);
				ptr += Marshal.SizeOf(canTransfer[i]);
			}


			// call FlexCANTransfer() to perform transfer
			ret = FlexCANTransfer(port, ref canTransferStruct);

			// If we succeeded, unpack the received frame(s)
			if(ret)
			{
				// Walk the same block again; the driver writes each packet's outcome, timestamp
				// and received frame back into the entry it came from.
				ptr = canTransferStruct.Buffer.ToInt64();

				// get results from the DLL; each CAN packet will have different return values depending on their success
				for(int i = 0; i < canTransfer.Length; i++)
				{
					// marshal one unmanaged array entry to a new managed structure; copy values to application format
					canTransfer[i] = (NativeTransferPacket)Marshal.PtrToStructure((IntPtr)ptr, typeof(NativeTransferPacket));
					ptr += Marshal.SizeOf(canTransfer[i]);

					canPackets[i].mbIndex = canTransfer[i].MailboxIndex;
					canPackets[i].Priority = (byte)canTransfer[i].Priority2;
					canPackets[i].TxOnRemoteRx = (canTransfer[i].TxOnRemoteRx2 != 0);
					canPackets[i].Write = (canTransfer[i].Write2 != 0);
					canPackets[i].Timeout = (int)canTransfer[i].Timeout2;
					// A new CANFrame is the only way to set Timestamp, because that property has
					// no setter.
					canPackets[i].canFrame = new CANFrame(canTransfer[i].Frame.Timestamp2);
					canPackets[i].canFrame.ExtendedFrame = (canTransfer[i].Frame.ExtendedFrame2 != 0);
					canPackets[i].canFrame.RemoteRequest = (canTransfer[i].Frame.RemoteRequest2 != 0);
					canPackets[i].canFrame.ID = canTransfer[i].Frame.Id;

					canPackets[i].canFrame.Data = new byte[(int)canTransfer[i].Frame.DataLength];
					Array.Copy(canTransfer[i].Frame.Data2, canPackets[i].canFrame.Data, canPackets[i].canFrame.Data.Length);

					// The per-packet code is separate from the method's bool. The call as a whole
					// can succeed while single packets report ERROR_TIMEOUT or other codes.
					canPackets[i].retValue = (ReturnValues)canTransfer[i].ReturnValue;
				}

			}

			// Freed on both paths. The block is only needed for the duration of the
			// FlexCANTransfer call.
			Marshal.FreeHGlobal(canTransferStruct.Buffer);

			return ret;
		}
		#endregion

		#region Receive FIFO Methods

		/// <summary>
		/// Read the receive FIFO for any frames currently within the receive FIFO queue
		/// </summary>
		/// <returns>Returns zero length array if no frames were read, array of frames otherwise</returns>
		public CANFrame[] ReadFIFO(uint timeout)
		{
			int i;
			CANFrame[] rCanReceived = new CANFrame[0];
			
			NativeCanFrame[] canReceived = null;
			ReturnValues ret;
			uint msgCount = 0;
            uint start_time = (uint)Environment.TickCount;

			ret = ReturnValues.ERROR_INVALID_PARAMETER;
			// First phase: a call with a null buffer only asks how many frames are queued.
			// ERROR_INSUFFICIENT_BUFFER with msgCount > 0 means frames are waiting.
			while(msgCount == 0)
			{
				ret = (ReturnValues)FlexCANReadFIFO(port, IntPtr.Zero, ref msgCount);

                // The unsigned subtraction keeps the elapsed time correct across the wrap of
                // Environment.TickCount. Any result other than success or insufficient buffer ends
                // the poll at once. A timeout of 0 makes exactly one attempt.
                if ((uint)(Environment.TickCount - start_time) >= timeout || ((int)ret != (int)ReturnValues.ERROR_SUCCESS && ret != ReturnValues.ERROR_INSUFFICIENT_BUFFER))
				{
					break;
				}
				// Yields the CPU between polls instead of spinning on the driver.
				System.Threading.Thread.Sleep(1);
			}

			// Second phase: size the buffer from the count just reported, then read the frames in
			// one call. If the poll ended without frames, an empty array is returned, never null.
			if((ret == ReturnValues.ERROR_INSUFFICIENT_BUFFER) && (msgCount > 0))
			{
				canReceived = new NativeCanFrame[msgCount];
				IntPtr canStructPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NativeCanFrame))*canReceived.Length);
				// msgCount is passed by ref, so after this call it holds the number of frames
				// actually copied, and only that many entries are unpacked.
				ret = (ReturnValues)FlexCANReadFIFO(port, canStructPtr, ref msgCount);
				if (ret == ReturnValues.ERROR_SUCCESS)
				{
					long buf = canStructPtr.ToInt64();
					for(i = 0; i < msgCount; i++)
					{
						canReceived[i] = (NativeCanFrame)Marshal.PtrToStructure((IntPtr)buf, typeof(NativeCanFrame));
						buf += Marshal.SizeOf(canReceived[i]);
					}

					rCanReceived = new CANFrame[canReceived.Length];
					for(i = 0; i < rCanReceived.Length; i++)
					{
						rCanReceived[i] = new CANFrame(canReceived[i].Timestamp2);
						// DataLength from the driver sets the payload size, so each returned frame
						// carries only its real bytes, not the full 8-byte field.
						rCanReceived[i].Data = new byte[(int)canReceived[i].DataLength];
						for(int j = 0; j < rCanReceived[i].Data.Length; j++)
						{
							rCanReceived[i].Data[j] = canReceived[i].Data2[j];
						}
						rCanReceived[i].ExtendedFrame = (canReceived[i].ExtendedFrame2 != 0);
						rCanReceived[i].RemoteRequest = (canReceived[i].RemoteRequest2 != 0);
						rCanReceived[i].ID = canReceived[i].Id;
					}
					canReceived = null;
				}
				Marshal.FreeHGlobal(canStructPtr);
			}

			return rCanReceived;
		}
		#endregion

		#region Structs, Enums and C Methods into Managed Layer
		#region Data Structures

		/// <summary>
		///	CAN packet
		/// </summary>
		public class CANFrame
		{
			private byte[] canData;
			private bool extendedId;
			private bool remoteId;
			private UInt32 canId;
			private ushort canTimestamp;

			/// <summary>
			/// Only this constructor sets the timestamp. Data is left null here, so callers must
			/// assign it before it is read.
			/// </summary>
			public CANFrame(ushort timeStamp)
			{
				canTimestamp = timeStamp;
				ExtendedFrame = false;
				RemoteRequest = false;
			}
			
			/// <summary>
			/// An empty payload is used, so Data is never null for frames built this way.
			/// </summary>
			public CANFrame(bool remoteRequest, bool extendedFrame, UInt32 ID) : this(remoteRequest, extendedFrame, ID, new byte[0])
			{}
			
			/// <summary>
			///	Defines a CAN packet
			/// </summary>
			/// <remarks>
			///
			/// WHEN TRANSMITTING A PACKET: extended IDs range from 0x00000000 -> 0x1FFFFFFF or 29-bits in length and standard
			/// IDs range from 0x00000000 -> 0x000007FF or 11-bits in length. The caller application must limit lengths otherwise.
			/// 
			/// </remarks>
			/// <param name="remoteRequest">defines whether this is a remote request or not</param>
			/// <param name="extendedFrame">defines whether this is an extended or standard frame</param>
			/// <param name="ID">the ID for this CAN packet</param>
			/// <param name="canData">the CAN packet data bytes</param>
			public CANFrame(bool remoteRequest, bool extendedFrame, UInt32 ID, byte[] canData)
			{
				ExtendedFrame = extendedFrame;
				RemoteRequest = remoteRequest;
				this.ID = ID;
				Data = canData;
			}
			
			/// <summary>
			///	true if extended frame, false otherwise
			/// </summary>
			public bool ExtendedFrame
			{
				get { return extendedId; }
				set { extendedId = value; }
			}
			/// <summary>
			/// true if remote frame, false otherwise
			/// </summary>
			public bool RemoteRequest
			{
				get { return remoteId; }
				set { remoteId = value; }
			}
			/// <summary>
			/// the identifier of the CAN packet
			/// </summary>
			public UInt32 ID
			{
				get { return canId; }
				set { canId = value; }
			}
			/// <summary>
			/// the timestamp of the CAN packet received
			/// </summary>
			public ushort Timestamp
			{
				get { return canTimestamp; }
			}
			/// <summary>
			/// the data for the CAN packet
			/// </summary>
			public byte[] Data
			{
				get { return canData; }
				set
				{
					// The payload is capped at 8 bytes, and longer input is silently cut. A null
					// value throws NullReferenceException on value.Length.
					canData = new byte[Math.Min(value.Length, 8)];
					for(int i = 0; i < canData.Length; i++)
					{
						canData[i] = value[i];
					}
				}
			}
		}
		
		/// <summary>
		///	defines a complete transfer unit from PC->CAN Transceiver, CAN Transceiver->PC
		/// </summary>
		public class CANPacket
		{
			private uint packetId;			// message buffer index
			private bool packetWrite;		// boolean write control (TRUE = write operation)
			private CANFrame packetCanFrame;// CAN frame
			private bool packetRemote;		// boolean control to transmit when remote request is received (FALSE = immediately transmit after being placed into mailbox)
			private byte packetPriority;	// mailbox priority (0 - highest, lower priorities have FIFO priority)
			private uint packetIdMask;		// CAN packet ID reception mask
			private int packetTimeout;		// timeout on API call
			private ReturnValues packetRet; // return value for the specific packet used

			/// <summary>
			/// defines a default CAN packet with remote to remote CAN packet and no bits set in the mask
			/// </summary>
			public CANPacket()
			{
				// Every constructor uses mailbox index 0xff, like the wrapper methods in FlexCAN.
				mbIndex = 0xff;
				Write = true;
				canFrame = new CANFrame(false, false, 0x0);
				TxOnRemoteRx = false;
				Priority = 0;
				IDMask = 0x0;			// no bits set == follow ID
				Timeout = -1;			// same as INFINITE for timeouts
			}

			/// <summary>
			/// performs a one-shot transmit as soon as possible with no remote frames involved
			/// </summary>
			/// <param name="canFrame">the CAN frame to transmit, must be a non-remote packet</param>
			/// <param name="Priority">0-15, 0 == highest, ties are FIFO as in CAN specification</param>
			/// <param name="Timeout">the timeout in milliseconds to wait for transmit to be placed into FIFO</param>
			public CANPacket(CANFrame canFrame, byte Priority, int Timeout)
			{
				mbIndex = 0xff;
				Write = true;
				this.canFrame = canFrame;
				TxOnRemoteRx = false;
				this.Priority = Priority;
				IDMask = 0x0;
				this.Timeout = Timeout;
			}
			
			/// <summary>
			///	performs a one-shot read from CAN bus to PC
			/// </summary>
			public CANPacket(bool extendedFrame, UInt32 ID, UInt32 IDMask, int Timeout)
			{
				mbIndex = 0xff;
				Write = false;
				canFrame = new CANFrame(false, extendedFrame, ID);
				TxOnRemoteRx = false;
				Priority = 0;
				this.IDMask = IDMask;
				this.Timeout = Timeout;
			}

			/// <summary>
			///	builds a remote CAN packet carrying data for the specified extended/standard frame, particular ID and ID mask
			/// </summary>
			public CANPacket(bool extendedFrame, UInt32 ID, UInt32 IDMask, byte Priority, int Timeout, byte[] data)
			{
				mbIndex = 0xff;
				Write = true;
				// remoteRequest is true here, so the frame is sent as a remote frame even though
				// it carries data.
				canFrame = new CANFrame(true, extendedFrame, ID, data);
				TxOnRemoteRx = false;
				this.Priority = Priority;
				this.IDMask = IDMask;
				this.Timeout = Timeout;
			}
			
			/// <summary>
			///	the index into the MB list
			/// </summary>
			public uint mbIndex
			{
				get { return packetId; }
				set { packetId = value; }
			}
			/// <summary>
			/// if true, operation will write to mailbox, otherwise, operation will read from mailbox
			/// </summary>
			public bool Write
			{
				get { return packetWrite; }
				set { packetWrite = value; }
			}
			/// <summary>
			/// the CAN packet defintion
			/// </summary>
			public CANFrame canFrame
			{
				get { return packetCanFrame; }
				set { packetCanFrame = value; }
			}
			/// <summary>
			/// if true, transmit response to remote packet reception, if false is one-shot
			/// </summary>
			public bool TxOnRemoteRx
			{
				get { return packetRemote; }
				set { packetRemote = value; }
			}
			/// <summary>
			/// priority for transmit, 0 to 15, 0 being largest priority
			/// </summary>
			public byte Priority
			{
				get { return packetPriority; }
				set { packetPriority = value; }
			}
			/// <summary>
			/// ID mask for receive packet comparison on the ID; used in conjuction if extended vs standard frame is desired
			/// </summary>
			public UInt32 IDMask
			{
				get { return packetIdMask; }
				set { packetIdMask = value; }
			}
			/// <summary>
			/// timeout to be used when transferring this packet
			/// </summary>
			public int Timeout
			{
				get { return packetTimeout; }
				set { packetTimeout = value; }
			}
			/// <summary>
			/// return value for the specific packet transferred; can be exhaustively searched for packet-specific info
			/// </summary>
			public ReturnValues retValue
			{
				get { return packetRet; }
				set { packetRet = value; }
			}
		}

		/// <summary>
		///	Built to simplify use of ID filtering; this class abstracts virtually all configuration details from the user
		/// </summary>
		public class IDTable
		{
			private IDTableEntry[] idTableArray;
			public MCR_ID_Formats _idFormat;
			
			/// <summary>
			///	Build an empty ID filtering table
			/// </summary>
			/// <param name="idFormat">a valid set of available filtering formats</param>
			public IDTable(MCR_ID_Formats idFormat)
			{
				// The table array is still null here, so the format setter has nothing to trim,
				// and idTable remains null for this constructor.
				this.idFormat = idFormat;
			}

			/// <summary>
			///	Build an ID filtering table as it is stored in the DLL; important distinction between this constructor and the one below it; this constructor
			///	is set up so that its methods may be called on any time after construction; whereas the one below allows the class to determine how many
			///	entries we want in the table
			/// </summary>
			/// <param name="idFormat">a valid set of available filtering formats</param>
			/// <param name="count">number of IDTableEntry instances to build</param>
			public IDTable(MCR_ID_Formats idFormat, int count)
			{
				idTable = new IDTableEntry[count];
				for(int i = 0; i < idTable.Length; i++)
				{
					idTable[i] = new IDTableEntry();
				}
				this.idFormat = idFormat;
			}
			
			/// <summary>
			///	Build an IDTable from a series of IDTableEntry instances
			/// </summary>
			/// <param name="idFormat">a valid set of available filtering formats</param>
			/// <param name="idTable">the entries to copy into the table</param>
			public IDTable(MCR_ID_Formats idFormat, IDTableEntry[] idTable)
			{
				this.idTable = new IDTableEntry[idTable.Length];
				// Only references are copied. The new table shares IDTableEntry objects with the
				// caller's array.
				idTable.CopyTo(this.idTable, 0);
				this.idFormat = idFormat;
			}
			
			/// <summary>
			///	Get or set the idFormat for this IDTable instance
			/// </summary>
			public MCR_ID_Formats idFormat
			{
				get { return _idFormat; }
				set
				{
					int i;

					_idFormat = value;
					switch(_idFormat)
					{
						case MCR_ID_Formats.FORMAT_A:
							// Capacity per format: A 128, B 256, C 512. Every other format,
							// FORMAT_D included, allows 0 entries.
							i = 128;
							break;
						case MCR_ID_Formats.FORMAT_B:
							i = 256;
							break;
						case MCR_ID_Formats.FORMAT_C:
							i = 512;
							break;
						default:
							i = 0;
							break;
					}

					// handles instances when the user creates an IDTable instance with knowledge that the API can translate it
					// don't need to bound check, because IDTableEntry constructor is constant

					if(idTable != null)
					{
						// A table longer than the format allows is cut to that capacity. A
						// 300-entry table set to FORMAT_B keeps 256 entries.
						if(idTable.Length > i)
						{
                            IDTableEntry[] arr = idTable;

							Array.Resize(ref arr, i);
							this.idTable = arr;
						}
						// Null slots are filled with default entries, so every entry is non-null
						// after the format is set.
						for(i = 0; i < idTable.Length; i++)
						{
							if(idTable[i] == null)
							{
								idTable[i] = new IDTableEntry();
							}
						}
					}
				}
			}
			
			/// <summary>
			///	Series of IDTableEntry instances that define the filter table
			/// </summary>
			public IDTableEntry[] idTable
			{
				get { return idTableArray; }
				private set { idTableArray = value; }
			}
		}

		/// <summary>
		///	Defines an ID mask table entry; virtually the same as the CANPacket class above
		/// </summary>
		public class IDTableEntry
		{
			private bool remote;
			private bool remoteMask;
			private bool extended;
			private bool extendedMask;
			private UInt32 id;
			private UInt32 idMask;

			/// <summary>
			///	Construct a default ID Table entry, having fully matching remote and extended frames and a full ID mask
			/// </summary>
			public IDTableEntry()
			{
				// A default entry has every mask bit set and both flag masks enabled.
				IDMask = 0xffffffff;
				RemoteMask = true;
				ExtendedMask = true;
			}
			/// <summary>
			///	true to filter against remote frames, false to ignore remote frames
			/// </summary>
			public bool Remote
			{
				get { return remote; }
				set { remote = value; }
			}
			
			/// <summary>
			///	true to enable filtering on remote or false to not
			/// </summary>
			public bool RemoteMask
			{
				get { return remoteMask; }
				set { remoteMask = value; }
			}

			/// <summary>
			/// true to filter against extended frames, false to ignore extended frames
			/// </summary>
			public bool Extended
			{
				get { return extended; }
				set { extended = value; }
			}
			
			/// <summary>
			///	true to enable filtering on extended frames, false to not
			/// </summary>
			public bool ExtendedMask
			{
				get { return extendedMask; }
				set { extendedMask = value; }
			}

			/// <summary>
			/// CAN identifier to filter on
			/// </summary>
			public UInt32 ID
			{
				get { return id; }
				set { id = value; }
			}
			/// <summary>
			/// CAN identifier ignore mask
			/// </summary>
			public UInt32 IDMask
			{
				get { return idMask; }
				set { idMask = value; }
			}
		}
		#endregion

		#region LIBRARY DEFS

		#region STRUCTURE and CLASS definitions

		/// <summary>
		/// Native frame layout is 24 bytes: three 32-bit fields, two 16-bit fields at 12 and 14,
		/// then the 8-byte payload at 16. The offsets must match the driver's structure exactly.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		private struct NativeCanFrame
		{
			[FieldOffset(0)]
			public UInt32 ExtendedFrame2;
			[FieldOffset(4)]
			public UInt32 RemoteRequest2;
			[FieldOffset(8)]
			public UInt32 Id;
			[FieldOffset(12)]
			public ushort Timestamp2;
			[FieldOffset(14)]
			public ushort DataLength;
			[FieldOffset(16), MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
			public byte[] Data2;
		}

		private struct NativeTransferRequest
		{
			public IntPtr Buffer;
			public UInt32 Count;
		}
		
		private struct NativeBufferHeader
		{
			public IntPtr Pointer;
			private uint remainingElements;

			private uint dataLength;
		}

		/// <summary>
		/// Total size is 52 bytes. Transfer advances its pointer by this size per packet, so any
		/// change here changes the buffer stride.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		private struct NativeTransferPacket
		{
			[FieldOffset(0)]
			public uint MailboxIndex;
			[FieldOffset(4)]
			public uint Write2;
			/// <summary>
			/// Frame fills offsets 8 through 31 (24 bytes), which is why the next field starts at
			/// 32.
			/// </summary>
			[FieldOffset(8)]
			public NativeCanFrame Frame;
			[FieldOffset(32)]
			public uint TxOnRemoteRx2;
			[FieldOffset(36)]
			public uint Priority2;
			[FieldOffset(40)]
			public uint IdMask;
			[FieldOffset(44)]
			public uint Timeout2;
			[FieldOffset(48)]
			public uint ReturnValue;
		}
		#endregion

		#region LIBRARY IMPORTS
		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool	FlexCANInit(	UInt32		port);
		
		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANDeinit(UInt32		port);

		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANTransfer(UInt32		port,
													  ref NativeTransferRequest canTransfer);
		
		[DllImport("flexcansdk.dll", SetLastError =true)]
		private static extern UInt32 FlexCANReadFIFO(	UInt32	port,
														IntPtr pStruct,
														ref UInt32 msgCount);

		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANEnableFIFO(		UInt32		port,
															ref bool	enableFIFO);

		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANFIFOEnabled(		UInt32		port,
														out bool	fifoEnabled);

		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANEnableReceiveOwn(	UInt32		port,
															ref bool	enableOwn);

		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANReceiveOwnEnabled(UInt32	port,
														out bool	ownEnabled);

		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANEnableOversample(	UInt32	port,
														ref bool isEnabled);

		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANOversampleEnabled(UInt32	port,
														out bool isEnabled);

		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANEnableListenOnly(	UInt32	port,
														ref bool isEnabled);

		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANListenOnlyEnabled(UInt32	port,
														out bool isEnabled);


		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANEnableLoopback(	UInt32	port,
														ref bool isEnabled);

		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANLoopbackEnabled(	UInt32	port,
														out bool isEnabled);

		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANEnableTimerSync(	UInt32	port,
														ref bool isEnabled);

		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANTimerSyncEnabled(	UInt32	port,
														out bool isEnabled);

		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANSetBitrate(		UInt32 port,
															ref UInt32	bitrate);

		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANGetBitrate(		UInt32		port,
														out UInt32	bitrate);

		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANSetTimingReqs(	UInt32	port,
														TimingRequirements	timingReqs);

		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANGetTimingReqs(	UInt32 port, 
														out TimingRequirements	timingReqs);

		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANSetClockFreq(		UInt32 port,
															ref UInt32	clockFreq);

		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANGetClockFreq(		UInt32		port,
														out UInt32	clockFreq);
		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANSetIDTable(		UInt32 port,
															ref NativeIdTable idTable);

		[DllImport("flexcansdk.dll", SetLastError =true)]
			private static extern bool FlexCANGetIDTable(		UInt32			port,
														out NativeIdTable idTable);
		#endregion
		#endregion
		#endregion
	}
}
