/*
 * Drives the licence and data-source dialogs. Each form is shown without a modal loop, its
 * controls are found by name through TestEnvironment.Find, and buttons are clicked with
 * PerformClick. The test then checks the form's properties or the ParameterModel it edits. Some
 * tests first put state in place outside the form, in the current user's registry or in an ODBC
 * source from TripDatabase, so the dialog has something to read when it opens.
 */
using Microsoft.Win32;
using NUnit.Framework;
using System.Windows.Forms;

namespace MPMileage.Tests
{
	[TestFixture]
	public class LicenceAndSourceDialogTests
	{
		[Test]
		public void AboutBoxShowsVersionAndTrialStatus()
		{
			// Deleting the whole Software\\MPMileage tree leaves no stored key, and the false
			// argument stops DeleteSubKeyTree from throwing when the tree is already absent.
			// CheckKeyOkay is then expected to settle on the trial state that the About box shows.
			Registry.CurrentUser.DeleteSubKeyTree("Software\\MPMileage", false);
			KeyVerifier kv = new KeyVerifier();
			kv.CheckKeyOkay();
			using (AboutBox form = new AboutBox(kv))
			{
				form.Show();
				Assert.AreEqual("Trial copy", TestEnvironment.Find<Label>(form, "labelLicence").Text);
				// The version label must contain the assembly's own version string.
				StringAssert.Contains(typeof(AboutBox).Assembly.GetName().Version.ToString(),
					TestEnvironment.Find<Label>(form, "labelVersion").Text);
				form.Close();
			}
		}

		[Test]
		public void KeyEntryReturnsTypedNameAndKeyOnOK()
		{
			using (KeyEntry form = new KeyEntry())
			{
				form.Show();
				TestEnvironment.Find<TextBox>(form, "textBoxName").Text = "Jane Doe";
				TestEnvironment.Find<TextBox>(form, "textBoxKey").Text = "0123456789ABCDEF0123";
				// UserName and Key are read back after OK. The Cancel click that follows on the
				// same instance only has to change DialogResult.
				TestEnvironment.Find<Button>(form, "buttonOK").PerformClick();
				Assert.AreEqual(DialogResult.OK, form.DialogResult);
				Assert.AreEqual("Jane Doe", form.UserName);
				Assert.AreEqual("0123456789ABCDEF0123", form.Key);
				TestEnvironment.Find<Button>(form, "buttonCancel").PerformClick();
				Assert.AreEqual(DialogResult.Cancel, form.DialogResult);
				form.Close();
			}
		}

		[Test]
		public void DSNSelectionReturnsChosenUserDSN()
		{
			// User DSNs are listed under this HKEY_CURRENT_USER key, with the DSN as the value
			// name and the driver as the data. Adding DialogTestDSN here is what lets it be found
			// in the list box.
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\ODBC\\ODBC.INI\\ODBC Data Sources"))
			{
				key.SetValue("DialogTestDSN", "SQLite3");
			}
			DataManager dm = new DataManager(new ParameterModel());
			using (DSNSelectionForm form = new DSNSelectionForm(dm, "", true))
			{
				form.Show();
				ListBox list = TestEnvironment.Find<ListBox>(form, "listBoxDSN");
				// If the entry were missing, IndexOf would return -1, leaving nothing selected,
				// and UserDSN would not match.
				list.SelectedIndex = list.Items.IndexOf("DialogTestDSN");
				TestEnvironment.Find<Button>(form, "buttonOK").PerformClick();
				Assert.AreEqual(DialogResult.OK, form.DialogResult);
				Assert.AreEqual("DialogTestDSN", form.UserDSN);
				form.Close();
			}
		}

		[Test]
		public void DatabaseDialogShowsTheSavedUserOverride()
		{
			TripDatabase.Create("OverrideDSN");
			ParameterModel pm = new ParameterModel();
			pm.DataSource = DataSourceEnum.ODBC;
			pm.DataSourceFile = "OverrideDSN";
			// The override flag and a user name are both set before the form is built, so the
			// check box and the Set User button reflect the saved choice. The flag is asserted
			// again to show that opening the form left it set.
			pm.ODBC_SetUser = true;
			pm.ODBC_User = "tester";
			using (DataForm form = new DataForm(pm, new DataManager(pm)))
			{
				form.Show();
				Assert.IsTrue(TestEnvironment.Find<CheckBox>(form, "checkBoxSetUserPassword").Checked);
				Assert.IsTrue(TestEnvironment.Find<Button>(form, "buttonSetUser").Enabled);
				Assert.IsTrue(pm.ODBC_SetUser);
				form.Close();
			}
		}

		[Test]
		public void ColumnDialogOpensOnATableWithoutKeyColumns()
		{
			TripDatabase.Create("NoKeyDSN");
			// Legs has coordinate columns only, so no column can serve as a key. The false result
			// of AttemptToOpenEverything is ignored, because the form must still be constructed,
			// and Column_PKey must stay empty.
			TripDatabase.Query("NoKeyDSN", "CREATE TABLE Legs (StartLat REAL, StartLng REAL, EndLat REAL, EndLng REAL)");
			ParameterModel pm = new ParameterModel();
			pm.DataSource = DataSourceEnum.ODBC;
			pm.DataSourceFile = "NoKeyDSN";
			pm.Table = "Legs";
			pm.LocationType = LocationTypeEnum.Coordinates;
			DataManager dm = new DataManager(pm);
			dm.AttemptToOpenEverything();
			using (InputLocationForm form = new InputLocationForm(pm, dm))
			{
				Assert.AreEqual("", pm.Column_PKey);
			}
		}

		[Test]
		public void UserPasswordWritesModelOnlyOnOK()
		{
			ParameterModel pm = new ParameterModel();
			pm.ODBC_User = "old";
			pm.ODBC_Password = "secret";
			using (UserPasswordForm form = new UserPasswordForm(pm))
			{
				form.Show();
				TestEnvironment.Find<TextBox>(form, "textBoxUser").Text = "new";
				TestEnvironment.Find<TextBox>(form, "textBoxPassword").Text = "changed";
				// Cancel is clicked first, so the model can be seen unchanged despite the edited
				// boxes; OK then copies both boxes into the model.
				TestEnvironment.Find<Button>(form, "buttonCancel").PerformClick();
				Assert.AreEqual("old", pm.ODBC_User);
				Assert.AreEqual("secret", pm.ODBC_Password);
				TestEnvironment.Find<Button>(form, "buttonOK").PerformClick();
				Assert.AreEqual("new", pm.ODBC_User);
				Assert.AreEqual("changed", pm.ODBC_Password);
				form.Close();
			}
		}
	}
}
