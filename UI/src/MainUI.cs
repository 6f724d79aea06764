/*
 * Starts the client interface: LaunchClientUI tries to put an icon image on the clipboard and then
 * runs the main form's message loop. HistoryEvent is a plain record pairing an event name with its
 * sender and arguments.
 */
using System;

using System.Windows.Forms;


using BO;
using DAL;
using System.Data.SqlClient;



using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Tcp;

using DevComponents.DotNetBar;


using System.Drawing;
using Utilities;

using LoginCommonDll;

namespace UI
{
    /// <summary>
    /// Groups a handled event's name with the sender and arguments its handler receives, so they
    /// can be stored together.
    /// </summary>
    public class HistoryEvent
    {
        public string hEvtName;
        public object hSender;
        public EventArgs hEvtArg;
    }
    public class MainUI
    {

        public void canLogout()
        {

        }
        public void ClickOnBrowserData()
        {
        }



        public void ClickOnBrowserTemplate()
        {
        }

        public void ClickOnChangePassword()
        {
        }

        public void ClickOnConfigAuth()
        {
        }

        public void ClickOnCreateTemplate()
        {
        }

        public void ClickOnCreateTemplateMenu()
        {
        }

        public void ClickOnDeleteTemplateDataMenu()
        {
        }

        public void ClickOnLogout()
        {
        }


        public void ClickOnUpdateComponent()
        {
        }

        public void ClickOnUpdateDBConfig()
        {
        }

        public void ClickOnUpdateLicense()
        {
        }

        public void CollectDataWithExcelTemplate()
        {
        }


      

        public void LauchServerUI()
        {
        }

        public static void LaunchClientUI()
        {
            

            // Any failure loading or copying the image is swallowed, so the main form still opens.
            try
            {
                // The path is built by plain concatenation, so it relies on BaseDirectory ending
                // with a separator.
                System.Drawing.Bitmap bitmap = (System.Drawing.Bitmap)System.Drawing.Image.FromFile(AppDomain.CurrentDomain.BaseDirectory +  "favicon.ico");
                // Passing false means the image is not kept on the clipboard after the application
                // exits.
                Clipboard.SetDataObject(bitmap, false);
            }
            catch (Exception)
            {

            }
            // Blocks the calling thread until frmMain closes.
            Application.Run(new frmMain());

        }

        public void SaveTemplateData()
        {
        }

    }

}
