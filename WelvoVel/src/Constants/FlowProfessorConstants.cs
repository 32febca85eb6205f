#region Usings


#endregion Usings

namespace WelvoVel.Constants
{
	/// <summary>
	/// Device ids are bytes so they fit the one-byte DEVICE_ID field of the serial frame.
	/// </summary>
	public static class FlowProfessorDeviceConstants
	{
		#region Constants

		public const byte DEVICE_ID_FOUR = 4;
		public const byte DEVICE_ID_ONE = 1;
		public const byte DEVICE_ID_THREE = 3;
		public const byte DEVICE_ID_TWO = 2;

		#endregion Constants
	};

	/// <summary>
	/// Pressure unit factors and reading counts for pressure sampling.
	/// </summary>
	public static class FlowProfessorPressureConstants
	{
		#region Constants

		/// <summary>
		/// Multiplication factor to convert inHg to psia
		/// </summary>
		public const double HG_TO_PSIA = 0.491154152227;

		/// <summary>
		/// Counts follow from the sample period: 500 ms over 2 s gives 4, over 4 s gives 8, over 10
		/// s gives 20.
		/// </summary>
		public const int NUM_READINGS_PER_500MS_OVER_2_SECS = 4;
		public const int NUM_READINGS_PER_500MS_OVER_4_SECS = 8;
		public const int NUM_READINGS_PER_500MS_OVER_10_SECS = 20;
		public const int NUM_READINGS_PER_SEC_OVER_1_MINUTE = 60;
		public const int NUM_READINGS_PER_MIN_OVER_5_MINUTES = 5;
		public const int NUM_READINGS_PER_MIN_OVER_10_MINUTES = 10;

		/// <summary>
		/// Pressure averages span 4 s (8 readings); flow averages span 2 s (4 readings).
		/// </summary>
		public const int MAX_NUM_PRESSURE_READINGS = NUM_READINGS_PER_500MS_OVER_4_SECS;
		public const int MAX_NUM_FLOW_READINGS = NUM_READINGS_PER_500MS_OVER_2_SECS;

		/// <summary>
		/// Multiplication factor to convert psia to inHg
		///</summary>
		public const double PSIA_TO_HG = 2.03602;

		/// <summary>
		/// 14.7 psia times PSIA_TO_HG is about 29.93 inHg, close to SEA_LEVEL_IN_HG.
		/// </summary>
		public const double SEA_LEVEL_PSIA = 14.7;

		///<summary>
		/// 1.01325 bars, 14.69595 psia, 29.92126 in hg
		///</summary>
		public const double SEA_LEVEL_IN_HG = 29.92;

		#endregion Constants
	};

	/// <summary>
	/// Bounds used by the Range attributes and leak-rate validation in MethodViewModel.
	/// </summary>
	public static class FlowProfessorValidationConstants
	{
		#region Constants

		public const double ATMOSPHERE_PSIA_MAX = 16.0;//E1910 Channel 
		public const double ATMOSPHERE_PSIA_MIN = 8.0;//E1910 Channel 
		public const double DECAY_STOP_MAX = 10.0;
		/// <summary>
		/// Both leak-rate bounds are applied only when a leak check is on.
		/// </summary>
		public const double MAX_LEAK_RATE_MIN = 0.01;//Flow Units := DECIMAL_POINT[0.01 cc/min] The maximum allowable leak check leak rate (Flow Units) 0.01 cc/min to 100 cc/min
		public const double MAX_LEAK_RATE_MAX = 100;//Flow Units := DECIMAL_POINT[0.01 cc/min] The maximum allowable leak check leak rate (Flow Units) 0.01 cc/min to 100 cc/min
		public const double DECAY_STOP_MIN = 0.1;
		/// <summary>
		/// The 1000-hour maximum is 1000 times the 0.25-hour minimum.
		/// </summary>
		public const double FILL_DURATION_MAX = 1000.0;//1000 HOURS
		public const double FILL_DURATION_MIN = 0.25;
		public const double SAMPLING_ELEVATION_MAX = 20000.0;
		public const double SAMPLING_ELEVATION_MIN = 0.0;
		public const double SAMPLING_TEMPERATURE_MAX = 50.0;
		public const double SAMPLING_TEMPERATURE_MIN = -20.0;
		/// <summary>
		/// Used as the StringLength maximum; the attribute's error text repeats 25, so both must
		/// change together.
		/// </summary>
		public const int SERIAL_NO_LENGTH = 25;
		public const double TARGET_FLOWRATE_MAX = 1000.0;
		/// <summary>
		/// The range 0 to 1000 matches the limits that TargetFlowRateCalculator enforces.
		/// </summary>
		public const double TARGET_FLOWRATE_MIN = 0.0;
		public const double VACUUM_LEFT_MAX = 10.0;//inHG
		public const double VACUUM_LEFT_MIN = 0.0;//inHG
		/// <summary>
		/// Volume bounds are in ml, so 6 L is 6000.
		/// </summary>
		public const double VOLUME_MAX = 15000.0;//ml
		public const double VOLUME_MIN = 50.0;//ml
		#endregion Constants
	};

