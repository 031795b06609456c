/*
 * Translates device settings between three forms: localized display text held in Lang fields,
 * symbolic constant names such as "BA_REFLEXTASTER", and the byte codes carried in configuration
 * bytes. Each setting category (operating mode, evaluation method, hysteresis, switching output,
 * analog output, potentiometer, teach-in, FSM) has its own static lookups. Going from a stored
 * byte to screen text means byte to constant, then constant to Lang text, and saving goes back the
 * same way. The class keeps no state, so calls can come in any order. Unmatched input yields ""
 * from string lookups and 0x00 from byte lookups, and 0x00 is a real code in every byte table, so
 * an unknown name cannot be told apart from the first entry.
 */
using System;

namespace GalveRix
{
    public class Helper
    {
        /// <summary>
        /// Compares against each Lang field in turn with string value equality, and the first match
        /// wins, so if two Lang texts were equal the later one could never be returned. Null or
        /// unmatched text yields "".
        /// </summary>
        public static string GetFSMBetriebsartConst(string fromLang)
        {
            if (fromLang == Lang.XI_FSM_INAKTIV)
                return "XI_FSM_INAKTIV";
            if (fromLang == Lang.XI_FSM_MIT)
                return "XI_FSM_MIT";
            if (fromLang == Lang.XI_FSM_OHNE)
                return "XI_FSM_OHNE";
            return "";
        }

        /// <summary>
        /// Inverse of GetFSMBetriebsartConst. With GetFsmBetriebsartConst further down supplying
        /// the constant from a byte, the two turn a stored byte into display text.
        /// </summary>
        public static string GetFSMBetriebsartLang(string fromConst)
        {
            if (fromConst == "XI_FSM_INAKTIV")
                return Lang.XI_FSM_INAKTIV;
            if (fromConst == "XI_FSM_MIT")
                return Lang.XI_FSM_MIT;
            if (fromConst == "XI_FSM_OHNE")
                return Lang.XI_FSM_OHNE;
            return "";
        }

        /// <summary>
        /// The zero-point entry is spelled "TEACH_NULLPUNKT" without the XI_ prefix the others
        /// carry, and callers must pass it exactly that way, as GetTeachInConst and GetTeachInByte
        /// do.
        /// </summary>
        public static string GetTeachInBetriebsartLang(string fromConst)
        {
            if (fromConst == "XI_TEACH_INAKTIV")
                return Lang.XI_TEACH_INAKTIV;
            if (fromConst == "TEACH_NULLPUNKT")
                return Lang.XI_TEACH_NULLPUNKT;
            if (fromConst == "XI_TEACH_S1SP1")
                return Lang.XI_TEACH_S1SP1;
            if (fromConst == "XI_TEACH_S1SP2")
                return Lang.XI_TEACH_S1SP2;
            if (fromConst == "XI_TEACH_S2SP1")
                return Lang.XI_TEACH_S2SP1;
            if (fromConst == "XI_TEACH_S2SP2")
                return Lang.XI_TEACH_S2SP2;
            if (fromConst == "XI_TEACH_ANALOGANFANG")
                return Lang.XI_TEACH_ANALOGANFANG;
            if (fromConst == "XI_TEACH_ANALOGENDE")
                return Lang.XI_TEACH_ANALOGENDE;
            return "";
        }

        /// <summary>
        /// Reverse of GetTeachInBetriebsartLang, and it also produces the unprefixed
        /// "TEACH_NULLPUNKT" for the zero-point text, so the result can go straight to
        /// GetTeachInByte.
        /// </summary>
        public static string GetTeachInBetriebsartConst(string fromLang)
        {
            if (fromLang == Lang.XI_TEACH_INAKTIV)
                return "XI_TEACH_INAKTIV";
            if (fromLang == Lang.XI_TEACH_NULLPUNKT)
                return "TEACH_NULLPUNKT";
            if (fromLang == Lang.XI_TEACH_S1SP1)
                return "XI_TEACH_S1SP1";
            if (fromLang == Lang.XI_TEACH_S1SP2)
                return "XI_TEACH_S1SP2";
            if (fromLang == Lang.XI_TEACH_S2SP1)
                return "XI_TEACH_S2SP1";
            if (fromLang == Lang.XI_TEACH_S2SP2)
                return "XI_TEACH_S2SP2";
            if (fromLang == Lang.XI_TEACH_ANALOGANFANG)
                return "XI_TEACH_ANALOGANFANG";
            if (fromLang == Lang.XI_TEACH_ANALOGENDE)
                return "XI_TEACH_ANALOGENDE";
            return "";
        }

