/*
 * Computes a time-based code from 0 to 999999 from a shared secret, using HMAC-SHA1 over 60-second
 * steps and dynamic truncation. Set Secret first, then call CalculateOneTimePassword. That call
 * fills Timestamp, Hmac, Offset and OneTimePassword in that order.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace MyIxmeRio
{
    public class OneTimeClass
    {
		public OneTimeClass()
        {
        }

        int _offset,_oneTimePassword;
        long _timestamp;
        byte[] _hmac, _secret;

        public int Offset
        {
            get
            {
                return _offset;
            }
            private set
            {
                _offset = value;
            }
        }
        public int OneTimePassword
        {
            get
            {
                return _oneTimePassword;
            }
            set
            {
                _oneTimePassword = value;
            }
        }
        public long Timestamp
        {
            get
            {
                return _timestamp;
            }
            private set
            {
                _timestamp = value;
            }
        }
        public byte[] Hmac
        {
            get
            {
                return _hmac;
            }
            private set
            {
                _hmac = value;
            }
        }
        public byte[] Secret
        {
            get
            {
                return _secret;
            }
            set
            {
                _secret = value;
            }
        }
        

        public void CalculateOneTimePassword()
        {
            // Example: 150 seconds after the epoch gives step 2, so the code changes once per
            // minute. Seconds are rounded first, so 119.6 s already counts as 120, which is step
            // 2.
            Timestamp = Convert.ToInt64(GetUnixTimestamp() / 60);

            //Catch endianness on machine and convert timestamp
            var timestampBytes = BitConverter.GetBytes(Timestamp).Reverse().ToArray();

            // Secret must be set before this call, because the HMAC constructor rejects a null
            // key.
            Hmac = new HMACSHA1(Secret).ComputeHash(timestampBytes);

            // The low 4 bits of the last of the 20 hash bytes pick a start from 0 to 15. Offset +
            // 3 is therefore at most 18 and stays inside the hash.
            Offset = Hmac.Last() & 0xf;
            // Masking the top bit makes the 31-bit number non-negative before % 1000000 keeps its
            // last six decimal digits. For example, 1234567890 becomes 567890.
            OneTimePassword = ((Hmac[Offset] & 0x7f) << 24
              | (Hmac[Offset + 1] & 0xff) << 16
              | (Hmac[Offset + 2] & 0xff) << 8
              | (Hmac[Offset + 3] & 0xff)) % 1000000;
        }
        /// <summary>
        /// Whole seconds since the Unix epoch in UTC, rounded to the nearest second.
        /// </summary>
        static long GetUnixTimestamp()
        {
            return Convert.ToInt64(Math.Round((DateTime.UtcNow
                - new DateTime(1970, 1, 1, 0, 0, 0))
                .TotalSeconds));
        }
    }
}
