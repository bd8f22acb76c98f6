using System.Windows.Forms;
using System.Drawing;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for IColorPicker.
	/// </summary>
	public interface IColorPickerTool: IToolBase
	{
		Color Color
		{
			get; set;
		}
	}
}
