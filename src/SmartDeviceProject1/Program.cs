using System;
using System.Windows.Forms;

namespace SmartDeviceProject1
{
    /// <summary>
    /// Entry point; runs Main as the application's root form, so the message loop ends when that
    /// form closes.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            Application.Run(new SmartDeviceProject1.Main());
        }
    }
}