        /// <summary>
        /// Potentiometer display text to constant name. GetPotiFromConst then turns that name into
        /// a byte from 0x00 to 0x06.
        /// </summary>
        public static string GetPotiConst(string fromLang)
        {
            if (fromLang == Lang.POT_ANALOGANFANG)
                return "POT_ANALOGANFANG";
            if (fromLang == Lang.POT_ANALOGENDE)
                return "POT_ANALOGENDE";
            if (fromLang == Lang.POT_S1_SP1)
                return "POT_S1_SP1";
            if (fromLang == Lang.POT_S1_SP2)
                return "POT_S1_SP2";
            if (fromLang == Lang.POT_S2_SP1)
                return "POT_S2_SP1";
            if (fromLang == Lang.POT_S2_SP2)
                return "POT_S2_SP2";
            if (fromLang == Lang.POT_INAKTIV)
                return "POT_INAKTIV";
            return "";
        }

        /// <summary>
        /// Counterpart of GetPotiConst. The names here must match those in GetPotiFromConst and
        /// GetPotiConstFromByte character for character, or the chain to and from a byte breaks
        /// with "" or 0x00.
        /// </summary>
        public static string GetPotiLang(string fromConst)
        {
            if (fromConst == "POT_ANALOGANFANG")
                return Lang.POT_ANALOGANFANG;
            if (fromConst == "POT_ANALOGENDE")
                return Lang.POT_ANALOGENDE;
            if (fromConst == "POT_S1_SP1")
                return Lang.POT_S1_SP1;
            if (fromConst == "POT_S1_SP2")
                return Lang.POT_S1_SP2;
            if (fromConst == "POT_S2_SP1")
                return Lang.POT_S2_SP1;
            if (fromConst == "POT_S2_SP2")
                return Lang.POT_S2_SP2;
            if (fromConst == "POT_INAKTIV")
                return Lang.POT_INAKTIV;
            return "";
        }

        /// <summary>
        /// Reads the evaluation method from bits 5 and 6 of the byte: shift right by five, then
        /// mask with 0x03; all other bits are ignored. Example: 0x40 &gt;&gt; 5 = 0x02, giving
        /// "AM_STABIL_ECHO"; 0x60 gives 0x03, which has no case and returns "".
        /// </summary>
        public static string GetAuswertemethodeFromByte(byte by)
        {
            switch ((by>>5)&0x03)
            {
                case 0x00:
                    return "AM_ERSTES_ECHO";
                case 0x01:
                    return "AM_GROESSTE_AMPL";
                case 0x02:
                    return "AM_STABIL_ECHO";
            }
            return "";
        }

        /// <summary>
        /// Returns the method as 0 to 2 in the low bits, not shifted into place. To be read back by
        /// GetAuswertemethodeFromByte it has to be moved left five bits, e.g. 0x02 &lt;&lt; 5 =
        /// 0x40. Unknown names give 0, the same as "AM_ERSTES_ECHO".
        /// </summary>
        public static byte GetAuswertemethodeFromConst(String fromConst)
        {
            switch (fromConst)
            {
                case "AM_ERSTES_ECHO":
                    return 0x00;
                case "AM_GROESSTE_AMPL":
                    return 0x01;
                case "AM_STABIL_ECHO":
                    return 0x02;
            }
            return 0;
        }

