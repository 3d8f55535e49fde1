/*
 * Converts a packed integer date into a DateTime, falling back to the given document date when the
 * parts do not form a valid date.
 */
using System;

namespace GalneNor.Functions
{
    public class Functions
    {

        public static DateTime IntToDate(int t, DateTime ficheDate)
        {
            try
            {
                // The low byte holds the month, the next byte the day, and the bits above those
                // the year.
                int year = t / (256 * 256);
                int month = t % (256 * 256) % 256;
                int day = t % (256 * 256) / 256;
                return new DateTime(year, month, day);
            }
            catch (Exception)
            {
                return ficheDate;
            }
        }
    }
}