	/// <summary>
	/// This is a slightly simplified message protocol
	/// It has fewer data items and instead more data goes in the BYTE[3] data for responses
	/// The reason is that we can check for mistransmissions inside the TERM object which replaces CRC
	/// For purposes of this constants file,
	/// REQUEST is sent to the target device
	/// RESPONSE is the return response sent from the RX63N
	///
	/// Original Spreadsheet of serial protocol found in 201-0053-E Version 2.2.0.0 FlowProfessor_Serial_Protocol.xls
	///  (Removed Hardware ID is undefined)
	/// </summary>
	public static class RX63NConstants
	{
		#region Constants

		/// <summary>
		/// Define the size of the data that the FlowProfessor sends to the RX63N;
		/// Modified: 1/24/2013; For Position Board support: Receive ACK responses for MFC; expect no responses for EPB
		/// </summary>
		public const byte BYTE_ARRAY_SIZE = 20;

		/// <summary>
		/// Term Index in byte[19] is always the same, regardless of Request/Response? 1/24/2013
		/// </summary>
		public const int TERM_INDEX = 19;

		/// <summary>
		/// Term in byte[19] is always the same, regardless of Request/Response? 1/24/2013
		/// </summary>
		public const byte TERM_BYTE = (byte)0x0D;

		/// <summary>
		/// Indicates the device we are talking to
		/// DEVICE_ID ::= {0,1,2,...}
		/// This is a decimal number.  Note this is required for both Request and Response
		///</summary>
		public const int DEVICE_ID_INDEX = 0;

		//Modified: 1/24/2013; For Position Board support: No Board Id/Serial Number mode; expect no responses and ignore BoardNo

		/// <summary>
		///REQUEST and RESPONSE code 0 = USB mode, else RS485-mode  is supported.
		///Note that when both Request and Response are USB (0), we ignore DEVICE_ID, and BOARD_NO).
		///Note that when REQUEST is 0, and RESPONSE is not 0, it violates protocol.
		///BOARD_NO = {0,1,2,...254} for RS485-mode, or 0 for USB mode.
		///This is a decimal number.
		///Note BoardNo can be ignored by Response messages
		///</summary>
		public const int BOARD_NO_INDEX = 1;

		/// <summary>
		/// In REQUEST, command to RX63N is either 0x00, 0x01 or 0x02.
		/// 0x00
		/// Request query only. Move command would be ignored.
		/// 0x01
		/// If RX63N is not busy and not in hold state, perform move. (Move if flag = 0). This is a Move ACK command for MFC sent FROM RPi TO FlowProfessor (Not Verified).
		/// </summary>
		public const int COMMAND_INDEX = 2;

		/// <summary>
		/// In RESPONSE, Response index in byte[3].
		///
		/// If the request had been processed  a response of the number of the number will return
		/// 0 - No request has been received yet
		/// 1 - Idle
		/// 2 - Rx63N received Move cw  (servo motor clockwise) command
		/// 3 - Rx63N received Move ccw (servo motor counter clockwise) command
		/// 4 - Rx63N was busy with a move, so the command was ignored
		/// 5 - Rx63N received Kill command
		/// 6 - Rx63N did not recognize the command
		/// </summary>
		public const int RESPONSE_INDEX = 3;

		/// <summary>
		/// In REQUEST: Three Valves in byte[4] (LSB)
		/// Valves are the status of the (rs485) serial valves 'flags'
		/// byte[4] = 0x04 is CLOSE valve; byte[4] = 0x08 is OPEN valve from RPi TO FlowProfessor (UNUSED)
		/// Note:  We Don't necessarily Know the Solenoid (0x01) or In Flow (0x02) and Out Flow (0x04) positions
		/// 0x01 					Solenoid/Inflow/Outflow:  RX63N = 0, FlowProfessor Request Solenoid = 0, Inflow = 0, OutFlow = 0 How or If to Set
		/// 0x04	 				RX53N = 0, FlowProfessor Request = 4 //CLOSE (samples can flow, Flow can flow)
		/// 0x08		 			RX53N = 0; FlowProfessor Request = 8, Solenoid Open (IP/Out ignored)  From FlowProfessor TO RPi (NOT USED)
		///
		/// In RESPONSE: Three Valves in byte[4] (LSB)
		/// ACK code (returns the number you just sent).
		/// 0x09  Not used
		/// 0x08  Solenoid Open (IP/Out Ignored)  From RPi TO FlowProfessor (NOT USED)
		/// 0x04  Outflow
		/// 0x02  Inflow (NOT USED)
		/// 0x01  Solenoid
		/// 0x00  Reset, none of the above
		/// The firmware program will use a byte[4] masking and the(AND) operator to check
		/// the status of the 0x01, 0x02, 0x04  bits
		///
		/// </summary>
		public const int VALVES_INDEX = 4;

