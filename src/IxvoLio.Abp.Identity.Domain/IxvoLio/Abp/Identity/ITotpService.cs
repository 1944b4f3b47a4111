/*
 * Contract for generating and validating time-based one-time codes from a security token.
 */
namespace IxvoLio.Abp.Identity;

public interface ITotpService
{
    string GenerateCode(byte[] securityToken, string modifier = "IxvoLio1qaz", int length = 6);
    bool ValidateCode(byte[] securityToken, int code, string modifier = "IxvoLio1qaz");
}
