/*
 * Holds a token, its security token and a creation time, with both a parameterless and a full
 * constructor.
 */
using System;

namespace IxvoLio.Abp.Identity;

public class SecurityTokenCacheItem
{
    public string Token { get; set; }
    public string SecurityToken { get; set; }
    public DateTime CreateOn { get; set; }

    public SecurityTokenCacheItem()
    {
    }

    public SecurityTokenCacheItem(string token, string securityToken, DateTime createOn)
    {
        Token = token;
        SecurityToken = securityToken;
        CreateOn = createOn;
    }

    /// <summary>
    /// For example, uniqueId "ab12" with purpose "Login" gives "Totp:Login;p:AB12". Only uniqueId
    /// is upper-cased, so the purpose stays case-sensitive.
    /// </summary>
    public static string CalculateCacheKey(string uniqueId, string purpose)
    {
        return "Totp:" + purpose + ";p:" + uniqueId.ToUpper();
    }
}