		/// <summary>
		///	FlowProfessorConstants REQUEST byte[5] and RESPONSE[5] Are always MOTOR_ID.
		/// Modified: 1/24/2013; For Position Board support: 0x05 == EPB Motor ID; Every other EPB command is ignored.
		/// byte[5](LSB) = 0x01 MFC Motor 5B (10-32) Motor ID (If this value something else, command will be Ignored for MFC commands:  0x01 == MFC/EPB Motor ID)
		/// byte[5](LSB) = 0x05 EPB Motor 11 (8-32) (Every other EPB command is ignored)
		/// </summary>
		public const int MOTOR_ID_INDEX = 5;

		/// <summary>
		/// The 20bit STEP has BYTE[6], BYTE[7], and HIGH NYBBE BYTE[8].
		/// This is the MSB (of byte[6]) in request to RX63N
		/// Move index ((Over End), byte[6] (MSB), decimal integer, previously.
		/// Only valid for command = 0x01, and Valves = 0x00
		///
		/// Note that if these are ignored by the device and not performed, we use whatever REQUEST WE SENT to RX63N in byte[6], byte[7], and byte[8] for the RESPONSE[6], [7], and [8], unchanged from our REQUEST.
		///
		///  MFC:
		///  32 steps per step across canister axis, Valves = 0 for sampling Open
		///  steps := BYTE[6] + BYTE[7]  + ([Byte[8] and &h0F] shift right 4 steps);
		/// EPB:
		///  steps := BYTE[6] + BYTE[7]  + ([Byte[8]]));
		/// </summary>
		public const int STEPS_HIGH_INDEX = 6;

		/// <summary>
		/// The 20bit STEP has byte[6], byte[7], and HIGH NYBBE BYTE[8].  Mid is mid-range.
		/// This is the Mid value (of byte[7]) in request to RX63N
		/// Move index ((Over End), byte[7] (MID), decimal integer, previously.
		/// Only valid for command = 0x01, and Valves = 0x00
		/// </summary>
		public const int STEPS_MED_INDEX = 7;

		/// <summary>
		/// Move index (Over end + HIGH NYBBLE, byte[8] (LSB), decimal integer. Pervaive.
		///
		/// The 20bit STEP has byte[6], byte[7], and HIGH NYBBE BYTE[8].
		/// This is the x value (of byte[8]) in request to RX63N
		/// Only valid for command = 0x01, and Valves = 0x00
		///
		/// Note that if these are ignored by the device and not performed, we use whatever REQUEST WE SENT to RX63N in byte[6], byte[7], and byte[8] for the RESPONSE[6], [7], and [8], unchanged from our REQUEST.
		///
		/// This is the low order-4bit-nybble always Exponent of (x * 16exponent)
		/// This is a decimal number.
		///  MFC:
		///  32 steps per step across canister axis, Valves = 0 for sampling Open
		///  steps := BYTE[6] + BYTE[7]  + ([Byte[8] and &h0F] shift right 4 steps);
		/// EPB:
		///  steps := BYTE[6] + BYTE[7]  + ([Byte[8]]));
		///</summary>
		public const int STEPS_LOW_INDEX = 8;

		/// <summary>
		/// Send portion of command to move pressure index (BYTE[9] and BYTE[10]), except in Adjustment Mode.
		/// PRESSURE_HIGH := pressure index (byte[9], MSB, decimal integer valid for command = 0x02.)
		/// When (ADJ is True) and Command = 0x02 Then PressureCounts := ADJ_HIGH*256^2 + ADJ_LOW*256  + ADJ_low_nybble
		///
		/// </summary>
		public const int PRESSURE_HIGH_INDEX = 9;

		/// <summary>
		/// Send portion of command to move pressure index (BYTE[9] and BYTE[10]), except in Adjustment Mode.
		/// PRESSURE_LOW := pressure index (byte[10], decimal integer valid for command = 0x02.)
		/// When (ADJ is True) and Command = 0x02 Then PressureCounts := ADJ_HIGH*256^2 + ADJ_LOW*256  + ADJ_low_nybble
		/// </summary>
		public const int PRESSURE_LOW_INDEX = 10;

		/// <summary>
		/// byte[16] firmware version of RX63N
		/// </summary>
		public const int FIRMWARE_VERSION_INDEX = 16;

		/// <summary>
		/// Serial settings: 115200 baud, 8 data bits, reads time out after 1000 ms.
		/// </summary>
		public const int BAUD_RATE = 115200;

