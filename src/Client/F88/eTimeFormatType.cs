/*
 * Time format choices, from days down to minutes, each with and without padding; F88StoreManager
 * uses HoursMinutesSecondsPadded for store timers.
 */
using RENNOTIA.Client.SGTeak;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public enum eTimeFormatType
    {
        DaysHoursMinutes,
        DaysHoursMinutesPadded,
        DaysHoursMinutesSeconds,
        DaysHoursMinutesSecondsPadded,
        HoursMinutes,
        HoursMinutesPadded,
        HoursMinutesSeconds,
        HoursMinutesSecondsPadded,
        MinutesSeconds,
        MinutesSecondsPadded
    }

}
