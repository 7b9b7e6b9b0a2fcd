/*
 * Signs, with HMAC-SHA256 keyed by the secret key, a string that identifies this desktop and the
 * current time. GenerateAccessToken gets that string from CanonicalString, which writes it into
 * one shared static AccessTokenDto. HashString then returns a new DTO that holds only the
 * timestamp and the base64url hash.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using GalraNo.Mobile.D2d.CommanEntity.Constant;
using GalraNo.Mobile.D2d.Dto;

namespace GalraNo.Mobile.D2d.CommanEntity.Helper
{
    public static class AccessTokenManager
    {
        static AccessTokenDto accessTokenDto = new AccessTokenDto();
        public static AccessTokenDto GenerateAccessToken(string secretKey)
    {
        // A null or empty key yields an empty DTO, and nothing is signed.
        if (string.IsNullOrEmpty(secretKey))
        {
            return new AccessTokenDto();
        }
            AccessTokenDto accessTokenDto = CanonicalString();
        return HashString(secretKey, accessTokenDto.canonicalString, accessTokenDto.isoDateString);

        }
        public static AccessTokenDto HashString(String secretKey, string canonicalString, string isoDateString)
        {
            byte[] key = Encoding.UTF8.GetBytes(secretKey);
            byte[] stringToSign = Encoding.UTF8.GetBytes(canonicalString);

            using (HMACSHA256 hmacSha256 = new HMACSHA256(key))
            {
                string base64hmac = Convert.ToBase64String(hmacSha256.ComputeHash(stringToSign));
                // The 32-byte digest is 44 base64 characters ending in one "=". After "+" and "/"
                // are swapped and the padding is trimmed, the token is 43 characters.
                string base64Url = Base64UrlEncode(base64hmac);

                // The canonical string is cleared here. The caller gets the date that went into
                // the signed string, together with the hash.
                return new AccessTokenDto()
                {
                    canonicalString = string.Empty, isoDateString = isoDateString, hashString = base64Url
                };
            }
        }

        private static string Base64UrlEncode(string base64String)
        {
            return base64String.Replace('+', '-')
                .Replace('/', '_')
                .TrimEnd('=');
        }

        private static AccessTokenDto CanonicalString()
        {
            var isoDateString = GetIsoDateString();

            var stringToSign = DeviceId() + isoDateString + GenerateSalt();

            accessTokenDto.canonicalString = stringToSign;
            accessTokenDto.isoDateString = isoDateString;

            return accessTokenDto;
        }

        private static string DeviceId()
        {
            var deviceId = Dns.GetHostName().ToLower() + "_" + WindowsIdentity.GetCurrent().Name.Replace(@"\", string.Empty).ToLower();
            return deviceId;
        }

        private static string GetIsoDateString()
        {
            return DateTime.UtcNow.ToString("O");

        }

        private static string GenerateSalt()
        {
            return ApplicationConstants.SaltValue;
        }

    }
}
