/*
 * AceApplication's Resume sets ACTIVE and its Pause sets INACTIVE.
 */
namespace ElvaLor.Client.Native
{
    public enum ApplicationExecutionStateEnum
    {
        INACTIVE,
        ACTIVE
    }
}
