// Part of the device stand-in (see Device.cs): the person picks a date on the date-picker dialog
// the app shows ("date 2026-12-01"), within the picker's MinDate/MaxDate as the system's picker
// allows; "tap positive" then hands it to the app.
using System;
using System.Globalization;
using System.Linq;
using Android.App;

namespace DeviceHost
{
    public partial class Device
    {
        public string PickDate(string text)
        {
            if (!DateTime.TryParseExact(text.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                return "usage: date YYYY-MM-DD";
            var dialog = Host.Overlays.Reverse().OfType<DatePickerDialog>().FirstOrDefault(d => d.IsShowing);
            if (dialog == null) return "no date picker is open";
            var picker = dialog.DatePicker;
            var epoch = new DateTime(1970, 1, 1);
            long ms = (long)(date - epoch).TotalMilliseconds;
            if ((picker.MinDate != 0 && ms < picker.MinDate) || (picker.MaxDate != 0 && ms > picker.MaxDate))
                return "the picker offers " + (picker.MinDate != 0 ? epoch.AddMilliseconds(picker.MinDate).ToString("yyyy-MM-dd") : "any day") +
                    " to " + (picker.MaxDate != 0 ? epoch.AddMilliseconds(picker.MaxDate).ToString("yyyy-MM-dd") : "any day");
            dialog.UpdateDate(date.Year, date.Month - 1, date.Day);
            return null;
        }
    }
}
