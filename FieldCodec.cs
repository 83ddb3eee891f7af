/*
 * Converts values between .NET types and packed byte or decimal-digit layouts. It counts set bits,
 * moves IEEE single floats into a layout with a shifted exponent and back, reads zero-terminated
 * ASCII text, and pads byte fields. It also packs DateTime values into numbers of the form
 * yyyymmdd and hhmmss and unpacks them. EncodeFloat and DecodeFloatAt are inverses for ordinary
 * values, and the float date helpers store the year as an offset from 1900.
 */
using System;

internal static class FieldCodec {
    internal static byte CountSetBits(byte value) {
        byte count = 0;
        // Examines the low bit and shifts right until nothing is left, so 0b1011 gives 3.
        for (; value > 0; value >>= 1) {
            if (value % 2 != 0) {
                count++;
            }
        }
        return count;
    }

    internal static byte[] EncodeFloat(float value) {
        int bits = System.BitConverter.ToInt32(System.BitConverter.GetBytes(value), 0);
        // The top byte of the result holds the exponent plus 2, and the next byte holds the sign
        // bit followed by the top 7 mantissa bits. For 1.0f (0x3F800000) this gives 0x81000000,
        // stored little-endian as 00 00 00 81.
        int high = bits >> 16;
        int exponent = (high << 1 & 65280) + 512;
        high = high & 127 | high >> 8 & 128;
        high |= exponent;
        return System.BitConverter.GetBytes(bits & 65535 | high << 16);
    }

    internal static float DateToFloat(System.DateTime date) {
        float result;
        if (date == System.DateTime.MinValue) {
            result = 0f;
        }
        else {
            // Stores the year minus 1900, so 2024-03-15 becomes 1240315, which is small enough to
            // be exact in a float.
            result = ((date.Year - 1900) * 100 + date.Month) * 100 + date.Day;
        }
        return result;
    }

    internal static float DecodeFloat(byte[] data) {
        return DecodeFloatAt(data, 0);
    }

    internal static float DecodeFloatAt(byte[] data, int offset) {
        // A zero top byte decodes as 0f; EncodeFloat itself writes 0f with a top byte of 2.
        if (data[offset + 3] == 0) {
            return 0f;
        }
        uint bits = System.BitConverter.ToUInt32(data, offset);
        // Subtracts the 2 added to the exponent, moves the exponent back down one bit, and moves
        // the sign from bit 23 to bit 31, so 0x81000000 gives 0x3F800000.
        bits = (bits - 33554432u & 4278190080u) >> 1 | (bits & 8388608u) << 8 | bits & 8388607u;
        return System.BitConverter.ToSingle(System.BitConverter.GetBytes(bits), 0);
    }

    internal static string ReadAsciiString(byte[] data, int offset, int maxLength) {
        int length = 0;
        // Stops at the first zero byte or after maxLength bytes, whichever comes first;
        // surrounding whitespace is then trimmed.
        for (; length < maxLength && data[offset + length] != 0; length++) {
        }
        return System.Text.Encoding.ASCII.GetString(data, offset, length).Trim();
    }

    internal static void FillBytes(byte[] data, int offset, int count, byte value) {
        for (int i = offset; i < offset + count; i++) {
            data[i] = value;
        }
    }

    internal static void CopyPadded(byte[] source, byte[] target, int offset, int fieldLength, byte padding) {
        // Copies at most fieldLength bytes and fills the rest of the field with padding. For
        // example, 3 source bytes in a 5-byte field get 2 padding bytes.
        int copyLength = System.Math.Min(source.Length, fieldLength);
        if (offset + copyLength > target.Length) {
            throw new System.Exception(StringTable.Get(599771911));
        }
        System.Buffer.BlockCopy(source, 0, target, offset, copyLength);
        if (copyLength < fieldLength) {
            for (int i = copyLength; i < fieldLength; i++) {
                target[offset + i] = padding;
            }
        }
    }

    internal static void CopyPaddedSingleByte(byte[] source, byte[] target, int offset, int fieldLength, byte padding) {
        int copyLength = System.Math.Min(source.Length, fieldLength);
        if (offset + copyLength > target.Length) {
            throw new System.Exception(StringTable.Get(599771911));
        }
        System.Buffer.BlockCopy(source, 0, target, offset, copyLength);
        if (copyLength < fieldLength) {
            // Writes only one padding byte straight after the copied data, leaving the rest of the
            // field unchanged.
            target[offset + copyLength] = padding;
        }
    }

    internal static (float, float) DateToFloatPair(System.DateTime date) {
        float datePart, timePart;
        if (date == System.DateTime.MinValue) {
            datePart = timePart = 0f;
        }
        else {
            datePart = ((date.Year - 1900) * 100 + date.Month) * 100 + date.Day;
            timePart = (date.Hour * 100 + date.Minute) * 100 + date.Second;
        }
        return (datePart, timePart);
    }

    internal static (int, int) DateToIntPair(System.DateTime date) {
        // Unlike the float forms, this keeps the full four-digit year.
        int datePart = (date.Year * 100 + date.Month) * 100 + date.Day;
        int timePart = (date.Hour * 100 + date.Minute) * 100 + date.Second;
        return (datePart, timePart);
    }

    internal static System.DateTime FloatToDate(float date) {
        return FloatPairToDateTime(date, 0f);
    }

    internal static System.DateTime FloatPairToDateTime(float date, float time) {
        int dateValue = (int)date;
        // Splits the digits, so 1240315 gives day 15, month 3 and year 2024.
        int day = dateValue % 100;
        int yearMonth = dateValue / 100;
        int month = yearMonth % 100;
        int second, minute, hour;
        int year = yearMonth / 100 + 1900;
        // An out-of-range day or month returns 1900-01-01 instead of a decoded date.
        if (day < 1 || month < 1 || day > 31 || month > 12) {
            return new System.DateTime(1900, 1, 1);
        }
        int timeValue = (int)time;
        second = timeValue % 100;
        int hourMinute = timeValue / 100;
        minute = hourMinute % 100;
        hour = hourMinute / 100;
        // An invalid time of day falls back to midnight while the date is kept.
        if (hour > 23 || minute > 59 || second > 59) {
            second = 0;
            minute = 0;
            hour = 0;
        }
        return new System.DateTime(year, month, day, hour, minute, second);
    }

    internal static System.DateTime IntToDate(int date) {
        return IntPairToDateTime(date, 0);
    }

    internal static System.DateTime IntPairToDateTime(int date, int time) {
        int day = date % 100;
        date /= 100;
        int month = date % 100;
        int year = date / 100;
        if (day < 1 || month < 1 || day > 31 || month > 12) {
            return new System.DateTime(1900, 1, 1);
        }
        // A zero time yields midnight; otherwise hhmmss is split like the date.
        if (time != 0) {
            int second = time % 100;
            time /= 100;
            int minute = time % 100;
            int hour = time / 100;
            return new System.DateTime(year, month, day, hour, minute, second);
        }
        return new System.DateTime(year, month, day);
    }

    public static System.DateTime IntPairToDateTimeHms(int date, int time) {
        int day = date % 100;
        date /= 100;
        int month = date % 100;
        int year = date / 100;
        if (time != 0) {
            // Here time is a count of seconds, not hhmmss digits, so 3725 gives 1:02:05; the date
            // is not range-checked.
            int second = time % 60;
            time /= 60;
            int minute = time % 60;
            int hour = time / 60;
            return new System.DateTime(year, month, day, hour, minute, second);
        }
        return new System.DateTime(year, month, day);
    }
}
