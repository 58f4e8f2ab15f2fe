/*
 * Checks a username and password, giving true or false.
 */
namespace Ralrolio.Evolution.Application.Services.Interfaces;

public interface IRalrolioAuthenticationProvider
{
    bool Authenticate(string username, string password);
}