        /// <summary>
        /// Uses only bits 0 to 2, so every masked value 0x00 to 0x07 has a case and the trailing ""
        /// is never reached. Example: 0x45 &amp; 0x07 = 0x05, giving "BA_REFERENZ". These bits do
        /// not overlap bits 5 and 6, which GetAuswertemethodeFromByte reads.
        /// </summary>
        public static string GetBetriebsartFromByte(byte ba)
        {
            switch (ba&0x07)
            {
                case 0x00:
                    return "BA_GESPERRT";
                case 0x01:
                    return "BA_REFLEXTASTER";
                case 0x02:
                    return "BA_REFLEXSCHRANKE";
                case 0x03:
                    return "BA_EINWEG_SENDER";
                case 0x04:
                    return "BA_EINWEG_EMPFAENGER";
                case 0x05:
                    return "BA_REFERENZ";
                case 0x06:
                    return "BA_DIFFERENZ";
                case 0x07:
                    return "BA_FUELLSTAND";
                
            }
            return "";
        }

        /// <summary>
        /// Inverse of GetBetriebsartFromByte, giving a value in 0x00 to 0x07 for the low three
        /// bits. An unknown name falls back to 0x00, which reads back as "BA_GESPERRT".
        /// </summary>
        public static byte GetBetriebsartFromConst(string fromConst)
        {
            switch(fromConst)
            {
                case "BA_GESPERRT":
                    return 0x00;
                case "BA_REFLEXTASTER":
                    return 0x01;
                case "BA_REFLEXSCHRANKE":
                    return 0x02;
                case "BA_EINWEG_SENDER":
                    return 0x03;
                case "BA_EINWEG_EMPFAENGER":
                    return 0x04;
                case "BA_REFERENZ":
                    return 0x05;
                case "BA_DIFFERENZ":
                    return 0x06;
                case "BA_FUELLSTAND":
                    return 0x07;
                
            }
            return 0x00;
        }

        /// <summary>
        /// Evaluation method constant to its Lang text. The Lang fields drop the AM_ prefix, e.g.
        /// "AM_STABIL_ECHO" maps to Lang.STABIL_ECHO.
        /// </summary>
        public static string GetAuswertemethodeLang(string fromConstant)
        {
            switch (fromConstant)
            {
                case "AM_ERSTES_ECHO":
                    return Lang.ERSTES_ECHO;
                case "AM_GROESSTE_AMPL":
                    return Lang.GROESSTE_AMPL;
                case "AM_STABIL_ECHO":
                    return Lang.STABIL_ECHO;
            }
            return "";
        }

        /// <summary>
        /// Several Lang fields are named differently from the constants they map to, e.g.
        /// Lang.BA_REFERENZMESSUNG gives "BA_REFERENZ" and Lang.BA_SENSOR_GESPERRT gives
        /// "BA_GESPERRT", so this table and GetBetriebsartLang must be edited together.
        /// </summary>
        public static string GetBetriebsartConstFromLang(string lang)
        {
            if (lang == Lang.BA_SENSOR_GESPERRT)
                return "BA_GESPERRT";
            if (lang == Lang.BA_REFLEXTASTER)
                return "BA_REFLEXTASTER";
            if (lang == Lang.BA_REFLEXSCHRANKE)
                return "BA_REFLEXSCHRANKE";
            if (lang == Lang.BA_REFERENZMESSUNG)
                return "BA_REFERENZ";
            if (lang == Lang.BA_FUELLSTANDSMESSUNG)
                return "BA_FUELLSTAND";
            if (lang == Lang.BA_EINWEGSCHRANKE_SENDER)
                return "BA_EINWEG_SENDER";
            if (lang == Lang.BA_EINWEGSCHRANKE_EMPF)
                return "BA_EINWEG_EMPFAENGER";
            if (lang == Lang.BA_DIFFERENZMESSUNG)
                return "BA_DIFFERENZ";
            return "";
        }

        /// <summary>
        /// Pairs with GetBetriebsartConstFromLang. Each name here must also match a case in
        /// GetBetriebsartFromConst, or the byte conversion falls back to 0x00.
        /// </summary>
        public static string GetBetriebsartLang(string fromConstant)
        {
            switch (fromConstant)
            {
                case "BA_GESPERRT":
                    return Lang.BA_SENSOR_GESPERRT;
                case "BA_REFLEXTASTER":
                    return Lang.BA_REFLEXTASTER;
                case "BA_REFLEXSCHRANKE":
                    return Lang.BA_REFLEXSCHRANKE;
                case "BA_REFERENZ":
                    return Lang.BA_REFERENZMESSUNG;
                case "BA_FUELLSTAND":
                    return Lang.BA_FUELLSTANDSMESSUNG;
                case "BA_EINWEG_SENDER":
                    return Lang.BA_EINWEGSCHRANKE_SENDER;
                case "BA_EINWEG_EMPFAENGER":
                    return Lang.BA_EINWEGSCHRANKE_EMPF;
                case "BA_DIFFERENZ":
                    return Lang.BA_DIFFERENZMESSUNG;
            }
            return "";
        }

