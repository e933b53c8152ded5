/*
 * Opens a link through the shell.
 */
using System;
using System.Diagnostics;
using System.Windows;
using Landevik.Common.Log;

namespace Landevik.Common.Net
{
    public class Link
    {
      


        /// <summary>
        /// A string containing @ is treated as an e-mail address and gets a mailto: prefix before
        /// Process.Start. Any failure, including a null argument, is logged as a warning and not
        /// rethrown.
        /// </summary>
        public static void Open(string RealLink)
        {
          
      
            try
            {
                if (RealLink.Contains("@"))
                    RealLink="mailto:"+RealLink;

                Process.Start(RealLink);
            }
            catch(Exception ex)
            {
                LogManager.GetInstance(
                                  LogManager.DEFAULT_KEY
                      ).SetWarning("Link::Open", ex.ToString());
            }
            
        }


     

       
     
      
    }
}
