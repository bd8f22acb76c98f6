/*
 * Three plain scripting language values: CSharp is 0, VisualBasic is 1 and JScript is 2.
 */
namespace Rallerel.Herkules.SharedInterfaces.Scripting
{
    public enum ScriptingLanguage : int
    {
        CSharp = 0,
        VisualBasic = 1,
        JScript = 2
    }
}
