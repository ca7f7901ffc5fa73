/*
 * Entry point: enables visual styles, refuses to run after a fixed expiry date, and warns during
 * the last two weeks before it. It then opens the form chosen by the first command-line argument.
 */
using System;
using System.Windows.Forms;

using Common.Forms;

namespace MyWorldTime
{
   static class Program
   {
      /// <summary>
      /// The main entry point for the application.
      /// </summary>
      [STAThread]
      static void Main(string[] args)
      {
         Application.EnableVisualStyles();
         Application.SetCompatibleTextRenderingDefault(false);

         DateTime expireDate  = new DateTime(2011,1,30);
         TimeSpan tsRemaining = expireDate - DateTime.Now;
         // Days truncates toward zero, so less than one full day left counts as expired, and 14.9
         // days left reads as 14 and shows the warning.
         if ( tsRemaining.Days <= 0 )
         {
            MessageBox.Show("This version of My World Time has expired. Please contact the author for a new release.", "Expiration Notice", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
         }
         else if ( tsRemaining.Days < 15 )
         {
            MessageBox.Show(String.Format("This version of My World Time is about to expire in {0} days. Please contact the author for a new release.", tsRemaining.Days), "Expiration Warning", MessageBoxButtons.OK, MessageBoxIcon.Information);
         }

         if ( args.Length > 0 )
         {
              // Prefix matching means an argument such as "/worldtime" also opens the world time
              // form; any unrecognized argument, or none, falls back to MainForm.
              if ( args[0].StartsWith("/world") )
                 Application.Run(new WorldTimeForm());
              else if ( args[0].StartsWith("/unit") )
                 Application.Run(new UnitConversionForm());
              else if ( args[0].StartsWith("/stopwatch") )
                 Application.Run(new StopWatchForm());
              else
                 Application.Run(new MainForm());
         }
         else
            Application.Run(new MainForm());
      }
   }
}
