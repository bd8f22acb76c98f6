/*
 * Holds one MainForm for the application, created on the first read of Mainform and returned
 * unchanged on every later read.
 */
using Rallerel.Bl.UpdateClient.FormMgr;

namespace Rallerel.Bl.UpdateClient.FormMgr
{
    public static class Formmanager
    {
        private static MainForm _mainform = null;

        public static MainForm Mainform
        {
            get
            {
                if (_mainform == null)
                {
                    _mainform = new MainForm();
                }
                return _mainform;
            }
        }
		
    }
}
