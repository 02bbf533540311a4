/*
 * Steps calendar dates forward within one year and returns each result as a DayInfo. isAllow is
 * false when a step leaves the year or lands on a day the month lacks.
 */
namespace Code.Game_hotfix.Module.Model
{
    public class MonthModel : Game_hotfix.GameLib.BaseModel<MonthModel>, Game_hotfix.GameLib.IBaseModel {
        /// <summary>
        /// 获取下一天
        /// </summary>
        public DayInfo getNextDay(int year,int month, int day)
        {
            DayInfo dayInfo;
            //没到当前月最后一天日期
            if (day < GetDay(year,month))
            {
                day++;
                dayInfo = new DayInfo(year, month,day, true);
            }
            else
            {
                // Past the month's last day, the day resets to 1 and the month advances. From
                // December this gives month 13 with isAllow false.
                day = 1;
                month++;
                if (month > 12)
                {                    
                    dayInfo = new DayInfo(year, month,day,false);
                }
                else
                {
                    dayInfo = new DayInfo(year, month, day, true);
                }
            }

            // Checked after stepping, so isFinish marks a result of December 31, for example from
            // December 30. Stepping from December 31 itself gives month 13 instead.
            if (month == 12 && day == 31)
            {
                dayInfo.isFinish = true;
            }

            return dayInfo;
        }

        /// <summary>
        /// 获取下一月
        /// </summary>
        public DayInfo getNextMonth(int year, int month, int day)
        {
            //下个月不能大于12个月
            if (month + 1 > 12)
            {
                // For December, returns the same month and day 1 with isAllow false, not a next
                // month.
                return new DayInfo(year, month , 1, false);                
            }
            else
            {
                month++;
                // The day is kept as given, so day 31 stepped into a 30-day month returns day 31
                // with isAllow false.
                if (day > GetDay(year, month))
                {
                    return new DayInfo(year, month, day, false);
                }
                else
                {
                    return new DayInfo(year, month, day, true);
                }
            }
            
        }

        public override void init()
        {
            base.init();
           
        }


        public int getStartWeek(int year,int month,int day = 1)
        {
            // Maps DayOfWeek so Monday is 1 and Sunday, which DayOfWeek numbers 0, becomes 7.
            int week = (int)new System.DateTime(year, month, day).DayOfWeek;
            if (week == 0)
            {
                return 7;
            }
            else
            {
                return week;
            }
        }

        /// <summary>
        /// 获取改月天数
        /// </summary>
        public int GetDay(int year,int month)
        {
            return System.DateTime.DaysInMonth(year, month);
        }
    }
}
