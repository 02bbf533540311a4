/*
 * Builds a month calendar of daily study records. Open calls show to read the server date into
 * curr_year and curr_month and hide the day template. showMonthView then clones one cell per day
 * from that template, fades and disables future days, and sets the finish and collect flags from
 * the learn and collect word models. updateDailyView moves one month left or right. It stays
 * within the range from the user's registration month to the current server month, which checkDate
 * enforces. showMonthView also uses checkDate to hide any arrow that would leave that range, and
 * it destroys the previous month's cells before each redraw.
 */
using BDFramework.UI;
using BDFramework.UFlux;
using BDFramework.UFlux.View.Props;
using UnityEngine;
using UnityEngine.UI;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model;
using Code.Game_hotfix.Module.Model.Word;
using Code.Game_hotfix.Module.Model.GameSys;
using Game.GameCore;
using System.Collections.Generic;
using System;
using DG.Tweening;
using Code.Game_hotfix.Module.Model.User;

namespace Code.Game_hotfix.Module.View.Component
{
    /// <summary>
    /// Component_DailyUI绑定
    /// </summary>
    [Component("Windows/Word/Component/daily",false)]
    public class Component_Daily : ATComponent<Propos_Daily>
    {
        /// <summary>
        /// Hidden template cell that every day cell is cloned from; show looks it up.
        /// </summary>
        GameButton base_day;
        /// <summary>
        /// Year of the displayed month; show sets it, and after that only checkDate changes it,
        /// when isChange is true.
        /// </summary>
        int curr_year;
        /// <summary>
        /// Month of the displayed month, from 1 to 12; it is kept in step with curr_year.
        /// </summary>
        int curr_month;

        public override void Open(UIMsgData uiMsg = null)
        {
            base.Open(uiMsg);
            // show must run first, because it sets base_day, curr_year and curr_month, which
            // showMonthView needs for cloning and for the arrow checks.
            show();
            showMonthView( GameSysModel.getInstance().getGameServerYear(), GameSysModel.getInstance().getGameServerMonth());
        }
      
        public void show()
        {
            // The dash-joined server date is split as year-month-day, so ymd[0] is the year and
            // ymd[1] the month.
            string date =  GameSysModel.getInstance().getGameServerYmd("-",0);

            updateMonthDate(date);

            base_day = Transform.Find("day").GetComponent<GameButton>();
            // The template stays hidden, and only its clones are shown.
            base_day.gameObject.SetActive(false);

            string[] ymd = date.Split('-');

            // These are parsed from the same string used for the heading, so the fields start in
            // step with the displayed label.
            curr_year = int.Parse(ymd[0]);
            curr_month = int.Parse(ymd[1]);
        }


        private void updateMonthDate(string date)
        {
            var ymd = date.Split('-');
            // The label puts the month before the year, using the parts as they are in the string,
            // so there is no zero padding when the caller passes an unpadded month.
            Transform.Find("month").GetComponent<Text>().text = ymd[1] + "月," + ymd[0];
        }

        /// <summary>
        /// showType is "left" or "right"; any other value just redraws the current month if it is
        /// in range.
        /// </summary>
        public void updateDailyView(string showType)
        {

            // With isChange set to true, the fields move only when the target month passes both
            // bounds; otherwise the view stays as it is.
            if (!checkDate(curr_year, curr_month, showType, true))
            {
                return;
            }
            showMonthView(curr_year, curr_month);
        }

        //检查切换后的月份是否在允许范围内
        private bool checkDate(int year,int month,string showType,bool isChange=false)
        {
            // year and month are local copies, so without isChange the fields are untouched, which
            // lets showMonthView probe both directions. Going left from month 1 wraps to month 12
            // of year minus 1, and going right from month 12 wraps to month 1 of year plus 1.
            switch (showType)
            {
                case "left":
                    if (month - 1 >= 1)
                    {
                        month--;
                        break;
                    }
                    month = 12;
                    year--;
                    break;
                case "right":
                    if (month + 1 > 12)
                    {
                        month = 1;
                        year++;
                        break;
                    }
                    month++;
                    break;
             
                default:
                    break;
            }

            //是否超过当前年月份
            if (isPassCurrDate(year, month))
            {
                return false;
            }

            //是否早于注册年月份
            if (isPassMinDate(year, month))
            {
                return false;
            }

            // The move is committed only after both bounds pass, so a rejected move leaves
            // curr_year and curr_month unchanged.
            if (isChange)
            {
                curr_year = year;
                curr_month = month;
            }

            return true;
        }

