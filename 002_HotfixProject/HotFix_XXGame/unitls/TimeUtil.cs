/*
 * Converts Unix-second times into the device's local time zone to find day, week and eight-hour
 * boundaries, then converts the result back to Unix seconds. A day may start at an hour other than
 * midnight. GetToadyStartTime picks the most recent such hour at or before the given time, and the
 * next-day, next-week, end-of-day and gifting helpers build on it.
 */
using System;

namespace HotFix_XXGame.unitls
{
    /// <summary>
    /// 服务器时间(秒)的换算: 每日/每周刷新点, 当天起止
    /// </summary>
    public static class TimeUtil
    {
        /// <summary>
        /// 每天的刷新时刻(点)
        /// </summary>
        public enum StartClass
        {
            ZeroOclock = 0,
            FourOclock = 4,
            EightOclock = 8
        }

        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Results depend on the device's time zone, because both conversions pass through
        /// ToLocalTime and ToUniversalTime.
        /// </summary>
        private static DateTime ToLocal(int time)
        {
            return Epoch.AddSeconds(time).ToLocalTime();
        }

        private static int ToTime(DateTime local)
        {
            return (int)(local.ToUniversalTime() - Epoch).TotalSeconds;
        }

        public static string GetTime(int time)
        {
            return ToLocal(time).ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// time 所在这一天(以 hour 点为一天的开始)的开始时间
        /// </summary>
        public static int GetToadyStartTime(int time, int hour = 0)
        {
            DateTime local = ToLocal(time);
            DateTime start = local.Date.AddHours(hour);
            // Before the day's start hour, a time still belongs to the previous day. With hour 4,
            // 02:00 gives 04:00 of yesterday, while 05:00 gives 04:00 today.
            if (start > local)
            {
                start = start.AddDays(-1);
            }
            return ToTime(start);
        }

        public static int GetToadyStartTime(int time, StartClass startClass)
        {
            return GetToadyStartTime(time, (int)startClass);
        }

        /// <summary>
        /// time 所在这一天(0 点开始)过 hours 小时的时间
        /// </summary>
        public static int GetToadyEndTime(int time, int hours)
        {
            // Counts hours from midnight of the given time's day, not from the time itself, so
            // hours 24 gives the next midnight.
            return GetToadyStartTime(time) + hours * 3600;
        }

        /// <summary>
        /// 下一个 hour 点(每日任务刷新)
        /// </summary>
        public static int GetNextDayTaskTime(int time, int hour)
        {
            // One day after the current period's start. At 03:00 with hour 4, the period began at
            // 04:00 yesterday, so the result is 04:00 today.
            return GetToadyStartTime(time, hour) + 24 * 3600;
        }

        /// <summary>
        /// 下一个周一 4 点(每周任务刷新)
        /// </summary>
        public static int GetNextWeekTaskTime(int time)
        {
            DateTime start = ToLocal(GetToadyStartTime(time, StartClass.FourOclock));
            // Days from the period's start day to Monday. From Wednesday (3) it is (1-3+7)%7 = 5.
            // On Monday it is 0, which becomes 7 so the result lies after the given time.
            int days = ((int)DayOfWeek.Monday - (int)start.DayOfWeek + 7) % 7;
            return ToTime(start.AddDays(days == 0 ? 7 : days));
        }

        /// <summary>
        /// time 之后 hours 小时
        /// </summary>
        public static int GetNextHourTime(int time, int hours)
        {
            return time + hours * 3600;
        }

        /// <summary>
        /// 下一个 0/8/16 点
        /// </summary>
        public static int GetNextEightTime(int time)
        {
            int dayStart = GetToadyStartTime(time);
            // Counts whole 8-hour blocks since midnight and moves to the next one. At 10:00,
            // 36000/28800 = 1, so the result is midnight + 2*28800 = 16:00. Exactly at 16:00 it
            // gives the next midnight.
            return dayStart + ((time - dayStart) / (8 * 3600) + 1) * 8 * 3600;
        }

        /// <summary>
        /// 今天是否还能赠送(上次赠送不在今天)
        /// </summary>
        public static bool CanSendFp(int time, int lastSendTime)
        {
            // True when the last send came before midnight of the current day, so a lastSendTime
            // of 0 is true for any later time.
            return lastSendTime < GetToadyStartTime(time);
        }
    }
}
