using Microsoft.Win32;
using NUnit.Framework;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace MPMileage.Tests
{
    /// <summary>
    /// Runs once before all tests. build.sh points HOME and MONO_REGISTRY_PATH at a fresh folder,
    /// so the registry written here is the tests' own. DataManager's constructor shows a MessageBox
    /// when no OLE DB provider is registered, so one is seeded.
    /// </summary>
    [SetUpFixture]
    public class TestEnvironment
    {
        [SetUp]
        public void SeedRegistry()
        {
            using( RegistryKey key = Registry.ClassesRoot.CreateSubKey( "CLSID\\{00000000-0000-0000-0000-00000000AB01}" ) )
            {
                key.CreateSubKey( "OLE DB Provider" ).Close();
                using( RegistryKey progId = key.CreateSubKey( "ProgID" ) )
                {
                    progId.SetValue( "", "Microsoft.Jet.OLEDB.4.0" );
                }
            }
        }

        /// <summary>
        /// A form's control by its Name.
        /// </summary>
        internal static T Find<T>( Control parent, string name ) where T : Control
        {
            return (T)parent.Controls.Find( name, true )[0];
        }

        /// <summary>
        /// Runs the action while another thread answers each modal window that opens, on whichever
        /// thread shows it: with its accept button (a file dialog's Open), or else by closing it.
        /// Returns the titles of the windows answered.
        /// </summary>
        internal static List<string> AnsweringDialogs( Action action )
        {
            List<string> titles = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            bool done = false;
            Thread answerer = new Thread( () =>
            {
                while( !done )
                {
                    Thread.Sleep( 300 );
                    foreach( Form form in new ArrayList( Application.OpenForms ) )
                    {
                        if( !form.Modal || !form.Visible || !answered.Add( form ) )
                            continue;
                        form.Invoke( new MethodInvoker( () =>
                        {
                            titles.Add( form.Text );
                            if( form.AcceptButton != null )
                                form.AcceptButton.PerformClick();
                            else
                                form.Close();
                        } ) );
                    }
                }
            } );
            answerer.Start();
            try
            {
                action();
            }
            finally
            {
                done = true;
                answerer.Join();
            }
            return titles;
        }
    }
}