        /// <summary>
        /// Hysteresis constant to display text, with "HYSTERESE_SYMM" mapping to
        /// Lang.HYST_SYMMETRISCH.
        /// </summary>
        public static string GetHystLangFromConstant(string str)
        {
            switch (str)
            {
                case "HYSTERESE_AUS":
                    return Lang.HYST_AUS;
                case "HYSTERESE_NAH":
                    return Lang.HYST_NAH;
                case "HYSTERESE_FERN":
                    return Lang.HYST_FERN;
                case "HYSTERESE_SYMM":
                    return Lang.HYST_SYMMETRISCH;
            }
            return "";
        }

        /// <summary>
        /// Reverse of GetHystLangFromConstant. Null or unknown text yields "", which
        /// GetHystereseFromConst then turns into 0x00.
        /// </summary>
        public static string GetHystereseConstants(string fromtext)
        {
            if (fromtext == Lang.HYST_AUS)
                return "HYSTERESE_AUS";
            if (fromtext == Lang.HYST_FERN)
                return "HYSTERESE_FERN";
            if (fromtext == Lang.HYST_NAH)
                return "HYSTERESE_NAH";
            if (fromtext == Lang.HYST_SYMMETRISCH)
                return "HYSTERESE_SYMM";
            return "";
        }

        /// <summary>
        /// Byte codes are AUS 0x00, FERN 0x01, NAH 0x02, SYMM 0x03. FERN comes before NAH here even
        /// though the text lookups list NAH first; only this byte order matters. Unknown names give
        /// 0x00, the same as AUS.
        /// </summary>
        public static byte GetHystereseFromConst(string fromConst)
        {
            switch (fromConst)
            {
                case "HYSTERESE_AUS":
                    return 0x00;
                case "HYSTERESE_FERN":
                    return 0x01;
                case "HYSTERESE_NAH":
                    return 0x02;
                case "HYSTERESE_SYMM":
                    return 0x03;
            }
            return 0x00;
        }

        /// <summary>
        /// Compares the whole byte without masking, so any value above 0x03 (e.g. 0x13) returns ""
        /// instead of a mode.
        /// </summary>
        public static string GetSchaltBetriebsartFromNum(byte ba)
        {
            switch (ba)
            {
                case 0x00:
                    return "KONF_BA_INAKTIV";
                case 0x01:
                    return "KONF_BA_1SP";
                case 0x02:
                    return "KONF_BA_2SP";
                case 0x03:
                    return "KONF_BA_ALARM";
            }
            return "";
        }

        /// <summary>
        /// "KONF_BA_INAKTIV" is shared with the analog output tables and maps to the same
        /// Lang.BA_INAKTIV there.
        /// </summary>
        public static string GetSchaltBetriebsart(string fromConst)
        {
            switch (fromConst)
            {
                case "KONF_BA_INAKTIV":
                    return Lang.BA_INAKTIV;
                case "KONF_BA_1SP":
                    return Lang.SBA_1SP;
                case "KONF_BA_2SP":
                    return Lang.SBA_2SP;
                case "KONF_BA_ALARM":
                    return Lang.SBA_ALARM;
            }
            return "";
        }

        /// <summary>
        /// Compares the whole byte, so only 0x00 to 0x05 give a name and 0x06 and up return "". The
        /// zero code shares the name "KONF_BA_INAKTIV" with the switching output table.
        /// </summary>
        public static string GetAnalogBetriebsartConstFromByte(byte b)
        {
            switch (b)
            {
                case 0x00:
                    return "KONF_BA_INAKTIV";
                case 0x01:
                    return "KONF_BA_420";
                case 0x02:
                    return "KONF_BA_020";
                case 0x03:
                    return "KONF_BA_SPANNUNG";
                case 0x04:
                    return "KONF_BA_FREQUENZ";
                case 0x05:
                    return "KONF_BA_PWM";
            }
            return "";
        }

