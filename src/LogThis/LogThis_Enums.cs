/*
 * Declares logging option enums with explicit values: profile, level, period, name order, quota
 * format, header level, line prefix and output target.
 */
using UnityEngine;

namespace LogThis
{
    public enum elogprofile { primary=1, system=2 }
    public enum eloglevel { error=1, warn=2, info=3, verbose=4 }

    public enum elogperiod { none = 0, day = 1, week = 2, month = 3 }
    public enum elognameformat { name_date = 0, date_name = 1 }
    public enum elogquotaformat { no_restriction = 0, kbytes = 1, rows = 2 }
    public enum elogheaderlevel { Level_1 = 0, Level_2 = 1, Level_3 = 2 }
    /// <summary>
    /// dt_loglevel is 3, the sum of dt and loglevel.
    /// </summary>
    public enum elogprefix { none = 0, dt = 1, loglevel = 2, dt_loglevel = 3 }
    public enum elogwhere { eventlog = 0, file = 1, eventlog_and_file = 2 }
}
