/*
 * NUnit tests that drive MainForm, ParameterModel and KeyVerifier against the per-user registry
 * and temporary files. A SetUp method wipes the licence key before each test, so every test starts
 * as a first run with no trial recorded. Configuration files are written with BinaryFormatter and
 * loaded through the command line or the Load button. Modal windows are answered by
 * TestEnvironment.AnsweringDialogs, and the licence state is checked through the form's caption
 * and buttons.
 */
using Microsoft.Win32;
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace MPMileage.Tests
{
    [TestFixture]
    public class SettingsAndLicenceTests
    {
        /// <summary>
        /// Registry path under HKEY_CURRENT_USER that holds TrialStart and Name; tests read and
        /// rewrite it directly.
        /// </summary>
        private const string LicenceKey = "Software\\MPMileage";

        [SetUp]
        public void FreshLicenceData()
        {
            // Passing false means a missing key is not an error, which is the usual case on the
            // first test.
            Registry.CurrentUser.DeleteSubKeyTree( LicenceKey, false );
        }

        [Test]
        public void StartShowsTheTrialWindow()
        {
            // An empty argument array means no configuration file is loaded at start.
            using( MainForm form = new MainForm( new string[0] ) )
            {
                form.Show();
                Assert.AreEqual( "MPMileage: Trial", form.Text );
                Assert.IsTrue( TestEnvironment.Find<System.Windows.Forms.Button>( form, "buttonRegister" ).Visible );
                Assert.IsFalse( TestEnvironment.Find<System.Windows.Forms.Button>( form, "buttonStartStop" ).Enabled );
                TestEnvironment.Find<System.Windows.Forms.Button>( form, "buttonHelp" ).PerformClick();
            }
        }

        [Test]
        public void ASavedConfigurationLoadsBackFromTheCommandLine()
        {
            ParameterModel saved = new ParameterModel();
            saved.RouteType = RouteTypeEnum.geoSegmentShortest;
            saved.DistanceUnits = DistanceUnitsEnum.geoKm;
            saved.ColumnDistance = "Distance";
            saved.SpeedStreet = 31;
            // A GUID in the name keeps parallel or repeated runs from sharing a file.
            string file = Path.Combine( Path.GetTempPath(), "saved-" + Guid.NewGuid() + ".mpm" );
            using( Stream stream = File.Create( file ) )
            {
                new BinaryFormatter().Serialize( stream, saved );
            }

            // The path as the first command-line argument makes the form deserialize it into myPM
            // and remember it as ConfigFile.
            using( MainForm form = new MainForm( new[] { file } ) )
            {
                Assert.AreEqual( RouteTypeEnum.geoSegmentShortest, form.myPM.RouteType );
                Assert.AreEqual( DistanceUnitsEnum.geoKm, form.myPM.DistanceUnits );
                Assert.AreEqual( "Distance", form.myPM.ColumnDistance );
                Assert.AreEqual( 31, form.myPM.SpeedStreet );
                Assert.AreEqual( file, form.myPM.ConfigFile );
            }
            File.Delete( file );
        }

        [Test]
        public void AnUnreadableConfigurationIsRefusedOnLoad()
        {
            string folder = Path.Combine( Path.GetTempPath(), "load-" + Guid.NewGuid() );
            Directory.CreateDirectory( folder );
            string file = Path.Combine( folder, "broken.mpm" );
            File.WriteAllText( file, "not a configuration" );

            using( MainForm form = new MainForm( new string[0] ) )
            {
                form.Show();
                // Points the current model at the broken file before clicking Load. The expected
                // titles are the file dialog, which is accepted, followed by the error window,
                // which is closed.
                ParameterModel before = form.myPM;
                before.ConfigFile = file;
                List<string> titles = TestEnvironment.AnsweringDialogs(
                    () => TestEnvironment.Find<System.Windows.Forms.Button>( form, "buttonLoadConfig" ).PerformClick() );
                CollectionAssert.AreEqual( new[] { "Select the MPMileage configuration file to read", "MPMileage: Load Configuration" }, titles );
                // The same instance must still be in use, so a failed load leaves the earlier
                // model in place.
                Assert.AreSame( before, form.myPM );
            }
            Directory.Delete( folder, true );
        }

        [Test]
        public void LastUsedSettingsComeBackInANewModel()
        {
            ParameterModel pm = new ParameterModel();
            pm.RouteType = RouteTypeEnum.geoSegmentPreferred;
            pm.Table = "Trips";
            // SaveSettings writes to the MPMileage folder under ApplicationData, and the
            // constructor of a fresh ParameterModel reads it back.
            pm.SaveSettings();
            try
            {
                ParameterModel next = new ParameterModel();
                Assert.AreEqual( RouteTypeEnum.geoSegmentPreferred, next.RouteType );
                Assert.AreEqual( "Trips", next.Table );
            }
            finally
            {
                // Removing the folder keeps later tests on default settings even when an assertion
                // fails.
                Directory.Delete( Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "MPMileage" ), true );
            }
        }

        [Test]
        public void RowSelectionValueKeepsEmptyAsNoText()
        {
            ParameterModel pm = new ParameterModel();
            // "<empty>" is the placeholder shown in the GUI; the stored value becomes an empty
            // string and the GUI property maps it back.
            pm.RowSelectionValue = "<empty>";
            Assert.AreEqual( "", pm.RowSelectionValue );
            Assert.AreEqual( "<empty>", pm.RowSelectionValueGUI );
            pm.RowSelectionValue = "Okay";
            Assert.AreEqual( "Okay", pm.RowSelectionValue );
            Assert.AreEqual( "Okay", pm.RowSelectionValueGUI );
        }

        [Test]
        public void ConvertTimeTurnsDaysIntoTheChosenUnits()
        {
            ParameterModel pm = new ParameterModel();
            pm.TimeUnits = TimeUnitsEnum.Minutes;
            // The input is in days: 1.5/24 day is 1.5 hours, which is 90 minutes, and 1.5 days is
            // 36 hours.
            Assert.AreEqual( 90.0, pm.ConvertTime( 1.5 / 24 ), 1e-9 );
            pm.TimeUnits = TimeUnitsEnum.Hours;
            Assert.AreEqual( 36.0, pm.ConvertTime( 1.5 ), 1e-9 );
        }

        [Test]
        public void TheTrialStartsOnFirstUseAndExpiresAfterThirtyDays()
        {
            KeyVerifier kv = new KeyVerifier();
            // On a clean registry, this first check writes TrialStart as today's date in invariant
            // yyyy-MM-dd format.
            Assert.IsTrue( kv.CheckKeyOkay() );
            Assert.IsTrue( kv.TrialLicense );
            Assert.IsFalse( kv.Expired );
            using( RegistryKey key = Registry.CurrentUser.OpenSubKey( LicenceKey, true ) )
            {
                Assert.AreEqual( DateTime.Today.ToString( "yyyy-MM-dd", CultureInfo.InvariantCulture ), key.GetValue( "TrialStart" ) );
                // Moving the start 31 days into the past puts the trial beyond its limit for any
                // verifier created after this.
                key.SetValue( "TrialStart", DateTime.Today.AddDays( -31 ).ToString( "yyyy-MM-dd", CultureInfo.InvariantCulture ) );
            }

            KeyVerifier later = new KeyVerifier();
            Assert.IsTrue( later.CheckKeyOkay() );
            Assert.IsTrue( later.Expired );
            Assert.IsTrue( later.ShowBuyButtons );
            using( MainForm form = new MainForm( new string[0] ) )
            {
                form.Show();
                // An expired trial shows in the caption. Start/Stop stays disabled and Register
                // stays usable.
                Assert.AreEqual( "MPMileage: Trial, EXPIRED", form.Text );
                Assert.IsFalse( TestEnvironment.Find<System.Windows.Forms.Button>( form, "buttonStartStop" ).Enabled );
                Assert.IsTrue( TestEnvironment.Find<System.Windows.Forms.Button>( form, "buttonRegister" ).Enabled );
            }
        }

        [Test]
        public void UnreadableLicenceDataFailsTheCheck()
        {
            using( RegistryKey key = Registry.CurrentUser.CreateSubKey( LicenceKey ) )
            {
                key.SetValue( "TrialStart", "not a date" );
            }
            // An unparsable TrialStart makes the check fail instead of starting a new trial.
            Assert.IsFalse( new KeyVerifier().CheckKeyOkay() );
        }

        [Test]
        public void AWrongKeyAndAnEmptyNameAreRefused()
        {
            KeyVerifier kv = new KeyVerifier();
            // This call creates the licence key, which the later OpenSubKey relies on.
            Assert.IsTrue( kv.CheckKeyOkay() );
            Assert.IsFalse( kv.CheckAndSetKey( "Jane Doe", "0123456789ABCDEF0123" ) );
            // A name made only of spaces is refused even before the key is considered.
            Assert.IsFalse( kv.CheckAndSetKey( "   ", "" ) );
            Assert.IsTrue( kv.TrialLicense );
            using( RegistryKey key = Registry.CurrentUser.OpenSubKey( LicenceKey ) )
            {
                // Rejected attempts write no Name value, and the licence stays a trial.
                Assert.IsNull( key.GetValue( "Name" ) );
            }
        }
    }
}
