// RFC 4648 Base32 decoding of the OTP secrets.
using System;
using System.Collections.Generic;

namespace MyIxmeRio
{
    public static class Base32
    {
        private const string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";

        public static byte[] ToBytes(string input)
        {
            var bytes = new List<byte>();
            int buffer = 0, bits = 0;
            foreach (char c in input.TrimEnd('=').ToUpperInvariant())
            {
                int value = Alphabet.IndexOf(c);
                if (value < 0)
                    throw new ArgumentException("Carattere non valido: " + c, nameof(input));
                buffer = (buffer << 5) | value;
                bits += 5;
                if (bits >= 8)
                {
                    bits -= 8;
                    bytes.Add((byte)(buffer >> bits));
                }
            }
            return bytes.ToArray();
        }
    }
}
