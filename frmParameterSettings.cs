/*
 * Dialog that edits working copies of the prayer-time calculation settings and the location, then
 * writes the control values back into them when OK is accepted. The constructor copies the inputs,
 * applies the theme colours, fills the country and time-zone lists, and loads the stored values
 * into the controls. Event handlers keep dependent controls in step: the country picks the city
 * list, the city fills latitude and longitude, the calculation method enables the custom options,
 * and the daylight-saving choice enables its inputs. OK checks that latitude and longitude are
 * present and that the time zone fits the longitude. The location link adds a new country and city
 * to the data store and reselects them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using PrayerTimes.Settings;
 

namespace PrayerTimes
{
    public partial class frmParameterSettings : Form
    {
        #region "Constructor and Destructor"

        /// <summary>
        /// Assigned only in cmbTimeZone_SelectedIndexChanged; cmdOk_Click reads its base offset to
        /// compute timeZoneHours, so a time-zone selection event must have fired before OK.
        /// </summary>
        private TimeZoneInfo selectedTimeZone;

        /// <summary>
        /// Public working copies: cmdOk_Click overwrites their fields, and
        /// cmbCity_SelectedIndexChanged writes SelectedLocation as soon as a known city is chosen,
        /// even before OK.
        /// </summary>
        public ParameterConfig SelectedSetting;
        public LocationConfig SelectedLocation;

        /// <summary>
        /// Cities of the current country; cmbCity_SelectedIndexChanged searches it by CityID to get
        /// coordinates.
        /// </summary>
        List<PrayerTimes.Data.City> cityList = new List<PrayerTimes.Data.City>();

        protected override CreateParams CreateParams
        {
            get
            {
                // 0x200 is the Win32 CS_NOCLOSE class style, which disables the window's close
                // button, so the dialog is meant to be ended through OK or Cancel.
                const int CP_NOCLOSE_BUTTON = 0x200;
                CreateParams point = base.CreateParams;
                point.ClassStyle = point.ClassStyle | CP_NOCLOSE_BUTTON;
                return point;
            }
        }

        public frmParameterSettings(ParameterConfig initialSetting, LocationConfig locationSetting)
        {
            InitializeComponent();

            // ShallowCopy keeps edits off the caller's objects at the top level; any
            // reference-typed members are still shared.
            SelectedLocation = locationSetting.ShallowCopy();
            SelectedSetting = initialSetting.ShallowCopy();

            // Only group boxes placed directly on the form and group boxes one level inside them
            // are recoloured; controls outside group boxes or nested deeper keep their designer
            // colours, and date pickers change only their calendar background.
            if (Settings.Config.appConfig.AppTheme == ThemeType.White)
            {
                this.BackColor = Color.White;
                foreach (GroupBox groupBox in this.Controls.OfType<GroupBox>())
                {
                    foreach (ComboBox combobox in groupBox.Controls.OfType<ComboBox>())
                    {
                        combobox.BackColor = Color.White;
                    }
                    foreach (DateTimePicker datetimePicker in groupBox.Controls.OfType<DateTimePicker>())
                    {
                        datetimePicker.CalendarMonthBackground = Color.White;
                    }
                    foreach (TextBox txtbox in groupBox.Controls.OfType<TextBox>())
                    {
                        txtbox.BackColor = Color.White;
                    }
                    foreach (GroupBox innergroupbox in groupBox.Controls.OfType<GroupBox>())
                    {
                        foreach (ComboBox combobox in innergroupbox.Controls.OfType<ComboBox>())
                        {
                            combobox.BackColor = Color.White;
                        }
                        foreach (DateTimePicker datetimePicker in innergroupbox.Controls.OfType<DateTimePicker>())
                        {
                            datetimePicker.CalendarMonthBackground = Color.White;
                        }
                        foreach (TextBox txtbox in innergroupbox.Controls.OfType<TextBox>())
                        {
                            txtbox.BackColor = Color.White;
                        }
                    }
                }
            }
            else if (Settings.Config.appConfig.AppTheme == ThemeType.LightGreen )
            {
                this.BackColor = Color.LightGreen;
                foreach (GroupBox groupBox in this.Controls.OfType<GroupBox>())
                {
                    foreach (ComboBox combobox in groupBox.Controls.OfType<ComboBox>())
                    {
                        combobox.BackColor = Color.LightGreen;
                    }
                    foreach (DateTimePicker datetimePicker in groupBox.Controls.OfType<DateTimePicker>())
                    {
                        datetimePicker.CalendarMonthBackground = Color.LightGreen;
                    }
                    foreach (TextBox txtbox in groupBox.Controls.OfType<TextBox>())
                    {
                        txtbox.BackColor = Color.LightGreen;
                    }
                    foreach (GroupBox innergroupbox in groupBox.Controls.OfType<GroupBox>())
                    {
                        foreach (ComboBox combobox in innergroupbox.Controls.OfType<ComboBox>())
                        {
                            combobox.BackColor = Color.LightGreen;
                        }
                        foreach (DateTimePicker datetimePicker in innergroupbox.Controls.OfType<DateTimePicker>())
                        {
                            datetimePicker.CalendarMonthBackground = Color.LightGreen;
                        }
                        foreach (TextBox txtbox in innergroupbox.Controls.OfType<TextBox>())
                        {
                            txtbox.BackColor = Color.LightGreen;
                        }
                    }
                }
            }

            // The lists must be bound before values are loaded. If setting the country or city
            // text changes the selection, the city handlers replace the latitude and longitude
            // just written with the stored city's coordinates.
            FillCombo();
            txtLat.Text = SelectedLocation.Latitude.ToString();
            txtLog.Text = SelectedLocation.Longitude.ToString();
            cmbCountry.Text = SelectedLocation.CountryName;
            cmbCity.Text = SelectedLocation.CityName;

            // AsrMethod true means Hanafi; the two radio buttons are always set to opposite
            // states.
            optHanafi.Checked = SelectedSetting.AsrMethod;
            optShafaii.Checked = !optHanafi.Checked;
            // CalculationMethod is stored as a list index; index 6 is the one that enables the
            // custom Fajr/Isha options in cmbCalculationMethod_SelectedIndexChanged.
            cmbCalculationMethod.SelectedIndex = SelectedSetting.CalculationMethod;
            optDegrees.Checked = SelectedSetting.CustomMethod == CustomMethodType.Isha_Degree;
            optDegreeTime.Checked = SelectedSetting.CustomMethod == CustomMethodType.TimeInMinutes;
            
            cmbFajrDegrees.Text = SelectedSetting.FajrDegrees.ToString();
            cmbIshaaDegrees.Text = SelectedSetting.IshaaDegrees.ToString();
            cmbIshaaMinutes.Text = SelectedSetting.IshaaMinutes.ToString();
            // A change of selection here raises cmbTimeZone_SelectedIndexChanged, which updates
            // selectedTimeZone.
            cmbTimeZone.SelectedItem = SelectedSetting.TimeZoneID;
            cmbHigherLatAdj.SelectedIndex = SelectedSetting.HigherLatAdjustment;

            // SystemLocale maps to Auto and Instances to Manual; any other value falls through to
            // None. Checking optManual resets the hours list to index 0, so the stored hours must
            // be written after the Checked assignment, as done here.
            if (SelectedSetting.daylightSaving == DaylightSavingMethod.SystemLocale)
                optAuto.Checked = true;
            else if (SelectedSetting.daylightSaving == DaylightSavingMethod.Instances)
            {
                optManual.Checked = true;
                cmbDaylightSaving.Text = SelectedSetting.daylightSavingHours.ToString();
            }
            else
                optNone.Checked = true;

            // The pickers' check boxes show whether a start or end date is stored; a date is
            // loaded only when one exists.
            dtDaylightSaveStart.Checked = SelectedSetting.DayLightSavingStart.HasValue;
            dtDaylightSaveEnd.Checked = SelectedSetting.DayLightSavingEnd.HasValue;

            if (dtDaylightSaveStart.Checked)
                dtDaylightSaveStart.Value = SelectedSetting.DayLightSavingStart.HasValue ? SelectedSetting.DayLightSavingStart.Value : DateTime.Now.Date;
            if (dtDaylightSaveEnd.Checked)
                dtDaylightSaveEnd.Value = SelectedSetting.DayLightSavingEnd.HasValue ? SelectedSetting.DayLightSavingEnd.Value : DateTime.Now.Date;

            // Offsets in minutes for the Ishraq/Chasht, Zuhr and Maghrib times, shown as text in
            // editable lists.
            cmbIshraqchashtMinutes.Text = SelectedSetting.IshraqMinutes.ToString();
            cmbZuhrMinutes.Text = SelectedSetting.ZuhrMinutes.ToString();
            cmbMaghribMinutes.Text = SelectedSetting.MaghribMinutes.ToString();

        }

        /// <summary>
        /// Countries are bound first, then all time zones known to the operating system.
        /// </summary>
        private void FillCombo()
        {
            FillCountry();
            ReadOnlyCollection<TimeZoneInfo> timeZoneCollection = TimeZoneInfo.GetSystemTimeZones();
            cmbTimeZone.DataSource = timeZoneCollection;
        }

        private void FillCountry()
        {
            // Until ValueMember is set, SelectedValue is the Country item itself and its ToString
            // gives the type name; cmbCountry_SelectedIndexChanged checks for that name to skip
            // this state. Setting SelectedIndex to 0 then loads the first country's cities.
            cmbCountry.DataSource = PrayerTimes.Data.DataHelper.CountryList();

            cmbCountry.DisplayMember = "CountryName";
            cmbCountry.ValueMember = "CountryID";
            cmbCountry.SelectedIndex = 0;
        }

        /// <summary>
        /// Validates and commits the edits; on any failed check a message is shown and DialogResult
        /// stays unset, so the dialog remains open.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            if (txtLat.Text.Trim() == "")
            {
                MessageBox.Show("Please Enter Latitude of the location for Prayer Times.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (txtLog.Text.Trim() == "")
            {
                MessageBox.Show("Please Enter Lognitude of the location for Prayer Times.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                SelectedLocation.CountryName = cmbCountry.Text.Trim();
                SelectedLocation.CityName = cmbCity.Text.Trim();
                SelectedLocation.Latitude = Convert.ToDouble(txtLat.Text);
                SelectedLocation.Longitude = Convert.ToDouble(txtLog.Text);

                // Longitude / 15 gives the solar offset in hours, which must lie within 2 hours of
                // the zone's base offset. Example: longitude 67 gives 4.47; with UTC+5 the
                // difference is -0.53 and passes, while with UTC+0 it is 4.47 and is rejected.
                if (((SelectedLocation.Longitude / 15D) - ((TimeZoneInfo)cmbTimeZone.SelectedItem).BaseUtcOffset.TotalHours) > 2)
                {
                    MessageBox.Show("Invalid Time Zone for Selected Location. Please choose correct time zone according to selected city.\nIf location is not correct, you must set the location first.",
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (((SelectedLocation.Longitude / 15D) - ((TimeZoneInfo)cmbTimeZone.SelectedItem).BaseUtcOffset.TotalHours) < -2)
                {
                    MessageBox.Show("Invalid Time Zone for Selected Location. Please choose correct time zone according to selected city.\nIf location is not correct, you must set the location first.",
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // In Auto and None modes timeZoneHours is the zone's base offset and the extra
                    // hours are 0. Manual subtracts the entered hours, for example base 5 with 1
                    // hour gives 4, and only Manual stores the start and end dates; the other
                    // modes leave earlier dates untouched.
                    if (optAuto.Checked)
                    {
                        SelectedSetting.daylightSavingHours = 0;
                        SelectedSetting.daylightSaving = DaylightSavingMethod.SystemLocale;
                        SelectedSetting.timeZoneHours = selectedTimeZone.BaseUtcOffset.TotalHours;
                    }
                    else if (optManual.Checked)
                    {
                        SelectedSetting.daylightSavingHours = Convert.ToDouble(cmbDaylightSaving.Text);
                        SelectedSetting.daylightSaving = DaylightSavingMethod.Instances;
                        SelectedSetting.timeZoneHours = selectedTimeZone.BaseUtcOffset.TotalHours - SelectedSetting.daylightSavingHours;
                        SelectedSetting.DayLightSavingStart = dtDaylightSaveStart.Value.Date;
                        SelectedSetting.DayLightSavingEnd = dtDaylightSaveEnd.Value.Date;
                    }
                    else if (optNone.Checked)
                    {
                        SelectedSetting.daylightSavingHours = 0;
                        SelectedSetting.daylightSaving = DaylightSavingMethod.None;
                        SelectedSetting.timeZoneHours = selectedTimeZone.BaseUtcOffset.TotalHours;
                    }

                    SelectedSetting.AsrMethod = optHanafi.Checked;
                    SelectedSetting.CalculationMethod = cmbCalculationMethod.SelectedIndex;

                    // Any state other than Degrees is saved as TimeInMinutes.
                    if (optDegrees.Checked)
                        SelectedSetting.CustomMethod = CustomMethodType.Isha_Degree;
                    else
                        SelectedSetting.CustomMethod = CustomMethodType.TimeInMinutes;

                    // Every numeric list is parsed whether it is disabled or hidden, so each must
                    // hold a valid number for OK to succeed.
                    SelectedSetting.FajrDegrees = Convert.ToDouble(cmbFajrDegrees.Text);
                    SelectedSetting.IshaaDegrees = Convert.ToDouble(cmbIshaaDegrees.Text);
                    SelectedSetting.IshaaMinutes = Convert.ToInt32(cmbIshaaMinutes.Text);
                    SelectedSetting.TimeZoneID = (TimeZoneInfo)cmbTimeZone.SelectedItem;
                    SelectedSetting.HigherLatAdjustment = cmbHigherLatAdj.SelectedIndex;

                    SelectedSetting.IshraqMinutes = Convert.ToInt32(cmbIshraqchashtMinutes.Text);
                    SelectedSetting.ZuhrMinutes = Convert.ToInt32(cmbZuhrMinutes.Text);
                    SelectedSetting.MaghribMinutes = Convert.ToInt32(cmbMaghribMinutes.Text);

                    // Setting DialogResult on a modally shown form closes it.
                    DialogResult = DialogResult.OK;
                }
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region "Events"

        private void cmbTimeZone_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedTimeZone = (TimeZoneInfo)cmbTimeZone.SelectedItem;
        }

        /// <summary>
        /// This handler also fires during the constructor when optManual is checked, and the reset
        /// to index 0 applies on every change of state.
        /// </summary>
        private void optManual_CheckedChanged(object sender, EventArgs e)
        {
            cmbDaylightSaving.Enabled = optManual.Checked;
            cmbDaylightSaving.SelectedIndex = 0;
            dtDaylightSaveStart.Enabled = optManual.Checked;
            dtDaylightSaveEnd.Enabled = optManual.Checked;
        }

        /// <summary>
        /// Only calculation method index 6 enables the Fajr/Isha degree and minute inputs; every
        /// other index disables them, but their values are still saved by OK.
        /// </summary>
        private void cmbCalculationMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            optDegrees.Enabled = cmbCalculationMethod.SelectedIndex == 6;
            optDegreeTime.Enabled = cmbCalculationMethod.SelectedIndex == 6;
            lblFajrOption.Enabled = cmbCalculationMethod.SelectedIndex == 6;
            lblIshaOption.Enabled = cmbCalculationMethod.SelectedIndex == 6;
            cmbIshaaMinutes.Enabled = cmbCalculationMethod.SelectedIndex == 6;
            cmbIshaaDegrees.Enabled = cmbCalculationMethod.SelectedIndex == 6;
            cmbFajrDegrees.Enabled = cmbCalculationMethod.SelectedIndex == 6;
        }

        /// <summary>
        /// Acts only on becoming checked; the paired handler for optDegreeTime swaps the controls
        /// back, and the label text tells which Isha input is shown.
        /// </summary>
        private void optDegrees_CheckedChanged(object sender, EventArgs e)
        {
            if (optDegrees.Checked)
            {
                lblIshaOption.Text = "Isha Degrees:";
                cmbIshaaDegrees.Visible = true;
                cmbIshaaMinutes.Visible = false;
            }
        }

        private void optDegreeTime_CheckedChanged(object sender, EventArgs e)
        {
            if (optDegreeTime.Checked)
            {
                lblIshaOption.Text = "Isha Minutes after Maghrib:";
                cmbIshaaDegrees.Visible = false;
                cmbIshaaMinutes.Visible = true;
            }
        }

        /// <summary>
        /// The list is cleared first; when SelectedValue is still the Country item during binding,
        /// cityList stays null and cmbCity keeps its earlier source.
        /// </summary>
        private void cmbCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            cityList = null;
            if (cmbCountry.SelectedValue.ToString() != "PrayerTimes.Data.Country")
            {
                cityList = PrayerTimes.Data.DataHelper.CityList(Convert.ToInt32(cmbCountry.SelectedValue));
                
                cmbCity.DataSource = cityList;
                cmbCity.DisplayMember = "CityName";
                cmbCity.ValueMember = "CityID";
                // Selecting index 0 fires cmbCity_SelectedIndexChanged, which fills the
                // coordinates for the first city; an empty country leaves them as they were.
                if (cityList.Count > 0)
                    cmbCity.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The coordinate boxes are cleared first, so an unknown or unbound city leaves them empty
        /// and OK will ask for a latitude. The type-name check skips the binding state before
        /// ValueMember is set.
        /// </summary>
        private void cmbCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtLat.Text = "";
            txtLog.Text = "";
            if (cmbCity.SelectedValue != null && cmbCity.SelectedValue.ToString() != "PrayerTimes.Data.City")
            {
                if (cmbCity.SelectedValue != null)
                {
                    // FirstOrDefault returns null when no city in cityList has the selected ID,
                    // which leaves the boxes empty.
                    var city = cityList.Where(item => item.CityID == Convert.ToInt32(cmbCity.SelectedValue)).FirstOrDefault();
                    if (city != null)
                    {
                        txtLat.Text = city.Latitude.ToString();
                        txtLog.Text = city.Longitude.ToString();

                        SelectedLocation.CountryName = cmbCountry.Text.Trim();
                        SelectedLocation.CityName = cmbCity.Text.Trim();
                        SelectedLocation.Latitude = city.Latitude;
                        SelectedLocation.Longitude = city.Longitude;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the map-based location dialog, centred on the current coordinates when both are
        /// filled in or on a default search otherwise. On OK it copies the returned coordinates,
        /// stores the country and city through DataHelper, and rebuilds the lists.
        /// </summary>
        private void lnkLocation_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmLocation objLocation = new frmLocation();
            if (txtLat.Text.Trim().Length > 0 && txtLog.Text.Trim().Length > 0)
            {
                objLocation.txtLocation.Text = cmbCity.Text + ", " + cmbCountry.Text;
                objLocation.cmbCountry.Text = cmbCountry.Text;
                objLocation.cmbCity.Text = cmbCity.Text;
                objLocation.FindLocationByPosition(Convert.ToDouble(txtLat.Text.Trim()), Convert.ToDouble(txtLog.Text.Trim()));
            }
            else
            {
                objLocation.txtLocation.Text = "Karachi";
                objLocation.FindLocationOnMap("Karachi");
            }
            objLocation.ShowDialog(this);
            if (objLocation.DialogResult == DialogResult.OK)
            {
                txtLat.Text = objLocation.txtLat.Text;
                txtLog.Text = objLocation.txtLng.Text;

                // If the country or the city cannot be added (null), the typed coordinates are
                // kept but the lists are not refreshed.
                PrayerTimes.Data.Country country = PrayerTimes.Data.DataHelper.AddCountry(objLocation.cmbCountry.Text.Trim());
                if (country != null)
                {
                    PrayerTimes.Data.City city = PrayerTimes.Data.DataHelper.AddCity(objLocation.cmbCity.Text.Trim(), country.CountryID, Convert.ToDouble(objLocation.txtLat.Text), Convert.ToDouble(objLocation.txtLng.Text));
                    if (city != null)
                    {
                        MessageBox.Show("New Location Updated", "New Location", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        // Rebinding the countries and selecting the new names runs the country and
                        // city handlers, which reload the coordinates from the stored city.
                        FillCountry();
                        cmbCountry.Text = country.CountryName;
                        cmbCity.Text = city.CityName;
                    }
                }

                // The child form is disposed on both the OK and the cancel paths.
                objLocation.Close();
                objLocation.Dispose();
                objLocation = null;
            }
            else
            {
                objLocation.Close();
                objLocation.Dispose();
                objLocation = null;
            }
        }

        #endregion
    }
}
