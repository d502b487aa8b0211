// Stand-in for the published prayer-time calculator that DataHelper calls (no package registry
// serves it). The times are worked out here from the sun's position: declination and equation of
// time from the Julian day, the hour angle at which the sun stands a given angle below the
// horizon, and the Asr shadow length.
using System;

public class PrayTime
{
    // Per method: Fajr angle, Maghrib (angle, or minutes after sunset), Isha (angle, or minutes
    // after Maghrib). Index as in frmParameterSettings: 0 Jafari, 1 Karachi, 2 ISNA, 3 MWL,
    // 4 Makkah, 5 Egypt, 6 Custom, 7 Tehran.
    private static readonly double[][] methodParams =
    {
        new double[] { 16, 0, 4, 0, 14 },
        new double[] { 18, 1, 0, 0, 18 },
        new double[] { 15, 1, 0, 0, 15 },
        new double[] { 18, 1, 0, 0, 17 },
        new double[] { 18.5, 1, 0, 1, 90 },
        new double[] { 19.5, 1, 0, 0, 17.5 },
        new double[] { 18, 1, 0, 0, 17 },
        new double[] { 17.7, 0, 4.5, 0, 14 },
    };

    private double[] current = (double[])methodParams[0].Clone();
    private int asrMethod;
    private int highLatsMethod = 1;
    private double dhuhrMinutes;
    private double lat, julianDay;

    public void setCalcMethod(int method) { current = (double[])methodParams[method].Clone(); }
    public void setAsrMethod(int method) { asrMethod = method; }
    public void setHighLatsMethod(int method) { highLatsMethod = method; }
    public void setDhuhrMinutes(int minutes) { dhuhrMinutes = minutes; }
    public void setMaghribMinutes(int minutes) { current[1] = 1; current[2] = minutes; }
    public void setFajrAngle(double angle) { current[0] = angle; }
    public void setIshaAngle(double angle) { current[3] = 0; current[4] = angle; }
    public void setIshaMinutes(int minutes) { current[3] = 1; current[4] = minutes; }

    /// <summary>
    /// Fajr, Sunrise, Dhuhr, Asr, Sunset, Maghrib and Isha as "HH:mm" in the given UTC offset.
    /// </summary>
    public string[] getDatePrayerTimes(int year, int month, int day, double latitude, double longitude, double timeZone)
    {
        lat = latitude;
        julianDay = JulianDay(year, month, day) - longitude / (15 * 24.0);

        // Day portions to start from, then one refinement at the times found.
        double[] t = { 5, 6, 12, 13, 18, 18, 18 };
        for (int i = 0; i < t.Length; i++) t[i] /= 24;
        double[] times =
        {
            TimeAtAngle(180 - current[0], t[0]),
            TimeAtAngle(180 - 0.833, t[1]),
            MidDay(t[2]),
            AsrTime(1 + asrMethod, t[3]),
            TimeAtAngle(0.833, t[4]),
            TimeAtAngle(current[2], t[5]),
            TimeAtAngle(current[4], t[6]),
        };

        for (int i = 0; i < times.Length; i++) times[i] += timeZone - longitude / 15;
        times[2] += dhuhrMinutes / 60;
        if (current[1] == 1) times[5] = times[4] + current[2] / 60;
        if (current[3] == 1) times[6] = times[5] + current[4] / 60;
        if (highLatsMethod != 0) AdjustHighLatitudes(times);

        string[] text = new string[times.Length];
        for (int i = 0; i < times.Length; i++) text[i] = ToText(times[i]);
        return text;
    }

    private void AdjustHighLatitudes(double[] times)
    {
        double night = Fix(times[1] - times[4], 24);
        double fajrLimit = NightPortion(current[0]) * night;
        if (double.IsNaN(times[0]) || Fix(times[1] - times[0], 24) > fajrLimit) times[0] = times[1] - fajrLimit;
        double ishaLimit = NightPortion(current[3] == 0 ? current[4] : 18) * night;
        if (double.IsNaN(times[6]) || Fix(times[6] - times[4], 24) > ishaLimit) times[6] = times[4] + ishaLimit;
        double maghribLimit = NightPortion(current[1] == 0 ? current[2] : 4) * night;
        if (double.IsNaN(times[5]) || Fix(times[5] - times[4], 24) > maghribLimit) times[5] = times[4] + maghribLimit;
    }

    // 1 MidNight, 2 OneSeventh, 3 AngleBased.
    private double NightPortion(double angle)
    {
        if (highLatsMethod == 3) return angle / 60;
        if (highLatsMethod == 2) return 1.0 / 7;
        return 0.5;
    }

    private static double JulianDay(int year, int month, int day)
    {
        if (month <= 2) { year -= 1; month += 12; }
        double a = Math.Floor(year / 100.0);
        double b = 2 - a + Math.Floor(a / 4);
        return Math.Floor(365.25 * (year + 4716)) + Math.Floor(30.6001 * (month + 1)) + day + b - 1524.5;
    }

    // Declination (degrees) and equation of time (hours) of the sun at a Julian day.
    private static void SunPosition(double jd, out double declination, out double equation)
    {
        double d = jd - 2451545.0;
        double g = Fix(357.529 + 0.98560028 * d, 360);
        double q = Fix(280.459 + 0.98564736 * d, 360);
        double l = Fix(q + 1.915 * Sin(g) + 0.020 * Sin(2 * g), 360);
        double e = 23.439 - 0.00000036 * d;
        declination = Deg(Math.Asin(Sin(e) * Sin(l)));
        double ra = Fix(Deg(Math.Atan2(Cos(e) * Sin(l), Cos(l))) / 15, 24);
        equation = q / 15 - ra;
    }

    private double MidDay(double portion)
    {
        double declination, equation;
        SunPosition(julianDay + portion, out declination, out equation);
        return Fix(12 - equation, 24);
    }

    // Angles above 90 are before noon: 180 - a is the sun a degrees below the eastern horizon.
    private double TimeAtAngle(double angle, double portion)
    {
        double declination, equation;
        SunPosition(julianDay + portion, out declination, out equation);
        double hourAngle = Deg(Math.Acos((-Sin(angle) - Sin(declination) * Sin(lat)) / (Cos(declination) * Cos(lat)))) / 15;
        return MidDay(portion) + (angle > 90 ? -hourAngle : hourAngle);
    }

    // The time when an object's shadow is its noon shadow plus shadowFactor times its length.
    private double AsrTime(int shadowFactor, double portion)
    {
        double declination, equation;
        SunPosition(julianDay + portion, out declination, out equation);
        double altitude = Deg(Math.Atan(1 / (shadowFactor + Math.Tan(Math.Abs(lat - declination) * Math.PI / 180))));
        return TimeAtAngle(-altitude, portion);
    }

    private static string ToText(double time)
    {
        if (double.IsNaN(time)) return "-----";
        time = Fix(time + 0.5 / 60, 24);
        int hours = (int)Math.Floor(time);
        int minutes = (int)Math.Floor((time - hours) * 60);
        return hours.ToString("00") + ":" + minutes.ToString("00");
    }

    private static double Fix(double value, double range)
    {
        value = value - range * Math.Floor(value / range);
        return value < 0 ? value + range : value;
    }

    private static double Sin(double degrees) { return Math.Sin(degrees * Math.PI / 180); }
    private static double Cos(double degrees) { return Math.Cos(degrees * Math.PI / 180); }
    private static double Deg(double radians) { return radians * 180 / Math.PI; }
}
