/*
 * Holds the system info pushed under "DATA_GAME_SYSTEM_INFO" and derives server time from it.
 * updateCommandData stores gap_time, the offset between the local clock and the server timestamp,
 * which getGameServerTime applies to give server seconds. Until the first payload arrives,
 * gap_time is 0 and the local clock is used unchanged. Most time helpers add those seconds to the
 * Unix epoch converted to local time, producing a local DateTime. initDataVo also hooks
 * GAME_FixedUpdate. That handler processes Escape, posts "Service/update" every 3 seconds and runs
 * the one-second ad step while a user is present.
 */
namespace Code.Game_hotfix.Module.Model.GameSys
{
    using Code.Game_hotfix.GameLib;
    using System;
    using LitJson;
    public class GameSysModel : BaseModel<GameSysModel>, IBaseModel
    {
        /// <summary>
        /// Reads the same SysPlayerPrefs key that setDeviceId writes, so this static call sees what
        /// any instance saved.
        /// </summary>
        public static string getDeviceId()
        {            
            return Game.GameCore.SysPlayerPrefs.GetValue("GameSysModel_getDeviceId");

        }
        public void setDeviceId(string device)
        {
            Game.GameCore.SysPlayerPrefs.Save("GameSysModel_getDeviceId", device);
        }
        /// <summary>
        /// 系统信息
        /// </summary>
        public Vo.GameSysVo data;

        /// <summary>
        /// While this is false, GAME_FixedUpdate returns before either timer counts down, so the
        /// server update and the one-second ad step both stop. Escape handling still runs.
        /// </summary>
        public bool isRunServerUpdate = true;
        public void closeRunServerUpdate()
        {
            this.isRunServerUpdate = false;
        }
        public void startRunServerUpdate()
        {
            this.isRunServerUpdate = true;
        }
        /// <summary>
        /// Creates an empty data object and registers the frame and focus listeners.
        /// updateCommandData creates data itself if this has not run.
        /// </summary>
        public override void initDataVo()
        {
            this.data = new Vo.GameSysVo();


            Game.GameCore.GameEventManager.AddEventListener("GAME_FixedUpdate", this.GAME_FixedUpdate);

            Game.GameCore.GameEventManager.AddMainThreadEventListener("OnApplicationFocus", this.OnApplicationFocus);

        }

        void OnApplicationFocus(object obj)
        {            

            if (ModuleManager.GetWindow(BDFramework.UI.WinEnum.LoginView) == null)
            {
                ModuleManager.GetWindow(BDFramework.UI.WinEnum.BootAdPage);
            }
            
        }

        /// <summary>
        /// Pushes the next "Service/update" call 3 seconds out, because the fixed-update timer
        /// fires only when update_second reaches 0.
        /// </summary>
        public void resetSecond()
        {
            this.update_second = 3;
        }

       void updateOneSecond()
        {
            // Bottom ads load only for a positive user id. GAME_FixedUpdate lets an id of 0
            // through, so this check is what excludes it.
            if(BaseModel<Code.Game_hotfix.Module.Model.User.UserModel>.getInstance().data.user_id > 0)
            HotAdTools.loadBottomAd();
        }


        /// <summary>
        /// Starts at 0, so the first tick that passes the guards calls API_ServiceUpdate at once.
        /// update_onesencond starts at 1 and waits a full second.
        /// </summary>
        float update_second;
        float update_onesencond = 1;
        void GAME_FixedUpdate(object obj)
        {
            // Checked before the run and user guards, so the quit prompt appears even with updates
            // closed or no user. Application.Quit runs only from the confirm callback.
            if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape))
            {

                ModuleHelper.ShowAlertWindow("确定退出该应用？", () =>
                {
                    UnityEngine.Application.Quit();
                });
            }





            if (this.isRunServerUpdate == false)
            {
                return;
            }

            // A negative user id stops both timers, but 0 still lets them count.
            if (BaseModel<Code.Game_hotfix.Module.Model.User.UserModel>.getInstance().data.user_id < 0)
            {
                return;
            }

            this.update_second -= UnityEngine.Time.deltaTime;
            if (this.update_second <= 0)
            {
                // Resetting to a fixed 3 drops any overshoot. With 0.02 s steps, firing at -0.01
                // still puts the next call 150 steps, or 3 s, later.
                this.update_second = 3;
                this.API_ServiceUpdate();
            }

            this.update_onesencond -= UnityEngine.Time.deltaTime;