        /// <summary>
        /// 检查时间是否超过了当前年月份
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        private bool isPassCurrDate(int year, int month)
        {
            
            // Months are compared as year*100+month so that one integer comparison orders them.
            // For example, month 12 of year Y is Y*100+12, which is below month 1 of year Y+1, or
            // (Y+1)*100+1.
            string[] ymd = GameSysModel.getInstance().getGameServerYmd("-").Split('-');

            if (year * 100 + month > int.Parse(ymd[0]) * 100 + int.Parse(ymd[1]))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检查时间，是否小于最小时间
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        private bool isPassMinDate(int year, int month)
        {
            // register_date must be a dash-separated string beginning with the year and then the
            // month, or int.Parse throws.
            string[] ymd = UserModel.getInstance().data.register_date.Split('-');

            // This uses the same year*100+month key as isPassCurrDate, so the registration month
            // itself still counts as allowed.
            if (year * 100 + month < int.Parse(ymd[0]) * 100 + int.Parse(ymd[1]))
            {
                return true;
            }
            return false;
        }

        private void clearDatePoints()
        {
            // Destroys each cell cloned by the previous draw; the template base_day is never in
            // this list, so it survives.
            foreach (var item in datePoint)
            {
                UnityEngine.Object.Destroy(item.gameObject);
            }
            datePoint.Clear();
        }

        /// <summary>
        /// Day cells cloned by the latest showMonthView, kept so the next redraw can remove them.
        /// </summary>
        List<GameObject> datePoint = new List<GameObject>();

        private void showMonthView(int year, int month)
        {
            if (month>12 && month < 1)
            {
                return;
            }

            //检查是否需要关闭左边按钮
            if (!checkDate(curr_year, curr_month, "left"))
            {
                // The arrow probes use curr_year and curr_month with isChange false, so they only
                // decide visibility and never move the displayed month.
                Transform.Find("btn_month_left").GetComponent<GameButton>().gameObject.SetActive(false);
            }
            else
            {
                Transform.Find("btn_month_left").GetComponent<GameButton>().gameObject.SetActive(true);
            }

            //检查是否需要关闭右边按钮
            if (!checkDate(curr_year, curr_month, "right"))
            {
                // The right arrow is hidden when the next month would pass the current server
                // month.
                Transform.Find("btn_month_right").GetComponent<GameButton>().gameObject.SetActive(false);
            }
            else
            {
                Transform.Find("btn_month_right").GetComponent<GameButton>().gameObject.SetActive(true);
            }
            
            //清理上一个月份的日期点
            clearDatePoints();

            //更新当前月份
            updateMonthDate(year+"-"+month);


            //获取开始天是周几
            int start = MonthModel.getInstance().getStartWeek(year,month,1);

            //获取月份有几天
            int day_count = MonthModel.getInstance().GetDay(year, month);

            //间隔
            float day_width = 101;
            float day_height = 64;

            // The server day as a number, compared below with each cell's year, two-digit month
            // and two-digit day joined together.
            long currDay = GameSysModel.getInstance().getGameServerYmd();

            //填充每一天
            for (int i = 1; i <= day_count; i++)
            {
                //Id点的x，y坐标
                float day_x = day_width * ((start + i - 2) % 7);
                // The cell index k = start+i-2 gives column k%7, and the add term pulls the last
                // two columns back onto their row, so day_y equals k/7. For example, with start 3
                // and day 5, start+i is 8, 8%7 is 1, add is -1, so the row is 8/7-1 = 0 and the
                // column is 6%7 = 6.
                int add = (start + i) % 7 == 0  || (start + i) % 7 == 1  ? -1 : 0;
                int day_y = (start + i) / 7 + add;

                // Offsets are added to the template's local position, so the cell at index 0 sits
                // where base_day sits; each row is 101 wide per column and steps 64 downward.
                var pos = new Vector3(day_x, -day_height * day_y)+base_day.transform.localPosition;

                // Cloned under the template's parent so both share one local space; the clone must
                // be activated because the template was hidden in show.
                var day_cell = GameObject.Instantiate(base_day.gameObject, base_day.transform.parent);
                day_cell.gameObject.SetActive(true);
                day_cell.transform.localPosition = pos;

                day_cell.transform.Find("num").GetComponent<Text>().text = i.ToString()??"";
                // The click parameter is the cell's date as year-MM-DD with a zero-padded month
                // and day.
                day_cell.GetComponent<GameButton>().game_event_param = year+"-" + CommonsFunc.padLeftZero(month, 2) + "-" + CommonsFunc.padLeftZero(i, 2);

                // Tracked so clearDatePoints can destroy the cell on the next redraw.
                datePoint.Add(day_cell);

                //查询 状态

                if(long.Parse((year.ToString()+month.ToString().PadLeft(2,'0')+i.ToString().PadLeft(2,'0'))) > currDay)
                {
                    
                    // A cell whose joined yyyyMMdd number is greater than currDay is after the
                    // server day, so its number fades to 0.3 alpha at once and its button is
                    // disabled. For example, month 3 and day 7 pad to "03" and "07".
                    day_cell.transform.Find("num").GetComponent<Text>().DOFade(0.3f,0);
                    day_cell.GetComponent<GameButton>().enabled=false;

                }

                //显示完成标识
                Image finish_flag = day_cell.transform.Find("learn_finish_flag").GetComponent<Image>();
                //显示收藏标志
                Image collect_flag = day_cell.transform.Find("collect_flag").GetComponent<Image>();

                // Both models are queried with unpadded year, month and day strings, unlike the
                // padded click parameter.
                bool isLearnNewWordToday = UserLearnWordsModel.getInstance().isLearnedNewWordToday(year.ToString(), month.ToString(), i.ToString());
                bool isLearnCollectToday = UserCollectWordModel.getInstance().isLearnedNewWordToday(year.ToString(), month.ToString(), i.ToString());

                // Each flag is set explicitly to true or false, so a cell never keeps the
                // template's flag state.
                finish_flag.gameObject.SetActive(isLearnNewWordToday);
                collect_flag.gameObject.SetActive(isLearnCollectToday);

            }
        }

    }

    /// <summary>
    /// Props type for Component_Daily; it adds nothing to APropsBase.
    /// </summary>
    public class Propos_Daily : APropsBase
    {
    }

}
