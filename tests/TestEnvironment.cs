using Microsoft.Win32;
using NUnit.Framework;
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
    }
}
