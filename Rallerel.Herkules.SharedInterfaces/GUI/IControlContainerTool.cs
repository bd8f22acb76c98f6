/*
 * Toolbar tool that holds any object as its Control, typed as object rather than a specific
 * control class.
 */
namespace Rallerel.Herkules.SharedInterfaces.GUI
{
    public interface IControlContainerTool : IToolBase
    {
        object Control
        {
            get;
            set;
        }
    }
}