        /// <summary>
        /// Inverse of GetAnalogBetriebsartConstFromByte. An unknown name, including a
        /// switching-only name such as "KONF_BA_1SP", falls back to 0x00.
        /// </summary>
        public static byte GetAnalogBetriebsartByteFromConst(string fromConst)
        {
            switch (fromConst)
            {
                case "KONF_BA_INAKTIV":
                    return 0x00;
                case "KONF_BA_420":
                    return 0x01;
                case "KONF_BA_020":
                    return 0x02;
                case "KONF_BA_SPANNUNG":
                    return 0x03;
                case "KONF_BA_FREQUENZ":
                    return 0x04;
                case "KONF_BA_PWM":
                    return 0x05;
            }
            return 0x00;
        }

        /// <summary>
        /// The cases are listed in a different order from the byte codes, but each name is matched
        /// on its own, so order does not affect the result.
        /// </summary>
        public static string GetAnalogBetriebsartFromConst(string fromConst)
        {
            switch (fromConst)
            {
                case "KONF_BA_INAKTIV":
                    return Lang.BA_INAKTIV;
                case "KONF_BA_FREQUENZ":
                    return Lang.FREQUENZAUSGANG;
                case "KONF_BA_PWM":
                    return Lang.PWM_AUSGANG;
                case "KONF_BA_SPANNUNG":
                    return Lang.SPANNUNGSAUSGANG;
                case "KONF_BA_020":
                    return Lang.STROMAUSG_020;
                case "KONF_BA_420":
                    return Lang.STROMAUSG_420;
            }
            return "";
        }

        /// <summary>
        /// Lang.BA_INAKTIV is also tested in GetSchaltBetriebsartFromLang, so that text gives
        /// "KONF_BA_INAKTIV" in both the analog and the switching tables.
        /// </summary>
        public static string GetAnalogBetriebsartFromLang(string fromLang)
        {
            if (fromLang == Lang.BA_INAKTIV)
                return "KONF_BA_INAKTIV";
            if (fromLang == Lang.FREQUENZAUSGANG)
                return "KONF_BA_FREQUENZ";
            if (fromLang == Lang.PWM_AUSGANG)
                return "KONF_BA_PWM";
            if (fromLang == Lang.SPANNUNGSAUSGANG)
                return "KONF_BA_SPANNUNG";
            if (fromLang == Lang.STROMAUSG_020)
                return "KONF_BA_020";
            if (fromLang == Lang.STROMAUSG_420)
                return "KONF_BA_420";
            return "";
        }

        /// <summary>
        /// Switching output display text to constant name. Pass the result to
        /// GetSchaltBetriebsartByte to get the byte 0x00 to 0x03.
        /// </summary>
        public static string GetSchaltBetriebsartFromLang(string fromLang)
        {
            if (fromLang == Lang.BA_INAKTIV)
                return "KONF_BA_INAKTIV";
            if (fromLang == Lang.SBA_1SP)
                return "KONF_BA_1SP";
            if (fromLang == Lang.SBA_2SP)
                return "KONF_BA_2SP";
            if (fromLang == Lang.SBA_ALARM)
                return "KONF_BA_ALARM";
            return "";
        }

        /// <summary>
        /// Inverse of GetSchaltBetriebsartFromNum. Unknown names give 0x00, the same as inactive.
        /// </summary>
        public static byte GetSchaltBetriebsartByte(string fromConst)
        {
            switch (fromConst)
            {
                case "KONF_BA_INAKTIV":
                    return 0x00;
                case "KONF_BA_1SP":
                    return 0x01;
                case "KONF_BA_2SP":
                    return 0x02;
                case "KONF_BA_ALARM":
                    return 0x03;
            }
            return 0x00;
        }

