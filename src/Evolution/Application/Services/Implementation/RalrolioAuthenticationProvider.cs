using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Application.Services.Interfaces;
using Ralrolio.Evolution.Domain.Entities.Authentication;

namespace Ralrolio.Evolution.Application.Services.Implementation;

/// <summary>
/// Checks a user name and password against the stored users, whose passwords are kept as the
/// hexadecimal SHA-256 hash of their UTF-8 text.
/// </summary>
public class RalrolioAuthenticationProvider : IRalrolioAuthenticationProvider
{
    private readonly IRepositoryFactory repositoryFactory;

    public RalrolioAuthenticationProvider(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    public bool Authenticate(string username, string password)
    {
        if (string.IsNullOrEmpty(username) || password == null)
            return false;

        RalrolioUser user = repositoryFactory.GetAll<RalrolioUser>().FirstOrDefault(x => x.UserName == username);
        return user != null && string.Equals(user.PasswordHash, Hash(password), StringComparison.OrdinalIgnoreCase);
    }

    private static string Hash(string password)
    {
        using (var sha = SHA256.Create())
            return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(password)).Select(b => b.ToString("x2")));
    }
}
