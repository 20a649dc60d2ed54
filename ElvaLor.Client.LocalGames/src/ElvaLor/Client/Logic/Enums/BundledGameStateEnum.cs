/*
 * Bundle and game states; being unnumbered, they take the values 0 to 3 in order.
 */
namespace ElvaLor.Client.Logic.Enums
{
    public enum BundledGameStateEnum
    {
        Pending,
        Installing,
        Installed,
        UpdateRequired
    }
}
