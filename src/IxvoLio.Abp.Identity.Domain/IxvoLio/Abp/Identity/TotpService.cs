/*
 * Implements ITotpService as HMAC-SHA1 time-based codes using three-minute steps counted from the
 * Unix epoch. GenerateCode and ValidateCode each read the current step number, key an HMACSHA1
 * with the security token and call ComputeTotp. ComputeTotp hashes the step bytes with the UTF-8
 * modifier appended and reduces the hash to a number below 1,000,000. Validation tries the current
 * step and two steps on either side. The service is registered as a singleton and holds only
 * static read-only state.
 */
using System;
using System.Buffers.Binary;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Volo.Abp.DependencyInjection;

namespace IxvoLio.Abp.Identity;

internal class DefaultTotpService : ITotpService, ISingletonDependency
{
    private static readonly TimeSpan _timestep = TimeSpan.FromMinutes(3);
    /// <summary>
    /// The encoder throws on invalid UTF-16 in the modifier instead of substituting characters, and
    /// writes no byte-order mark.
    /// </summary>
    private static readonly Encoding _encoding = new UTF8Encoding(false, true);

    public static byte[] GenerateRandomKey()
    {
        var bytes = new byte[20];
        RandomNumberGenerator.Fill(bytes);
        return bytes;
    }

    internal static int ComputeTotp(HashAlgorithm hashAlgorithm, ulong timestepNumber, string modifier)
    {
        // HostToNetworkOrder puts the eight step bytes in big-endian order whatever the machine's
        // byte order.
        var timestepNumberAsBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((long) timestepNumber));
        var hash = hashAlgorithm.ComputeHash(ApplyModifier(timestepNumberAsBytes, modifier));
        // The low four bits of the last hash byte choose an offset from 0 to 15, and four bytes
        // are read from there. Masking the top bit with 0x7f keeps the value non-negative, and %
        // 1_000_000 then leaves at most six digits.
        var offset = hash[^1] & 0x0f;
        return ((hash[offset] & 0x7f) << 24
            | (hash[offset + 1] & 0xff) << 16
            | (hash[offset + 2] & 0xff) << 8
            | (hash[offset + 3] & 0xff)) % 1_000_000;
    }

    private static byte[] ApplyModifier(byte[] input, string modifier)
    {
        if (string.IsNullOrEmpty(modifier))
        {
            return input;
        }
        var modifierBytes = _encoding.GetBytes(modifier);
        var combined = new byte[checked(input.Length + modifierBytes.Length)];
        Buffer.BlockCopy(input, 0, combined, 0, input.Length);
        Buffer.BlockCopy(modifierBytes, 0, combined, input.Length, modifierBytes.Length);
        return combined;
    }

    private static ulong GetCurrentTimeStepNumber()
    {
        var delta = DateTimeOffset.UtcNow - DateTimeOffset.UnixEpoch;
        return (ulong) (delta.Ticks / _timestep.Ticks);
    }

    public string GenerateCode(byte[] securityToken, string modifier = null, int length = 6)
    {
        if (securityToken == null)
        {
            throw new ArgumentNullException(nameof(securityToken));
        }

        var currentTimeStepNumber = GetCurrentTimeStepNumber();
        using var hashAlgorithm = new HMACSHA1(securityToken);
        var code = ComputeTotp(hashAlgorithm, currentTimeStepNumber, modifier);
        // PadLeft restores leading zeros, so 4321 with length 6 becomes "004321". A length below
        // the digit count never shortens the code.
        return code.ToString().PadLeft(length, '0');
    }

    public bool ValidateCode(byte[] securityToken, int code, string modifier = null)
    {
        if (securityToken == null)
        {
            throw new ArgumentNullException(nameof(securityToken));
        }

        var currentTimeStepNumber = GetCurrentTimeStepNumber();
        using var hashAlgorithm = new HMACSHA1(securityToken);
        for (var i = -2; i <= 2; i++)
        {
            var computedTotp = ComputeTotp(hashAlgorithm, (ulong) ((long) currentTimeStepNumber + i), modifier);
            if (computedTotp == code)
            {
                return true;
            }
        }

        // No match
        return false;
    }
}
