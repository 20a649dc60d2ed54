/*
 * Lists the ways a rating can be requested, and InApp is the only member.
 */
namespace ElvaLor.Client.Logic.RateMyApp.Enums
{
    public enum RateMyAppMethodEnum
    {
        InApp
    }
}
