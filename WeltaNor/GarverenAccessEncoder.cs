/*
 * Turns a hex string into bytes by reading pairs of hex digits, then runs those bytes through RC4
 * with the built-in key. Two checks read the result: one tests bit value 2 of the second byte, and
 * the other looks for a marker substring in the decoded text. Bin2STR goes the other way, from
 * bytes to lowercase hex.
 */
using System;
using System.Text;
using System.Collections.Generic;

internal class GarverenAccessEncoder
{
    private const int ACCESS_SYSOP = 0x0001;


    // rc4 crypt algorythm
    private static byte[] RC4Crypt(byte[] pDataIn, string key)
    {
        byte t, t1, t2;
        uint i, j=0, ti, yi=0;

        // An empty key falls back to the built-in key, and Decode always passes an empty key, so
        // decoding always uses it.
        if (key.Length <= 0)
            key = "ACCESS_KEY_PLACEHOLDER";

        var pass = Encoding.Default.GetBytes(key);

        byte[] aDataOut = new byte[pDataIn.Length];
        pDataIn.CopyTo(aDataOut, 0);

        byte[] s = new byte[256];
        for (i = 0; i < s.Length; i++)
        {
            s[i] = (byte) i;
        }

        byte[] psw = new byte[256];
        for (i = 0; i < psw.Length; i++)
        {
            psw[i] = pass[i % pass.Length];
        }

        // Key scheduling repeats the key out to 256 bytes and uses it to shuffle s.
        for (i = 0; i < s.Length; i++)
        {
            j = (j + s[i] + psw[i]) % 256;
            t = s[i];
            s[i] = s[j];
            s[j] = t;
        }

        j = 0;
        // Each byte is XORed with a keystream byte, so running the result through again with the
        // same key gives back the input.
        for (i = 0; i < aDataOut.Length; i++)
        {
            yi = (yi + 1) % 256;
            j = (j + s[yi]) % 256;

            t1 = s[yi]; s[yi] = s[j]; s[j] = t1; // перемешиваем
            t2 = s[(s[yi] + s[j]) % 256];
            ti = (byte)(aDataOut[i] ^ t2);
            aDataOut[i] = (byte)ti;
        }
        return aDataOut;
    }


    // main decoding routine
    public static byte[] Decode(string accStr)
    {
        return RC4Crypt(STR2Bin(accStr), "");
    }


    // sysop - rights for all database except sysop
    // (for backward compatibility)
    public static bool SysopFlag(string accStr)
    {
        // Decoded input shorter than two bytes makes this index fail.
        return (Decode(accStr)[1] & 2) != 0;
    }


    // check "no access control" flag
    public static bool AccessControlEnabled(string prmAccStr)
    {
        var acc = Decode(prmAccStr);
        return !Encoding.Default.GetString(acc).Contains("AccessOff12");
    }


    // ***************************
    // Helpers Binary / hex string
    public static string Bin2STR(byte[] bytes)
    {
        var sb = "";

        foreach (var t in bytes)
        {
            // Each byte becomes two lowercase hex digits, so 10 becomes "0a".
            sb += t.ToString("x2");
        }
        return sb;
    }


    public static byte[] STR2Bin(string s)
    {
        // The length is halved with integer division, so an odd final digit is dropped: "abc"
        // gives the single byte 0xab.
        byte[] bArr = new byte[s.Length / 2];

        for (int sIndex = 0, bIndex = 0; bIndex < bArr.Length; bIndex++)
        {
            string substring = s.Substring(sIndex, 2);
            bArr[bIndex] = byte.Parse(substring, System.Globalization.NumberStyles.HexNumber,
                System.Globalization.CultureInfo.InvariantCulture);
            sIndex += 2;
        }

        return bArr;
    }
}
