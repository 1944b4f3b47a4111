// Loads the module as an ABP application does, seeds the admin and makes a TOTP code.
// Arguments: securityToken [adminEmail [adminPassword]]
using System;
using System.Linq;
using System.Text;
using IxvoLio.Abp.Identity;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Data;
using Volo.Abp.Identity;

// Loads the module and, dependencies first, those it names in DependsOn; services resolve only
// after Initialize builds the provider.
var application = AbpApplicationFactory.Create<IxvoLioAbpIdentityDomainModule>();
application.Initialize();
var services = application.ServiceProvider;

var context = new DataSeedContext();
// args[0] is the token, so the email and password sit at args[1] and args[2].
if (args.Length > 1) context["AdminEmail"] = args[1];
if (args.Length > 2) context["AdminPassword"] = args[2];
var contributor = services.GetRequiredService<Volo.Abp.Identity.IdentityDataSeedContributor>();
await contributor.SeedAsync(context);
// Single throws unless exactly one admin was recorded; a fresh application has seeded only the
// null tenant.
var admin = ((IdentityDataSeeder)services.GetRequiredService<IIdentityDataSeeder>()).Admins.Single();
Console.WriteLine($"Seeded admin {admin.Email} with password {admin.Password} by {contributor.GetType().FullName}");

var totp = services.GetRequiredService<ITotpService>();
// Without arguments, the UTF-8 bytes of "security-stamp" are the token.
var token = Encoding.UTF8.GetBytes(args.FirstOrDefault() ?? "security-stamp");
var code = totp.GenerateCode(token);
Console.WriteLine($"TOTP code {code}, valid: {totp.ValidateCode(token, int.Parse(code))}");
