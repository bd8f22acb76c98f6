using System;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for IHelpAssistent.
	/// </summary>
	public interface IHelpAssistent
	{
		/// <summary>
		/// Controls an animated help assistant.
		/// </summary>
		void Open();

		void Close();

		void PlayAnimation(String AnimationName);

		void SetText(String text);

		/// <summary>
		/// Coordinates are short, so each must lie within -32768 to 32767.
		/// </summary>
		void MoveTo(short x, short y);
	}
}
