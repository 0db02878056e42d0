using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Windows.Forms;
using Microsoft.Exchange.WebServices.Data;
using vsoftware_comman_api;

namespace AldaNo.Upload
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(CreateForm());
        }

        /// <summary>
        /// The owner's part: the Exchange service from the settings, the product, the folder list
        /// that LoadData adds to, and the target mailbox when one is set.
        /// </summary>
        public static UploadOSTFile CreateForm()
        {
            NameValueCollection settings = ConfigurationManager.AppSettings;
            UploadOSTFile form = new UploadOSTFile();
            form.exservices = new ExchangeService { Url = new Uri(settings["ServiceUrl"]), Credentials = new WebCredentials(settings["UserName"], settings["Password"]) };
            form.pd = new Product { pd_title = "Upload Outlook OST or PST Files" };
            form.FolderList = new List<clsFolderList>();
            form.source_connecting_thread = true;
            if (!string.IsNullOrEmpty(settings["TargetMailbox"]))
                form.currentmailbox = settings["TargetMailbox"];
            CreateHandles(form);
            return form;
        }

        /// <summary>
        /// Under Mono a control whose window is not made yet answers InvokeRequired with false on
        /// every thread, so the worker would use the controls of the hidden wizard tabs directly.
        /// Their windows are made here, on the thread that runs the form.
        /// </summary>
        private static void CreateHandles(Control control)
        {
            IntPtr handle = control.Handle;
            foreach (Control child in control.Controls)
                CreateHandles(child);
        }
    }
}
