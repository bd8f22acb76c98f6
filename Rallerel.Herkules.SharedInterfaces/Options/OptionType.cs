/*
 * Scope of an option, numbered 0 to 3 from global to user; these are plain values, not flags.
 */
namespace Rallerel.Herkules.SharedInterfaces.Options
{
    public enum OptionType : int
    {
        GlobalOption = 0,
        ComputerOption = 1,
        TerminalOption = 2,
        UserOption = 3
    }
}
