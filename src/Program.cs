using System;
using System.Windows.Forms;

namespace MPMileage
{
    /// <summary>
    /// The program's entry point.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The single optional argument is a saved MPMileage configuration (.mpm) file.
        /// </summary>
        [STAThread]
        static void Main( string[] args )
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault( false );
            Application.Run( new MainForm( args ) );
        }
    }
}
