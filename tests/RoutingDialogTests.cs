/*
 * Checks that the routing option dialogs copy their controls into the ParameterModel when OK is
 * clicked, converting values on the way. Speed labels follow the distance units, combo box
 * positions become enum values, and hours and minutes become fractions of a day. Each form is
 * shown, edited through controls found by name, and confirmed with PerformClick on OK.
 */
using NUnit.Framework;
using System.Windows.Forms;

namespace MPMileage.Tests
{
    [TestFixture]
    public class RoutingDialogTests
    {
        [Test]
        public void RoadSpeedFormWritesSpeedAndShowsKmUnits()
        {
            ParameterModel pm = new ParameterModel();
            // Kilometres as the distance units turn the speed labels into km/h.
            pm.DistanceUnits = DistanceUnitsEnum.geoKm;
            using( RoadSpeedForm form = new RoadSpeedForm( pm ) )
            {
                form.Show();
                Assert.AreEqual( "km/h", TestEnvironment.Find<Label>( form, "lblStreetUnits" ).Text );
                TestEnvironment.Find<NumericUpDown>( form, "numericUpDownInterstate" ).Value = 110;
                TestEnvironment.Find<Button>( form, "buttonOK" ).PerformClick();
                Assert.AreEqual( 110.0, pm.SpeedInterstate );
                // OK both stores the value and hides the form.
                Assert.IsFalse( form.Visible );
            }
        }

        [Test]
        public void RoadPreferenceFormWritesPreference()
        {
            ParameterModel pm = new ParameterModel();
            using( RoadPreferenceForm form = new RoadPreferenceForm( pm ) )
            {
                form.Show();
                // The decimal 0.2 becomes the nearest double on its way into the model, so the
                // check allows a tolerance of 1e-12.
                TestEnvironment.Find<NumericUpDown>( form, "numericUpDownToll" ).Value = 0.2m;
                TestEnvironment.Find<Button>( form, "buttonOK" ).PerformClick();
                Assert.AreEqual( 0.2, pm.PrefToll, 1e-12 );
            }
        }

        [Test]
        public void DrivingCostsFormMapsComboIndexesToEnums()
        {
            ParameterModel pm = new ParameterModel();
            using( DrivingCostsForm form = new DrivingCostsForm( pm ) )
            {
                form.Show();
                // The enums are reached through list positions: fuel index 0 stores litres per 100
                // km and cost index 1 stores cost based on litres. Reordering the combo items
                // would change what is stored.
                TestEnvironment.Find<ComboBox>( form, "comboBoxFuelUnits" ).SelectedIndex = 0;
                TestEnvironment.Find<ComboBox>( form, "comboBoxCostUnits" ).SelectedIndex = 1;
                TestEnvironment.Find<NumericUpDown>( form, "numericUpDownCost" ).Value = 1.25m;
                TestEnvironment.Find<Button>( form, "buttonOK" ).PerformClick();
                Assert.AreEqual( FuelConsumptionUnitsEnum.geoLitersPer100Kilometers, pm.FuelConsumptionUnits );
                Assert.AreEqual( DrivingCostUnitsEnum.geoCostBasedOnLiters, pm.DrivingCostUnits );
                Assert.AreEqual( 1.25, pm.DrivingCost, 1e-12 );
            }
        }

        [Test]
        public void TimeCalcsFormStoresHoursAndMinutesAsDays()
        {
            ParameterModel pm = new ParameterModel();
            using( TimeCalcsForm form = new TimeCalcsForm( pm ) )
            {
                form.Show();
                TestEnvironment.Find<CheckBox>( form, "checkBoxRestStops" ).Checked = true;
                TestEnvironment.Find<NumericUpDown>( form, "numericUpDownRestInterval" ).Value = 3;
                TestEnvironment.Find<NumericUpDown>( form, "numericUpDownRestLength" ).Value = 30;
                TestEnvironment.Find<Button>( form, "buttonOK" ).PerformClick();
                Assert.IsTrue( pm.RestStops );
                // Rest stops are stored in days: 3 hours is 3/24 = 0.125, and 30 minutes is
                // 30/1440, about 0.0208.
                Assert.AreEqual( 3 / 24.0, pm.RestStopInterval_Day, 1e-12 );
                Assert.AreEqual( 30 / 1440.0, pm.RestStopLength_Day, 1e-12 );
            }
        }
    }
}