        /// <summary>
        /// Compares the whole byte, so 0x07 and up return "". Codes 0x01 to 0x06 follow the same
        /// slot order as GetTeachInConst.
        /// </summary>
        public static string GetPotiConstFromByte(byte bt)
        {
            switch (bt)
            {
                case 0x00:
                    return "POT_INAKTIV";
                case 0x01:
                    return "POT_S1_SP1";
                case 0x02:
                    return "POT_S1_SP2";
                case 0x03:
                    return "POT_S2_SP1";
                case 0x04:
                    return "POT_S2_SP2";
                case 0x05:
                    return "POT_ANALOGANFANG";
                case 0x06:
                    return "POT_ANALOGENDE";
            }
            return "";
        }

        /// <summary>
        /// Inverse of GetPotiConstFromByte. Unknown names give 0x00, the inactive code.
        /// </summary>
        public static byte GetPotiFromConst(string fromConst)
        {
            switch (fromConst)
            {
                case "POT_INAKTIV":
                    return 0x00;
                case "POT_S1_SP1":
                    return 0x01;
                case "POT_S1_SP2":
                    return 0x02;
                case "POT_S2_SP1":
                    return 0x03;
                case "POT_S2_SP2":
                    return 0x04;
                case "POT_ANALOGANFANG":
                    return 0x05;
                case "POT_ANALOGENDE":
                    return 0x06;
            }
            return 0x00;
        }

        /// <summary>
        /// Differs from GetFSMBetriebsartConst only in the letter case of its name. It takes a byte
        /// 0x00 to 0x02 instead of display text, and any other byte gives "".
        /// </summary>
        public static string GetFsmBetriebsartConst(byte fromByte)
        {
            switch (fromByte)
            {
                case 0x00:
                    return "XI_FSM_INAKTIV";
                case 0x01:
                    return "XI_FSM_MIT";
                case 0x02:
                    return "XI_FSM_OHNE";
            }
            return "";
        }

        /// <summary>
        /// Codes 0x01 to 0x06 mirror the potentiometer codes, and 0x07 gives the unprefixed
        /// "TEACH_NULLPUNKT". A byte of 0x08 or more returns "".
        /// </summary>
        public static string GetTeachInConst(byte fromByte)
        {
            switch (fromByte)
            {
                case 0x00:
                    return "XI_TEACH_INAKTIV";
                case 0x01:
                    return "XI_TEACH_S1SP1";
                case 0x02:
                    return "XI_TEACH_S1SP2";
                case 0x03:
                    return "XI_TEACH_S2SP1";
                case 0x04:
                    return "XI_TEACH_S2SP2";
                case 0x05:
                    return "XI_TEACH_ANALOGANFANG";
                case 0x06:
                    return "XI_TEACH_ANALOGENDE";
                case 0x07:
                    return "TEACH_NULLPUNKT";
            }
            return "";
        }

        /// <summary>
        /// Inverse of GetFsmBetriebsartConst. Unknown names give 0x00, the same as
        /// "XI_FSM_INAKTIV".
        /// </summary>
        public static byte GetFsmBetriebsartByte(string fromConst)
        {
            switch (fromConst)
            {
                case "XI_FSM_INAKTIV":
                    return 0x00;
                case "XI_FSM_MIT":
                    return 0x01;
                case "XI_FSM_OHNE":
                    return 0x02;
            }
            return 0x00;
        }

        /// <summary>
        /// Inverse of GetTeachInConst. Unknown names, including a prefixed "XI_TEACH_NULLPUNKT",
        /// give 0x00.
        /// </summary>
        public static byte GetTeachInByte(string fromConst)
        {
            switch (fromConst)
            {
                case "XI_TEACH_INAKTIV":
                    return 0x00;
                case "XI_TEACH_S1SP1":
                    return 0x01;
                case "XI_TEACH_S1SP2":
                    return 0x02;
                case "XI_TEACH_S2SP1":
                    return 0x03;
                case "XI_TEACH_S2SP2":
                    return 0x04;
                case "XI_TEACH_ANALOGANFANG":
                    return 0x05;
                case "XI_TEACH_ANALOGENDE":
                    return 0x06;
                case "TEACH_NULLPUNKT":
                    return 0x07;
            }
            return 0x00;
        }
    }
}