		public const int DATA_BITS = 8;

		public const int TIMEOUT_MS = 1000;

		//Version 2.0 Protocol.
		#endregion Constants
	}

	/// <summary>
	/// Modifications @Fv2.0; Definitive values in this file has no suffix;
	/// Original values for IPB pressure sensor's 10-32 above 600 CC
	/// </summary>
	public static class RestrictorConstants
	{
		#region Constants
		// Restrictor !0 - 7,  (HighMaxFlow NNN, for restrictor No. NNN)

		public const double HI_MAX_FLOW_NO_0 = 600.0; //to  350

		/// <summary>
		/// Restrictor maximum flows fall in the same order as RestrictorTypes, each number being a
		/// higher limit than the next.
		/// </summary>
		public const double HI_MAX_FLOW_NO_1 = 200.0; //to   90
		public const double HI_MAX_FLOW_NO_2 = 80.0;  //to   23
		public const double HI_MAX_FLOW_NO_3 = 28.0;  //to   11
		public const double HI_MAX_FLOW_NO_3PLUS = 16.0;  //to 7.2
		public const double HI_MAX_FLOW_NO_4 = 8.0;   //to  3.5
		public const double HI_MAX_FLOW_NO_4PLUS = 4.0;   //to  1.8
		public const double HI_MAX_FLOW_NO_5 = 2.0;   //to   .8
		public const double HI_MAX_FLOW_NO_6 = 0.8;   //to  0.4
		public const double HI_MAX_FLOW_NO_7 = 0.4;   //to  0.2  not preferred

		/// <summary>
		/// Finer restrictors use smaller minimum pressure changes, down to 0.01 psid for No. 7.
		/// </summary>
		public const double MIN_PSID_CHANGE_NO_0 = 0.1;
		public const double MIN_PSID_CHANGE_NO_1 = 0.1;
		public const double MIN_PSID_CHANGE_NO_2 = 0.1;
		public const double MIN_PSID_CHANGE_NO_3 = 0.1;
		public const double MIN_PSID_CHANGE_NO_3PLUS = 0.1;
		public const double MIN_PSID_CHANGE_NO_4 = 0.1;
		public const double MIN_PSID_CHANGE_NO_4PLUS = 0.1;
		public const double MIN_PSID_CHANGE_NO_5 = 0.05;
		public const double MIN_PSID_CHANGE_NO_6 = 0.02;
		public const double MIN_PSID_CHANGE_NO_7 = 0.01;

		/// <summary>
		/// Fill times in hours for a 6 L canister, matching the NORMAL_FLOW_6L values below.
		/// </summary>
		public const double NORMAL_FILL_TIME_6L_NO_0 = 0.25;  // HOURS
		public const double NORMAL_FILL_TIME_6L_NO_1 = 1;     // HOURS
		public const double NORMAL_FILL_TIME_6L_NO_2 = 3;     // HOURS
		public const double NORMAL_FILL_TIME_6L_NO_3 = 8;     // HOURS
		public const double NORMAL_FILL_TIME_6L_NO_3PLUS = 12;    // HOURS
		public const double NORMAL_FILL_TIME_6L_NO_4 = 24;    // HOURS
		public const double NORMAL_FILL_TIME_6L_NO_4PLUS = 48;    // HOURS
		public const double NORMAL_FILL_TIME_6L_NO_5 = 168;   //  7 * 24
		public const double NORMAL_FILL_TIME_6L_NO_6 = 336;   // 14 * 24
		public const double NORMAL_FILL_TIME_6L_NO_7 = 720;   // 30 * 24

		/// <summary>
		/// Flows in cc/min; roughly 6000 ml divided by the matching fill time in minutes.
		/// </summary>
		public const double NORMAL_FLOW_6L_NO_0 = 350.0; // HIGH, Median, LOW

		public const double NORMAL_FLOW_6L_NO_1 = 87.0;  // 17.4

		public const double NORMAL_FLOW_6L_NO_2 = 25.0;  // 23---5
		public const double NORMAL_FLOW_6L_NO_3 = 10.8;  //  6.6
		public const double NORMAL_FLOW_6L_NO_3PLUS = 7.2;  //  6.6
		public const double NORMAL_FLOW_6L_NO_4 = 3.5;   //  2.8 ---0.7
		public const double NORMAL_FLOW_6L_NO_4PLUS = 1.8;   //  2.8 ---0.7
		public const double NORMAL_FLOW_6L_NO_5 = 0.5;   // .38

		public const double NORMAL_FLOW_6L_NO_6 = 0.25;  // .2

		public const double NORMAL_FLOW_6L_NO_7 = 0.12;   // 0.10 not preferred
		#endregion Constants
	}
}