            if (this.update_onesencond <= 0)
            {
                this.update_onesencond = 1;
                updateOneSecond();
            }
        }

        /// <summary>
        /// Unlike isRunServerUpdate, this only makes API_ServiceUpdate return early. The timers
        /// keep running, so a paused cycle is skipped, not delayed.
        /// </summary>
        private bool isPauseServerUpdate = false;
        public void PauseServerUpdate()
        {
            this.isPauseServerUpdate = true;
        }
        public void ContinueServerUpdate()
        {
            this.isPauseServerUpdate = false;
        }
        /// <summary>
        /// 服务器更新信息
        /// </summary>
        private void API_ServiceUpdate()
        {
            if (this.isPauseServerUpdate)
            {
                return;
            }

            // Requests need a positive user id, which is stricter than the negative-id guard in
            // GAME_FixedUpdate.
            if (BaseModel<Code.Game_hotfix.Module.Model.User.UserModel>.getInstance().data.user_id <= 0)
            {
                return;
            }

            string apiAct = "Service/update";
            var param = new System.Collections.Hashtable();
            this.request(apiAct, param, () =>
            {
            });

        }

        /// <summary>
        /// Local seconds minus server seconds minus 1. It is set in updateCommandData and read only
        /// by getGameServerTime.
        /// </summary>
        long gap_time;

        public override void initDataListener()
        {
            this.setDataListen("DATA_GAME_SYSTEM_INFO");
        }

        public override void updateCommandData(JsonData obj)
        {
            if (this.data == null)
            {
                this.data = new Vo.GameSysVo();
            }
            this.data.initData(obj);
            // With local 1000 and server_time 990, gap_time is 9. When the local clock later shows
            // 1005, the model reports 996, one ahead of the server's 995.
            this.gap_time = CommonsFunc.dateTimeSecond() - this.data.server_time -1 ;          

            // Copies the ad message switch into the global GameConfig flag; only a value of
            // exactly 1 turns it on.
            Game.GameCore.GameConfig.isShowAdMsg = this.data.is_show_ad_msg == 1;
        }

        #region 时间处理
        /// <summary>
        /// 获取游戏服务器当前时间
        /// </summary>
        public long getGameServerTime()
        {
            // Reads the local clock on every call, so the result advances in real time between
            // payloads.
            return CommonsFunc.dateTimeSecond() - this.gap_time;
        }
        /// <summary>
        /// 获取当前游戏服务器时间 格式化(HH:ii:ss)
        /// </summary>
        /// <returns></returns>
        public string getGameCurrentServerTimeFormat()
        {
            DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            var dt = start.AddSeconds(getGameServerTime());
            return dt.ToString("HH:mm:ss");
        }
        /// <summary>
        /// 获取游戏服务器Y-m-d 时间
        /// </summary>
        public long getGameServerYmd()
        {            
            DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            var dt = start.AddSeconds(getGameServerTime());
            // Parsed into an 8-digit yyyyMMdd number, so values compare numerically in date order.
            return long.Parse(dt.ToString("yyyyMMdd"));
        }
        /// <summary>
        /// 获取游戏服务器年份
        /// </summary>
        /// <returns></returns>
        public int getGameServerYear()
        {
            // Parses the first field of the "-" joined date from the string overload. Month and
            // day below read fields 1 and 2 the same way.
            return int.Parse(this.getGameServerYmd("-", 0).Split('-')[0]);
        }
        /// <summary>
        /// 获取游戏服务器月份
        /// </summary>
        /// <returns></returns>
        public int getGameServerMonth()
        {
            return int.Parse(this.getGameServerYmd("-", 0).Split('-')[1]);
        }
        /// <summary>
        /// 获取游戏服务器日期
        /// </summary>
        /// <returns></returns>
        public int getGameServerDay()
        {
            return int.Parse(this.getGameServerYmd("-", 0).Split('-')[2]);
        }
        /// <summary>
        /// 获取游戏服务器年月日 日期相差数
        /// </summary>
        /// <param name="date"></param>
        /// <param name="gapDay"></param>
        /// <returns></returns>
        public long makeNextDate(string date, int gapDay)
        {
            // Reads the first eight characters as yyyyMMdd, so shorter input throws and extra
            // characters are ignored.
            var tYear = int.Parse(date[0].ToString() +date[1].ToString()+date[2].ToString()+date[3].ToString());
            var tMonth = int.Parse(date[4].ToString() + date[5].ToString());
            var tDay = int.Parse(date[6].ToString() + date[7].ToString());

            // The date is already a local calendar date, so it is not converted.
            var start = new DateTime(tYear, tMonth, tDay);
            // Adding gapDay × 86400 seconds to midnight moves whole days. A negative gapDay moves
            // back, and month and year roll over through DateTime.
            var nextDate = start.AddSeconds((gapDay * (60*60 *24)));
            return long.Parse(nextDate.ToString("yyyyMMdd"));
        }
        /// <summary>
        /// 获取游戏服务器Y-m-d 时间 自定义连接字符串
        /// </summary>
        public string getGameServerYmd(string gapchar, int increaseTimeSecond = 0)
        {
            DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // increaseTimeSecond shifts the instant before formatting; for example, 86400 gives
            // the next day's date.
            var dt = start.AddSeconds(getGameServerTime() + increaseTimeSecond);
            return dt.ToString("yyyy" + gapchar + "MM" + gapchar + "dd");
        }

        /// <summary>
        /// 获取游戏服务器yyyyMMddHHmmss 时间
        /// </summary>
        public long getGameServerYmdHis()
        {
            DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            var dt = start.AddSeconds(getGameServerTime());
            return long.Parse(dt.ToString("yyyyMMddHHmmss"));
        }        
        /// <summary>
        /// 获取多久 HH:ii:ss格式化字符串
        /// </summary>
        /// <returns></returns>
        public string getTimeSecond(long end)
        {
            // end is a server Unix second. An end that is now or past returns "0:00:00" with one
            // hour digit, while later results pad hours to two digits.
            var gap = end - this.getGameServerTime();
            if (gap <= 0)
            {
                return "0:00:00";
            }

            int hour = 0, minute = 0, second = 0;

            // For a gap of 3725, hour is 1, the remainder 125 gives minute 2 and second 5, and the
            // result is "01:02:05". Hours are not wrapped at 24.
            hour = (int)gap / 3600;
            gap %= 3600;
            minute = ((int)gap) / 60;
            gap %= 60;            
            second = (int)gap;            
            return hour.ToString("00") + ":" + minute.ToString("00") + ":" + second.ToString("00");

        }

        /// <summary>
        /// 获取某时间两个日期的日期相差多少天
        /// </summary>
        /// <returns></returns>
        public TimeSpan getTimeDayInGapDate(string datastr)
        {
            DateTime _startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0));
            var gameServerDt = _startTime.AddSeconds(getGameServerTime());
            // Subtracts server-day midnight from the parsed date. Days truncates toward zero, so
            // only gaps of a full day or more in the past are clamped; a gap between -1 day and 0
            // is returned as is.
            var gap = Convert.ToDateTime(datastr) - new DateTime(gameServerDt.Year, gameServerDt.Month, gameServerDt.Day, 0, 0, 0);
            if (gap.Days < 0)
            {
                gap = new TimeSpan(0, 0, 0, 0);
            }
            return gap;
        }

        /// <summary>
        /// 获取第二天凌晨的时间
        /// </summary>
        /// <returns></returns>
        public TimeSpan getTimeSecondInNextDay()
        {
            DateTime _startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0));
            DateTime dt = _startTime.AddSeconds(getGameServerTime());
            DateTime nextDay = dt.AddDays(1);
            // Midnight of the next calendar day minus now, so just after midnight the gap is close
            // to 24 hours.
            var gap = new DateTime(nextDay.Year, nextDay.Month, nextDay.Day, 0, 0, 0) - dt;
            return gap;
        }

        /// <summary>
        /// 获取月度 
        /// </summary>
        /// <returns></returns>
        public TimeSpan getTimeSecondInNextMonth()
        {
            DateTime _startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0));
            DateTime dt = _startTime.AddSeconds(getGameServerTime());
            var nextMonth = dt.AddMonths(1);
            // Only year and month of nextMonth are used, with day 1 at midnight, so any day
            // clamping in AddMonths has no effect.
            var gap = new DateTime(nextMonth.Year, nextMonth.Month, 1, 0, 0, 0) - dt;
            return gap;
        }
        /// <summary>
        /// 通过时间获取日期，起始计算为00:00:00
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public long getSecondFromDate(string date)
        {            
            date = CommonsFunc.dateFormat(date, "-");
            var arr = date.Split('-');
            // Unlike the other helpers, this applies no time-zone shift: the date's midnight is
            // measured against the unconverted epoch.
            return Convert.ToInt64((new DateTime(int.Parse(arr[0]), int.Parse(arr[1]), int.Parse(arr[2]), 0, 0, 0) - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds);
        }
        


        /// <summary>
        /// 第二周结束时间
        /// </summary>
        /// <returns></returns>
        public TimeSpan getTimeSecondInNextWeek()
        {
            DateTime _startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0));
            var gameServerDt = _startTime.AddSeconds(getGameServerTime());
            // Days until the next Monday: Sunday (0) gives 1 and Wednesday (3) gives 5. Monday
            // gives 0, which is raised to 7 so a Monday counts to the following Monday.
            var daysToMonday = (1 - (int)gameServerDt.DayOfWeek + 7) % 7;
            if (daysToMonday == 0)
            {
                daysToMonday = 7;
            }
            DateTime dt = _startTime.AddSeconds(getGameServerTime());
            var nextMonday =  dt.AddDays(daysToMonday);
            var gap = new DateTime(nextMonday.Year, nextMonday.Month, nextMonday.Day,0,0,0) - dt;
            return gap;
        }
        /// <summary>
        /// 获取有多少天时间
        /// </summary>
        /// <param name="days"></param>
        /// <returns></returns>
        public TimeSpan getTimeSecondInGapDay(int days)
        {
            DateTime _startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0));
            DateTime dt = _startTime.AddSeconds(getGameServerTime());
            // days = 1 gives the time to the coming midnight, and days = 0 gives a zero or
            // negative span back to today's midnight.
            DateTime endDay = dt.AddDays(days);
            var gap = new DateTime(endDay.Year, endDay.Month, endDay.Day, 0, 0, 0) - dt;
            return gap;
        }
        /// <summary>
        /// 获取几天的时间，格式为00:00:00
        /// </summary>
        /// <returns></returns>
        public string getTimeSecondInGapDayToString(int days = 1)
        {
            DateTime _startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0));
            DateTime dt = _startTime.AddSeconds(getGameServerTime());
            DateTime endDay = dt.AddDays(days);
            TimeSpan time = new DateTime(endDay.Year, endDay.Month, endDay.Day, 0, 0, 0) - dt;
            string timeStr = "";
            // Spans of a day or more get a day-count prefix before the hour, minute and second
            // fields. Shorter spans use TimeSpan's own hh:mm:ss text.
            if (time.Days > 0)
            {
                timeStr = string.Format("{0}天{1}:{2}:{3}", time.Days, time.Hours.ToString("00"), time.Minutes.ToString("00"), time.Seconds.ToString("00"));
            }
            else
            {
                timeStr = time.ToString();
            }

            return timeStr;
        }

        /// <summary>
        /// 获取昨天日期-YYYYmmdd
        /// </summary>
        /// <returns></returns>
        public string lastNightTimeKey()
        {
            DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            var dt = start.AddSeconds(getGameServerTime()-(60*60*24));
            return dt.ToString("yyyyMMdd");
        }

        public string getTimeKey(string time_type)
        {
            string timekey = "";

            switch (time_type)
            {
                case "day":
                    DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                    var dt = start.AddSeconds(getGameServerTime());
                    timekey = dt.ToString("yyyyMMdd");
                    break;
                case "week":
                    DateTime _startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                    var gameServerDt = _startTime.AddSeconds(getGameServerTime());
                    
                    var dayOfWeek = (int)gameServerDt.DayOfWeek;
                    // Sunday is renumbered 7 so the week runs Monday 1 to Sunday 7. Going back
                    // (dayOfWeek - 1) days, for example 6 on a Sunday, lands on that week's
                    // Monday.
                    if (dayOfWeek == 0)
                    {
                        dayOfWeek = 7;
                    }
                    
                    long mondayTime = getGameServerTime()-(60*60*24*(dayOfWeek-1));
                    gameServerDt = _startTime.AddSeconds(mondayTime);
                    timekey = gameServerDt.ToString("yyyyMMdd");
                    break;
                case "month":
                    var epoch = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                    var serverDate = epoch.AddSeconds(getGameServerTime());

                    // The day field is the literal "01", so every day in a month gives the same
                    // key.
                    timekey = serverDate.ToString("yyyyMM01");
                    break;
                default:
                    // Any other time_type, including null, gives "0".
                    timekey = 0.ToString() ?? "";
                    break;
            }

            return timekey;
        }
        #endregion
    }
}
