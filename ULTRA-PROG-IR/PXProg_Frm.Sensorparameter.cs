using System.Windows.Forms;
using System.Security.Cryptography;

using GalveRix;

namespace GalveRix
{
	/// <summary>
	/// Class containing main window and main logic.
	/// </summary>
	public partial class PXProg_Frm : System.Windows.Forms.Form
	{
		#region callback handlers

		/// <summary>
		/// Handles every reply for object 36. A 4-byte frame is a read reply that carries a 16-bit
		/// value in bytes 1 and 2. A 1-byte frame acknowledges a write, and bit 0x80 marks a
		/// failure. Any other length, including an empty array, goes to the error branch. The other
		/// handlers in this region follow the same scheme for their own object number and frame
		/// length.
		/// </summary>
		void On_Blindbereich1Anfang(byte[] received, int timestamp, double dTimeDiff)
		{
			string txt = Lang.AUSBLENDBEREICH1 + " " + Lang.ANFANG;

			if (received.Length == 4)
			{
				// LoByte = 1, HiByte = 2
				MyUInt16 mu16 = 0;
				// Only bytes 1 and 2 carry the value. For example, 0xE8 in byte 1 and 0x03 in byte
				// 2 give 0x03E8, which is logged as 1000 mm.
				mu16.SetLoByte(received[1]);
				mu16.SetHiByte(received[2]);
				// The value is logged before the verify check, so a verify read-back also appears
				// in the output.
				AddTextOutput(Lang.GELESEN + ": " + txt + ": " + mu16 + " mm");

				// im Verify-Fall werden die Parameter nicht geändert:
				if (!verifyRunning)
				{
					// Parameter in die Strukturen schreiben:
					MinMaxDef parmBlindbereich1Anfang = new MinMaxDef(), parmBlindbereich1Ende = new MinMaxDef();
					bool aktiv = false;
					// This is a read-modify-write. Both ends of the range are fetched, so only the
					// start's Actual changes and the stored limits and the end are written back as
					// they were. aktiv is fetched only because the getter needs it, and it is not
					// passed back.
					xmlSensor.GetBlindbereich1(ref parmBlindbereich1Anfang, ref parmBlindbereich1Ende, ref aktiv);
					parmBlindbereich1Anfang.Actual = mu16;
					xmlSensor.SetBlindbereich1(parmBlindbereich1Anfang, parmBlindbereich1Ende);
				}
				else
				{
					// ist der Verify-Test erfolgreich verlaufen?
					verifyRunning = false;
					// Both flags are cleared before the comparison, so the next reply for this
					// object is stored normally and does not start another verify round.
					doVerify = false;
					MyUInt16 mu16_verify = 0;
					// verifyData holds the written value with the low byte at index 0 and the high
					// byte at index 1. This matches bytes 1 and 2 of the reply.
					mu16_verify.SetLoByte(verifyData[0]);
					mu16_verify.SetHiByte(verifyData[1]);
					if (mu16 == mu16_verify)
						AddTextOutput(txt + "; " + Lang.VER_ERFOLGREICH);
					else
					{
						// falls Programmierung nicht erfolgreich war (sollte durch OKFail eigentlich eh schon geschehen sein)
						// im Fehlerfall das letzte Paket wieder rauswerfen:
						QueueClear();
						AddTextOutput(TextOutputSeverity.Warning, txt + ". " + Lang.VER_NICHT_ERFOLGREICH);
						// und neuen Wert in die Sequence schreiben:
						MinMaxDef parmBlindbereich1Anfang = new MinMaxDef(), parmBlindbereich1Ende = new MinMaxDef();
						bool aktiv = false;
						xmlSensor.GetBlindbereich1(ref parmBlindbereich1Anfang, ref parmBlindbereich1Ende, ref aktiv);
						// On a mismatch, the value read back from the device is stored, so the
						// parameter set holds what the sensor reports, not what was requested.
						parmBlindbereich1Anfang.Actual = mu16;
						xmlSensor.SetBlindbereich1(parmBlindbereich1Anfang, parmBlindbereich1Ende);
					}
				}
			}
			else if (received.Length == 1)
			{
				// Bit 7 of the single byte flags a rejected write. Any byte without it counts as
				// success, whatever the other bits hold.
				if ((received[0] & 0x80) > 0)
				{
					AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + txt);
					// After a failed write, the parameter is read again. The 4-byte reply then
					// arrives here with verifyRunning false and overwrites the stored value with
					// the device's value.
					handle_error();
					// Lesen von Parameter anstossen:
					gwObj_Read(36, 4);
				}
				else if (doVerify)
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
					// This must be set before the read is sent. Otherwise the 4-byte reply would
					// overwrite the stored parameter instead of being compared against verifyData.
					// The requested length 4 matches the frame length checked above.
					verifyRunning = true;
					pxprog_lib.PXPROG_GwObj_TXRX_Read(36, 4);
				}
				else
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT);
				}
			}
			else
			{
				// Wrong-length frames, including empty ones, are treated like a failed write:
				// report, handle_error, then re-read.
				AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + txt + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
				handle_error();
				// Lesen von Parameter anstossen:
				gwObj_Read(36, 4);
			}
		}

		/// <summary>
		/// Same scheme as On_Blindbereich1Anfang for object 37, the end of the first range. The
		/// reply is a 4-byte frame with the value in bytes 1 and 2.
		/// </summary>
		void On_Blindbereich1Ende(byte[] received, int timestamp, double dTimeDiff)
		{
			string txt = Lang.AUSBLENDBEREICH1 + " " + Lang.ENDE;

			if (received.Length == 4)
			{
				// LoByte = 1, HiByte = 2
				MyUInt16 mu16 = 0;
				mu16.SetLoByte(received[1]);
				mu16.SetHiByte(received[2]);
				AddTextOutput(Lang.GELESEN + ": " + txt + ": " + mu16 + " mm");

				// im Verify-Fall werden die Parameter nicht geändert:
				if (!verifyRunning)
				{
					// Parameter in die Strukturen schreiben:
					MinMaxDef parmBlindbereich1Anfang = new MinMaxDef(), parmBlindbereich1Ende = new MinMaxDef();
					bool aktiv = false;
					xmlSensor.GetBlindbereich1(ref parmBlindbereich1Anfang, ref parmBlindbereich1Ende, ref aktiv);
					// Only the end value is replaced. The start fetched with it is written back
					// unchanged.
					parmBlindbereich1Ende.Actual = mu16;
					xmlSensor.SetBlindbereich1(parmBlindbereich1Anfang, parmBlindbereich1Ende);
				}
				else
				{
					// ist der Verify-Test erfolgreich verlaufen?
					verifyRunning = false;
					doVerify = false;
					MyUInt16 mu16_verify = 0;
					// The written value is rebuilt from verifyData in the same low/high order as
					// the reply, so the comparison is on the full 16-bit value.
					mu16_verify.SetLoByte(verifyData[0]);
					mu16_verify.SetHiByte(verifyData[1]);
					if (mu16 == mu16_verify)
						AddTextOutput(txt + "; " + Lang.VER_ERFOLGREICH);
					else
					{
						AddTextOutput(TextOutputSeverity.Warning, txt + ". " + Lang.VER_NICHT_ERFOLGREICH);
						// und neuen Wert in die Sequence schreiben:
						MinMaxDef parmBlindbereich1Anfang = new MinMaxDef(), parmBlindbereich1Ende = new MinMaxDef();
						bool aktiv = false;
						xmlSensor.GetBlindbereich1(ref parmBlindbereich1Anfang, ref parmBlindbereich1Ende, ref aktiv);
						parmBlindbereich1Ende.Actual = mu16;
						xmlSensor.SetBlindbereich1(parmBlindbereich1Anfang, parmBlindbereich1Ende);
					}
				}
			}
			else if (received.Length == 1)
			{
				if ((received[0] & 0x80) > 0)
				{
					AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + txt);
					handle_error();
					// Lesen von Parameter anstossen:
					gwObj_Read(37, 4);
				}
				else if (doVerify)
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
					verifyRunning = true;
					pxprog_lib.PXPROG_GwObj_TXRX_Read(37, 4);
				}
				else
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT);
				}
			}
			else
			{
				AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + txt + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
				handle_error();
				// Lesen von Parameter anstossen:
				gwObj_Read(37, 4);
			}
		}

		/// <summary>
		/// Same scheme for object 38, the start of the second range, using
		/// GetBlindbereich2/SetBlindbereich2.
		/// </summary>
		void On_Blindbereich2Anfang(byte[] received, int timestamp, double dTimeDiff)
		{
			string txt = Lang.AUSBLENDBEREICH2 + " " + Lang.ANFANG;

			if (received.Length == 4)
			{
				// LoByte = 1, HiByte = 2
				MyUInt16 mu16 = 0;
				mu16.SetLoByte(received[1]);
				mu16.SetHiByte(received[2]);
				AddTextOutput(Lang.GELESEN + ": " + txt + ": " + mu16 + " mm");

				// im Verify-Fall werden die Parameter nicht geändert:
				if (!verifyRunning)
				{
					// Parameter in die Strukturen schreiben:
					MinMaxDef parmBlindbereich2Anfang = new MinMaxDef(), parmBlindbereich2Ende = new MinMaxDef();
					bool aktiv = false;
					xmlSensor.GetBlindbereich2(ref parmBlindbereich2Anfang, ref parmBlindbereich2Ende, ref aktiv);
					// Only the start of the second range changes. Its end is carried through from
					// the getter.
					parmBlindbereich2Anfang.Actual = mu16;
					xmlSensor.SetBlindbereich2(parmBlindbereich2Anfang, parmBlindbereich2Ende);
				}
				else
				{
					// ist der Verify-Test erfolgreich verlaufen?
					verifyRunning = false;
					doVerify = false;
					MyUInt16 mu16_verify = 0;
					mu16_verify.SetLoByte(verifyData[0]);
					mu16_verify.SetHiByte(verifyData[1]);
					if (mu16 == mu16_verify)
						AddTextOutput(txt + "; " + Lang.VER_ERFOLGREICH);
					else
					{
						// falls Programmierung nicht erfolgreich war (sollte schon beim OKFail erkannt worden sein)
						// im Fehlerfall das letzte Paket wieder rauswerfen:
						QueueClear();
						AddTextOutput(TextOutputSeverity.Warning, txt + ". " + Lang.VER_NICHT_ERFOLGREICH);
						// und neuen Wert in die Sequence schreiben:
						MinMaxDef parmBlindbereich2Anfang = new MinMaxDef(), parmBlindbereich2Ende = new MinMaxDef();
						bool aktiv = false;
						xmlSensor.GetBlindbereich2(ref parmBlindbereich2Anfang, ref parmBlindbereich2Ende, ref aktiv);
						parmBlindbereich2Anfang.Actual = mu16;
						xmlSensor.SetBlindbereich2(parmBlindbereich2Anfang, parmBlindbereich2Ende);
					}
				}
			}
			else if (received.Length == 1)
			{
				if ((received[0] & 0x80) > 0)
				{
					AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + txt);
					handle_error();
					// Lesen von Parameter anstossen:
					gwObj_Read(38, 4);
				}
				else if (doVerify)
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
					verifyRunning = true;
					pxprog_lib.PXPROG_GwObj_TXRX_Read(38, 4);
				}
				else
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT);
				}
			}
			else
			{
				AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + txt + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
				handle_error();
				// Lesen von Parameter anstossen:
				gwObj_Read(38, 4);
			}
		}

		/// <summary>
		/// Same scheme for object 39, the end of the second range.
		/// </summary>
		void On_Blindbereich2Ende(byte[] received, int timestamp, double dTimeDiff)
		{
			string txt = Lang.AUSBLENDBEREICH2 + " " + Lang.ENDE;

			if (received.Length == 4)
			{
				// LoByte = 1, HiByte = 2
				MyUInt16 mu16 = 0;
				mu16.SetLoByte(received[1]);
				mu16.SetHiByte(received[2]);
				AddTextOutput(Lang.GELESEN + ": " + txt + ": " + mu16 + " mm");

				// im Verify-Fall werden die Parameter nicht geändert:
				if (!verifyRunning)
				{
					// Parameter in die Strukturen schreiben:
					MinMaxDef parmBlindbereich2Anfang = new MinMaxDef(), parmBlindbereich2Ende = new MinMaxDef();
					bool aktiv = false;
					xmlSensor.GetBlindbereich2(ref parmBlindbereich2Anfang, ref parmBlindbereich2Ende, ref aktiv);
					// Only the end of the second range changes. Its start is carried through from
					// the getter.
					parmBlindbereich2Ende.Actual = mu16;
					xmlSensor.SetBlindbereich2(parmBlindbereich2Anfang, parmBlindbereich2Ende);
				}
				else
				{
					// ist der Verify-Test erfolgreich verlaufen?
					verifyRunning = false;
					doVerify = false;
					MyUInt16 mu16_verify = 0;
					mu16_verify.SetLoByte(verifyData[0]);
					mu16_verify.SetHiByte(verifyData[1]);
					if (mu16 == mu16_verify)
						AddTextOutput(txt + "; " + Lang.VER_ERFOLGREICH);
					else
					{
						// falls Programmierung nicht erfolgreich war (sollte schon beim OKFail erkannt worden sein)
						// im Fehlerfall das letzte Paket wieder rauswerfen:
						QueueClear();
						AddTextOutput(TextOutputSeverity.Warning, txt + ". " + Lang.VER_NICHT_ERFOLGREICH);
						// und neuen Wert in die Sequence schreiben:
						MinMaxDef parmBlindbereich2Anfang = new MinMaxDef(), parmBlindbereich2Ende = new MinMaxDef();
						bool aktiv = false;
						xmlSensor.GetBlindbereich2(ref parmBlindbereich2Anfang, ref parmBlindbereich2Ende, ref aktiv);
						parmBlindbereich2Ende.Actual = mu16;
						xmlSensor.SetBlindbereich2(parmBlindbereich2Anfang, parmBlindbereich2Ende);
					}
				}
			}
			else if (received.Length == 1)
			{
				if ((received[0] & 0x80) > 0)
				{
					AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + txt);
					handle_error();
					// Lesen von Parameter anstossen:
					gwObj_Read(39, 4);
				}
				else if (doVerify)
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
					verifyRunning = true;
					pxprog_lib.PXPROG_GwObj_TXRX_Read(39, 4);
				}
				else
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT);
				}
			}
			else
			{
				AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + txt + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
				handle_error();
				// Lesen von Parameter anstossen:
				gwObj_Read(39, 4);
			}
		}

		/// <summary>
		/// Handles object 40. Read replies are 3-byte frames whose value is the single byte at
		/// index 1, so the cycle time can only be 0 to 255 ms.
		/// </summary>
		void On_Zykluszeit(byte[] received, int timestamp, double dTimeDiff)
		{
			// While linienschreiber is set, every reply for this object is dropped here, including
			// write errors and verify read-backs. No re-read, verify or flag change happens from
			// this handler in that state.
			if (linienschreiber) return;

			string txt = Lang.ZYKLUSZEIT;

			if (received.Length == 3)
			{
				AddTextOutput(Lang.GELESEN + ": " + txt + ": " + received[1] + " ms");

				// im Verify-Fall werden die Parameter nicht geändert:
				if (!verifyRunning)
				{
					// Parameter in die Strukturen schreiben:
					MinMaxDef parmMesszyklus = new MinMaxDef();
					bool aktiv = false;
					xmlSensor.GetMesszyklus(ref parmMesszyklus, ref aktiv);
					parmMesszyklus.Actual = received[1];
					xmlSensor.SetMesszyklus(parmMesszyklus);
				}
				else
				{
					// ist der Verify-Test erfolgreich verlaufen?
					verifyRunning = false;
					doVerify = false;
					// Only verifyData[0] is compared, because this parameter is one byte wide.
					if (received[1] == verifyData[0])
						AddTextOutput(txt + "; " + Lang.VER_ERFOLGREICH);
					else
					{
						// falls Programmierung nicht erfolgreich war (sollte schon beim OKFail erkannt worden sein)
						// im Fehlerfall das letzte Paket wieder rauswerfen:
						QueueClear();
						AddTextOutput(TextOutputSeverity.Error, txt + ". " + Lang.VER_NICHT_ERFOLGREICH);
						// und neuen Wert in die Sequence schreiben:
						MinMaxDef parmMesszyklus = new MinMaxDef();
						bool aktiv = false;
						xmlSensor.GetMesszyklus(ref parmMesszyklus, ref aktiv);
						parmMesszyklus.Actual = received[1];
						xmlSensor.SetMesszyklus(parmMesszyklus);
					}
				}

			}
			else if (received.Length == 1)
			{
				if ((received[0] & 0x80) > 0)
				{
					AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + txt);
					handle_error();
					// Lesen von Parameter anstossen:
					gwObj_Read(40, 3);
				}
				else if (doVerify)
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
					verifyRunning = true;
					// The read length is 3 here, matching the 3-byte frame this handler accepts
					// for one-byte parameters.
					pxprog_lib.PXPROG_GwObj_TXRX_Read(40, 3);
				}
				else
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT);
				}
			}
			else
			{
				AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + txt + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
				handle_error();
				// Lesen von Parameter anstossen:
				gwObj_Read(40, 3);
			}
		}

		/// <summary>
		/// Handles object 41 with 3-byte frames. The filter depth is the single byte at index 1, so
		/// its range is 0 to 255.
		/// </summary>
		void On_Filtertiefe(byte[] received, int timestamp, double dTimeDiff)
		{
			string txt = Lang.FILTERTIEFE;

			if (received.Length == 3)
			{
				AddTextOutput(Lang.GELESEN + ": " + txt + ": " + received[1]);

				// im Verify-Fall werden die Parameter nicht geändert:
				if (!verifyRunning)
				{
					// Parameter in die Strukturen schreiben:
					MinMaxDef parmTiefe = new MinMaxDef();
					bool aktiv = false;
					// Read-modify-write on the filter parameter: only Actual is replaced, and the
					// rest of the fetched structure is written back.
					xmlSensor.GetMittelwertfilter(ref parmTiefe, ref aktiv);
					parmTiefe.Actual = received[1];
					xmlSensor.SetMittelwertfilter(parmTiefe);
				}
				else
				{
					// ist der Verify-Test erfolgreich verlaufen?
					verifyRunning = false;
					doVerify = false;
					if (received[1] == verifyData[0])
						AddTextOutput(txt + "; " + Lang.VER_ERFOLGREICH);
					else
					{
						// falls Programmierung nicht erfolgreich war (sollte schon beim OKFail erkannt worden sein)
						// im Fehlerfall das letzte Paket wieder rauswerfen:
						QueueClear();
						AddTextOutput(TextOutputSeverity.Error, txt + ". " + Lang.VER_NICHT_ERFOLGREICH);
						// und neuen Wert in die Sequence schreiben:
						MinMaxDef parmFiltertiefe = new MinMaxDef();
						bool aktiv = false;
						xmlSensor.GetMittelwertfilter(ref parmFiltertiefe, ref aktiv);
						parmFiltertiefe.Actual = received[1];
						xmlSensor.SetMittelwertfilter(parmFiltertiefe);
					}
				}

			}
			else if (received.Length == 1)
			{
				if ((received[0] & 0x80) > 0)
				{
					AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + txt);
					handle_error();
					// Lesen von Parameter anstossen:
					gwObj_Read(41, 3);
				}
				else if (doVerify)
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
					verifyRunning = true;
					pxprog_lib.PXPROG_GwObj_TXRX_Read(41, 3);
				}
				else
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT);
				}
			}
			else
			{
				AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + txt + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
				handle_error();
				// Lesen von Parameter anstossen:
				gwObj_Read(41, 3);
			}
		}


		/// <summary>
		/// Handles object 42. The reply is a 4-byte frame with a 16-bit echo tolerance in
		/// microseconds, where byte 1 is the low byte and byte 2 is the high byte.
		/// </summary>
		void On_EchoToleranz(byte[] received, int timestamp, double dTimeDiff)
		{
			string txt = Lang.ECHOTOLERANZ;

			if (received.Length == 4)
			{
				// HiByte = 2, LoByte = 1
				MyUInt16 mu16 = 0;
				mu16.SetHiByte(received[2]);
				mu16.SetLoByte(received[1]);
				AddTextOutput(Lang.GELESEN + ": " + txt + ": " + mu16 + " us");

				// im Verify-Fall werden die Parameter nicht geändert:
				if (!verifyRunning)
				{
					// Parameter in die Strukturen schreiben:
					MinMaxDef parmEchotoleranz = new MinMaxDef();
					bool aktiv = false;
					xmlSensor.GetEchotoleranz(ref parmEchotoleranz, ref aktiv);
					parmEchotoleranz.Actual = mu16;
					xmlSensor.SetEchotoleranz(parmEchotoleranz);
				}
				else
				{
					// ist der Verify-Test erfolgreich verlaufen?
					verifyRunning = false;
					doVerify = false;
					MyUInt16 mu16_verify = 0;
					// verifyData uses the same layout as the other 16-bit handlers: index 0 is the
					// low byte and index 1 is the high byte.
					mu16_verify.SetHiByte(verifyData[1]);
					mu16_verify.SetLoByte(verifyData[0]);
					if (mu16 == mu16_verify)
						AddTextOutput(txt + "; " + Lang.VER_ERFOLGREICH);
					else
					{
						// falls Programmierung nicht erfolgreich war (sollte schon beim OKFail erkannt worden sein)
						// im Fehlerfall das letzte Paket wieder rauswerfen:
						QueueClear();
						AddTextOutput(TextOutputSeverity.Error, txt + ". " + Lang.VER_NICHT_ERFOLGREICH);
						// und neuen Wert in die Sequence schreiben:
						MinMaxDef parmEchotoleranz = new MinMaxDef();
						bool aktiv = false;
						xmlSensor.GetEchotoleranz(ref parmEchotoleranz, ref aktiv);
						parmEchotoleranz.Actual = mu16;
						xmlSensor.SetEchotoleranz(parmEchotoleranz);
					}
				}
			}
			else if (received.Length == 1)
			{
				if ((received[0] & 0x80) > 0)
				{
					AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + txt);
					handle_error();
					// Lesen von Parameter anstossen:
					gwObj_Read(42, 4);
				}
				else if (doVerify)
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
					verifyRunning = true;
					pxprog_lib.PXPROG_GwObj_TXRX_Read(42, 4);
				}
				else
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT);
				}
			}
			else
			{
				AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + txt + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
				handle_error();
				// Lesen von Parameter anstossen:
				gwObj_Read(42, 4);
			}
		}

		/// <summary>
		/// Handles object 43 with 3-byte frames. The minimum amplitude is logged as a percentage
		/// taken directly from byte 1, without any scaling.
		/// </summary>
		void On_EchoAmplitudeMin(byte[] received, int timestamp, double dTimeDiff)
		{
			string txt = Lang.MINDESTAMPLI;

			if (received.Length == 3)
			{
				AddTextOutput(Lang.GELESEN + ": " + txt + ": " + received[1] + " %");

				// im Verify-Fall werden die Parameter nicht geändert:
				if (!verifyRunning)
				{
					// Parameter in die Strukturen schreiben:
					MinMaxDef parmMindestamplitude = new MinMaxDef();
					bool aktiv = false;
					xmlSensor.GetMindestamplitude(ref parmMindestamplitude, ref aktiv);
					parmMindestamplitude.Actual = received[1];
					xmlSensor.SetMindestamplitude(parmMindestamplitude);
				}
				else
				{
					// ist der Verify-Test erfolgreich verlaufen?
					verifyRunning = false;
					doVerify = false;
					if (received[1] == verifyData[0])
						AddTextOutput(txt + "; " + Lang.VER_ERFOLGREICH);
					else
					{
						// falls Programmierung nicht erfolgreich war (sollte schon beim OKFail erkannt worden sein)
						// im Fehlerfall das letzte Paket wieder rauswerfen:
						QueueClear();
						AddTextOutput(TextOutputSeverity.Error, txt + ". " + Lang.VER_NICHT_ERFOLGREICH);
						// und neuen Wert in die Sequence schreiben:
						MinMaxDef parmMindestamplitude = new MinMaxDef();
						bool aktiv = false;
						xmlSensor.GetMindestamplitude(ref parmMindestamplitude, ref aktiv);
						parmMindestamplitude.Actual = received[1];
						xmlSensor.SetMindestamplitude(parmMindestamplitude);
					}
				}

			}
			else if (received.Length == 1)
			{
				if ((received[0] & 0x80) > 0)
				{
					AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + txt);
					handle_error();
					// Lesen von Parameter anstossen:
					gwObj_Read(43, 3);
				}
				else if (doVerify)
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
					verifyRunning = true;
					pxprog_lib.PXPROG_GwObj_TXRX_Read(43, 3);
				}
				else
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT);
				}
			}
			else
			{
				AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + txt + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
				handle_error();
				// Lesen von Parameter anstossen:
				gwObj_Read(43, 3);
			}
		}

		/// <summary>
		/// Handles object 47, not 46, which On_Sonderfunktion uses. The object numbers of these
		/// handlers are not in the same order as the methods.
		/// </summary>
		void On_Schallkeule(byte[] received, int timestamp, double dTimeDiff)
		{
			string txt = Lang.SCHALLKEULE;

			if (received.Length == 3)
			{
				AddTextOutput(Lang.GELESEN + ": " + txt + ": " + received[1] + " %");

				// im Verify-Fall werden die Parameter nicht geändert:
				if (!verifyRunning)
				{
					// Parameter in die Strukturen schreiben:
					MinMaxDef parmSchallkeule = new MinMaxDef();
					bool aktiv = false;
					xmlSensor.GetSchallkeule(ref parmSchallkeule, ref aktiv);
					// The byte is converted to MyUInt16 before being stored. The verify comparison
					// below still uses the raw byte against verifyData[0].
					parmSchallkeule.Actual = (MyUInt16)received[1];
					xmlSensor.SetSchallkeule(parmSchallkeule);
				}
				else
				{
					// ist der Verify-Test erfolgreich verlaufen?
					verifyRunning = false;
					doVerify = false;
					if (received[1] == verifyData[0])
						AddTextOutput(txt + "; " + Lang.VER_ERFOLGREICH);
					else
					{
						// falls Programmierung nicht erfolgreich war (sollte schon beim OKFail erkannt worden sein)
						// im Fehlerfall das letzte Paket wieder rauswerfen:
						QueueClear();
						AddTextOutput(TextOutputSeverity.Error, txt + ". " + Lang.VER_NICHT_ERFOLGREICH);
						// und neuen Wert in die Sequence schreiben:
						MinMaxDef parmSchallkeule = new MinMaxDef();
						bool aktiv = false;
						xmlSensor.GetSchallkeule(ref parmSchallkeule, ref aktiv);
						parmSchallkeule.Actual = (MyUInt16)received[1];
						xmlSensor.SetSchallkeule(parmSchallkeule);
					}
				}

			}
			else if (received.Length == 1)
			{
				if ((received[0] & 0x80) > 0)
				{
					AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + txt);
					handle_error();
					// Lesen von Parameter anstossen:
					gwObj_Read(47, 3);
				}
				else if (doVerify)
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
					verifyRunning = true;
					pxprog_lib.PXPROG_GwObj_TXRX_Read(47, 3);
				}
				else
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT);
				}
			}
			else
			{
				AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + txt + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
				handle_error();
				// Lesen von Parameter anstossen:
				gwObj_Read(47, 3);
			}
		}

		/// <summary>
		/// Handles object 44 with 3-byte frames. The minimum echo width is a single byte in
		/// microseconds, so values above 255 us cannot be read back here.
		/// </summary>
		void On_EchoBreiteMin(byte[] received, int timestamp, double dTimeDiff)
		{
			string txt = Lang.ECHOBREITEMIN;

			if (received.Length == 3)
			{
				AddTextOutput(Lang.GELESEN + ": " + txt + ": " + received[1] + " us");

				// im Verify-Fall werden die Parameter nicht geändert:
				if (!verifyRunning)
				{
					// Parameter in die Strukturen schreiben:
					MinMaxDef parmEchotolBreite = new MinMaxDef();
					bool aktiv = false;
					xmlSensor.GetEchobreiteMin(ref parmEchotolBreite, ref aktiv);
					parmEchotolBreite.Actual = received[1];
					xmlSensor.SetEchobreiteMin(parmEchotolBreite);
				}
				else
				{
					// ist der Verify-Test erfolgreich verlaufen?
					verifyRunning = false;
					doVerify = false;
					if (received[1] == verifyData[0])
						AddTextOutput(txt + "; " + Lang.VER_ERFOLGREICH);
					else
					{
						// falls Programmierung nicht erfolgreich war (sollte schon beim OKFail erkannt worden sein)
						// im Fehlerfall das letzte Paket wieder rauswerfen:
						QueueClear();
						AddTextOutput(TextOutputSeverity.Error, txt + ". " + Lang.VER_NICHT_ERFOLGREICH);
						// und neuen Wert in die Sequence schreiben:
						MinMaxDef parmEchotolBreite = new MinMaxDef();
						bool aktiv = false;
						xmlSensor.GetEchobreiteMin(ref parmEchotolBreite, ref aktiv);
						parmEchotolBreite.Actual = received[1];
						xmlSensor.SetEchobreiteMin(parmEchotolBreite);
					}
				}

			}
			else if (received.Length == 1)
			{
				if ((received[0] & 0x80) > 0)
				{
					AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + txt);
					handle_error();
					// Lesen von Parameter anstossen:
					gwObj_Read(44, 3);
				}
				else if (doVerify)
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
					verifyRunning = true;
					pxprog_lib.PXPROG_GwObj_TXRX_Read(44, 3);
				}
				else
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT);
				}
			}
			else
			{
				AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + txt + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
				handle_error();
				// Lesen von Parameter anstossen:
				gwObj_Read(44, 3);
			}
		}

		/// <summary>
		/// Handles object 45 with 3-byte frames. The alarm amplitude is the single byte at index 1,
		/// logged as a percentage.
		/// </summary>
		void On_EchoAmplitudeAlarm(byte[] received, int timestamp, double dTimeDiff)
		{
			string txt = Lang.ALARMECHOAMPLITUDE;

			if (received.Length == 3)
			{
				AddTextOutput(Lang.GELESEN + ": " + txt + ": " + received[1] + " %");

				// im Verify-Fall werden die Parameter nicht geändert:
				if (!verifyRunning)
				{
					// Parameter in die Strukturen schreiben:
					MinMaxDef parmAlarmEchoamplitude = new MinMaxDef();
					bool aktiv = false;
					xmlSensor.GetAlarmEchoamplitude(ref parmAlarmEchoamplitude, ref aktiv);
					parmAlarmEchoamplitude.Actual = received[1];
					xmlSensor.SetAlarmEchoamplitude(parmAlarmEchoamplitude);
				}
				else
				{
					// ist der Verify-Test erfolgreich verlaufen?
					verifyRunning = false;
					doVerify = false;
					if (received[1] == verifyData[0])
						AddTextOutput(txt + "; " + Lang.VER_ERFOLGREICH);
					else
					{
						// falls Programmierung nicht erfolgreich war (sollte schon beim OKFail erkannt worden sein)
						// im Fehlerfall das letzte Paket wieder rauswerfen:
						QueueClear();
						AddTextOutput(TextOutputSeverity.Error, txt + ". " + Lang.VER_NICHT_ERFOLGREICH);
						// und neuen Wert in die Sequence schreiben:
						MinMaxDef parmAlarmEchoamplitude = new MinMaxDef();
						bool aktiv = false;
						xmlSensor.GetAlarmEchoamplitude(ref parmAlarmEchoamplitude, ref aktiv);
						parmAlarmEchoamplitude.Actual = received[1];
						xmlSensor.SetAlarmEchoamplitude(parmAlarmEchoamplitude);
					}
				}

			}
			else if (received.Length == 1)
			{
				if ((received[0] & 0x80) > 0)
				{
					AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + txt);
					handle_error();
					// Lesen von Parameter anstossen:
					gwObj_Read(45, 3);
				}
				else if (doVerify)
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
					verifyRunning = true;
					pxprog_lib.PXPROG_GwObj_TXRX_Read(45, 3);
				}
				else
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT);
				}
			}
			else
			{
				AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + txt + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
				handle_error();
				// Lesen von Parameter anstossen:
				gwObj_Read(45, 3);
			}
		}

		/// <summary>
		/// Handles object 46. The reply is a 4-byte frame with a 16-bit value in bytes 1 and 2. It
		/// is logged in mm like the range handlers, and otherwise handled the same way.
		/// </summary>
		void On_Sonderfunktion(byte[] received, int timestamp, double dTimeDiff)
		{
			string txt = Lang.SONDERPARAMETER;

			if (received.Length == 4)
			{
				// LoByte = 1, HiByte = 2
				MyUInt16 mu16 = 0;
				mu16.SetLoByte(received[1]);
				mu16.SetHiByte(received[2]);
				AddTextOutput(Lang.GELESEN + ": " + txt + ": " + mu16 + " mm");

				// im Verify-Fall werden die Parameter nicht geändert:
				if (!verifyRunning)
				{
					// Parameter in die Strukturen schreiben:
					MinMaxDef parmSonderpar = new MinMaxDef();
					bool aktiv = false;
					xmlSensor.GetSonderparameter(ref parmSonderpar, ref aktiv);
					parmSonderpar.Actual = mu16;
					xmlSensor.SetSonderparameter(parmSonderpar);
				}
				else
				{
					// ist der Verify-Test erfolgreich verlaufen?
					verifyRunning = false;
					doVerify = false;
					MyUInt16 mu16_verify = 0;
					mu16_verify.SetLoByte(verifyData[0]);
					mu16_verify.SetHiByte(verifyData[1]);
					// The full 16-bit value is compared. A match in one byte alone counts as a
					// failed verify, and the read-back value is then stored.
					if (mu16 == mu16_verify)
						AddTextOutput(txt + "; " + Lang.VER_ERFOLGREICH);
					else
					{
						// falls Programmierung nicht erfolgreich war (sollte schon beim OKFail erkannt worden sein)
						// im Fehlerfall das letzte Paket wieder rauswerfen:
						QueueClear();
						AddTextOutput(TextOutputSeverity.Warning, txt + ". " + Lang.VER_NICHT_ERFOLGREICH);
						// und neuen Wert in die Sequence schreiben:
						MinMaxDef parmSonderpar = new MinMaxDef();
						bool aktiv = false;
						xmlSensor.GetSonderparameter(ref parmSonderpar, ref aktiv);
						parmSonderpar.Actual = mu16;
						xmlSensor.SetSonderparameter(parmSonderpar);
					}
				}
			}
			else if (received.Length == 1)
			{
				if ((received[0] & 0x80) > 0)
				{
					AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + txt);
					handle_error();
					// Lesen von Parameter anstossen:
					gwObj_Read(46, 4);
				}
				else if (doVerify)
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
					verifyRunning = true;
					pxprog_lib.PXPROG_GwObj_TXRX_Read(46, 4);
				}
				else
				{
					AddTextOutput(txt + " " + Lang.PROGRAMMIERT);
				}
			}
			else
			{
				AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + txt + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
				handle_error();
				// Lesen von Parameter anstossen:
				gwObj_Read(46, 4);
			}
		}

		#endregion callback handlers
	}
}
