/*
 * Shows a day-by-day review grid with one row per date, from the plan's earliest date up to the
 * server's current date. Each row has nine interval cells, from unit1 to unit180. Plan type "1"
 * reads the learned-word models and any other type reads the collected-word models. curr_type
 * remembers which type is shown, so that a cell click can pick the matching practise type. Rows
 * are built on demand by the dynamic scroll through OnGetItemByIndexCbFunc. The first load calls
 * init, and later loads clear the list and then reset its item count.
 */
using BDFramework.UFlux;
using Code.Game_hotfix.Module.Model.User.VO;
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Game.Data.Local;
using Code.Game_hotfix.Module.Model.GameSys;
using Game.GameCore;
using Game.Library.GDynamicScroll;
using UnityEngine;
using UnityEngine.EventSystems;
using SuperScrollView;
using Code.Game_hotfix.Module.Model.User;
using UnityEngine.UI;
using Code.Game_hotfix.Module.Model.Word;
using System;
using System.Collections.Generic;
using ServiceStack;
using ByteDance.Union;

namespace Code.Game_hotfix.Module.View
{
    [UI((int)WinEnum.EIBBINGHASController, "Windows/Word/EibbinghausPage")]
    public class EibbinghausPageView : BaseView
    {
        [TransformPath("ScrollView_TopToBottom/Viewport/Content/baserow")]
        private RectTransform baserow;

        [TransformPath("ScrollView_TopToBottom/Viewport/Content/baserow_other")]
        private RectTransform baserow_other;

        [TransformPath("GdScrollViewController")]
        private GDynamicScroll gdScrollViewController;

        [TransformPath("ScrollView_TopToBottom")]
        RectTransform ScrollView_TopToBottom;

        /// <summary>
        /// Holds the plan type currently shown, "1" or another value. updateEibbinghausData sets it
        /// before the list is rebuilt.
        /// </summary>
        private string curr_type = "1";
        /// <summary>
        /// True until the first list build. It decides between the scroll's first init and the
        /// clear-and-refresh path.
        /// </summary>
        private bool isInit = true;

        public EibbinghausPageView(string path) : base(path)
        {
        }

        public override void OnInitFinish()
        {
            ScrollView_TopToBottom.sizeDelta = new Vector2(ScrollView_TopToBottom.sizeDelta.x, ScrollView_TopToBottom.sizeDelta.y + BottomView.HeightGap);
            // The first load always shows plan type "1".
            updateEibbinghausData("1");
        }

        public override void Init()
        {
            base.Init();
            initEvent();
            initView();
        }


        private void initView()
        {

        }

        public void initEvent()
        {
            // Switching tabs closes this page before opening the EIBBINGHASTEACHERController
            // module.
            this.AddEventListener("CLICK_TO_TAB_EIBBINGHAUS", (o) =>
            {
                closeSelf();
                ModuleManager.OpenModule(WinEnum.EIBBINGHASTEACHERController);
            });
            this.AddEventListener("CLICK_TO_OPEN_UNIT_LIST_PAGE", (o) =>
            {
                ModuleManager.OpenModule(WinEnum.CurrWordListPage);
            });
            // The payload is the plan type string and is passed on as is. It must parse as an int
            // further down.
            this.AddEventListener("CLICK_TO_CHANGE_PLAN_TYPEW", (o) =>
            {
                this.updateEibbinghausData(o.ToString());
            });
            // An empty payload is ignored. Otherwise the payload is split on '|' and must have at
            // least three parts, taken in order as id, unit and date. The practise type follows
            // curr_type at the moment of the click.
            this.AddEventListener("CLICK_TO_OPEN_PRACTISE_SWITCH_PAGE", (o) =>
            {
                if (o.ToString() == "")
                {
                    return;
                }
                var arr = o.ToString().Split('|');
                var practise_type = curr_type == "1" ? "TYPE_eibbingahus_learn" : "TYPE_eibbinghaus_collect";
                var eb_practise_id = arr[0];
                var practise_unit = arr[1];
                var data_date = arr[2];
                ModuleHelper.ShowSwitchPractiseModth(practise_type, "", data_date, eb_practise_id, practise_unit, () =>
                {

                }, () =>
                {
                    // The date part is parsed as an int and made non-negative, so "-3" becomes
                    // "3". Then every unit of that plan is finished and this page is reopened.
                    data_date = (Math.Abs(int.Parse(data_date))).ToString();
                    BaseModel<UserEbbinghausCollectModel>.getInstance().API_EbbinghausFinishUnit(eb_practise_id, data_date, "all", () =>
                    {
                        ModuleManager.OpenModule(WinEnum.EIBBINGHASController);

                    });
                });
            });
        }

        /// <summary>
        /// max_date is the server's current date and min_date is the MINDate of the learned-word or
        /// collected-word model. curr_type is set before the build. type must be a numeric string
        /// because it is parsed to an int.
        /// </summary>
        public void updateEibbinghausData(string type)
        {
            string min_date = "";
            string max_date = BaseModel<GameSysModel>.getInstance().getGameServerYmd().ToString();
            if (type == "1")
            {
                min_date = BaseModel<UserLearnWordsModel>.getInstance().MINDate;
            }
            else
            {
                min_date = BaseModel<UserCollectWordModel>.getInstance().MINDate;
            }
            curr_type = type;
            _updateEibbinghausData(min_date, max_date, int.Parse(type));
        }

        private void _updateEibbinghausData(string min_date, string max_date, int type)
        {
            // The callback is replaced on every reload, so rows always use the latest type. Even
            // indexes use the "baserow" template and odd indexes use "baserow_other". The date is
            // read as at least eight digits: characters 4–5 give the month and 6–7 the day, shown
            // as "MM-dd".
            gdScrollViewController.OnGetItemByIndexCbFunc = (listView, index) =>
            {
                LoopListViewItem2 item = null;
                if (index % 2 == 0)
                {
                    item = listView.NewListViewItem("baserow");
                }
                else
                {
                    item = listView.NewListViewItem("baserow_other");
                }
                var data = gdScrollViewController.getDGScrollData(index);
                var date = data.simple_flag_1;
                var date_month = string.Concat(date[4].ToString(), date[5]);
                var date_date_day = string.Concat(date[6].ToString(), date[7]);
                item.transform.Find("date").GetComponent<Text>().text = date_month + "-" + date_date_day;
                this.updateEibbinghausRowData(data.simple_flag_1, item.gameObject, type);
                return item;
            };
            // Later loads first set the count to 0 so that shown rows are dropped. They then set
            // the new data and set the count again from the same date range.
            if (isInit)
            {
                isInit = false;
                gdScrollViewController.setInitDatas(this.initDatas(min_date, max_date));
                this.gdScrollViewController.init();
            }
            else
            {
                this.clearItemView();
                gdScrollViewController.setInitDatas(this.initDatas(min_date, max_date));
                this.reflushItemVIew(min_date, max_date);
            }

        }

        private void clearItemView()
        {
            gdScrollViewController.mLoopListView.SetListItemCount(0);
            gdScrollViewController.mLoopListView.RefreshAllShownItem();
        }

        private void reflushItemVIew(string min_date, string max_date)
        {
            // The item count comes from a freshly built list for the same range, so it matches the
            // data set just before.
            this.gdScrollViewController.mLoopListView.SetListItemCount(this.initDatas(min_date, max_date).Count);
            gdScrollViewController.mLoopListView.RefreshAllShownItem();
        }

        /// <summary>
        /// Walks forward one day at a time through makeNextDate, starting at min_date, and stops
        /// once the date is numerically past max_date. An empty min_date gives an empty list. Both
        /// dates must parse as longs in the same digit format for the comparison to hold.
        /// </summary>
        private List<GDynamicScrollData> initDatas(string min_date, string max_date)
        {
            var startDate = min_date;

            var returnData = new List<GDynamicScrollData>();
            while (startDate != "")
            {
                if (long.Parse(startDate) > long.Parse(max_date))
                {
                    startDate = "";
                    break;
                }
                var date_Str = CommonsFunc.dateFormat(startDate, "");
                var data = new GDynamicScrollData();
                data.simple_flag_1 = startDate;
                returnData.Add(data);
                startDate = BaseModel<GameSysModel>.getInstance().makeNextDate(startDate, 1).ToString();
            }
            return returnData;
        }

        /// <summary>
        /// Type 1 reads the learned-word plan and type 2 reads the collected-word plan. The row
        /// date is written into the plan before all nine interval cells are filled from it.
        /// </summary>
        private void updateEibbinghausRowData(string date, GameObject newRow, int ebtype)
        {
            BaseUserEbbinghausVo vo = null;
            switch (ebtype)
            {
                case 1:
                    vo = BaseModel<UserEbbinghausLearnModel>.getInstance().getEibbinghausPlan(date, ebtype);
                    break;
                case 2:
                    vo = BaseModel<UserEbbinghausCollectModel>.getInstance().getEibbinghausPlan(date, ebtype);
                    break;
            }
            vo.practice_date = date;
            this._updateEbbinghausRowData(date, vo, newRow, "unit1");
            this._updateEbbinghausRowData(date, vo, newRow, "unit2");
            this._updateEbbinghausRowData(date, vo, newRow, "unit4");
            this._updateEbbinghausRowData(date, vo, newRow, "unit7");
            this._updateEbbinghausRowData(date, vo, newRow, "unit15");
            this._updateEbbinghausRowData(date, vo, newRow, "unit30");
            this._updateEbbinghausRowData(date, vo, newRow, "unit60");
            this._updateEbbinghausRowData(date, vo, newRow, "unit90");
            this._updateEbbinghausRowData(date, vo, newRow, "unit180");
        }
        private void _updateEbbinghausRowData(string rowDate, BaseUserEbbinghausVo vo, GameObject row, string fieldkey)
        {
            // The button is disabled first, so a "0" cell, which returns early, stays unclickable.
            row.transform.Find(fieldkey).GetComponent<GameButton>().enabled = false;
            // "0" means no review at this interval, so the cell is left blank.
            if (vo.getFieldValue(fieldkey) == "0")
            {
                row.transform.Find(fieldkey + "/unfinishbg").gameObject.SetActive(false);
                row.transform.Find(fieldkey + "/text").GetComponent<Text>().text = "";
                row.transform.Find(fieldkey + "/finish_flag").gameObject.SetActive(false);
                return;
            }
            // A value above 1 shows the finished flag. A value of 1 or less, other than "0", shows
            // the unfinished background and text. Both states make the cell clickable, with the
            // parameter "date|fieldkey|value". A non-numeric value throws in int.Parse.
            if (int.Parse(vo.getFieldValue(fieldkey)) > 1)
            {
                row.transform.Find(fieldkey + "/finish_flag").gameObject.SetActive(true);
                row.transform.Find(fieldkey + "/unfinishbg").gameObject.SetActive(false);
                row.transform.Find(fieldkey + "/text").GetComponent<Text>().text = "";
                string finishEvent = vo.practice_date + "|" + fieldkey + "|" + vo.getFieldValue(fieldkey);
                row.transform.Find(fieldkey).GetComponent<GameButton>().game_event_param = finishEvent;
                row.transform.Find(fieldkey).GetComponent<GameButton>().enabled = true;
            }
            else
            {
                row.transform.Find(fieldkey + "/finish_flag").gameObject.SetActive(false);
                row.transform.Find(fieldkey + "/unfinishbg").gameObject.SetActive(true);
                row.transform.Find(fieldkey + "/text").GetComponent<Text>().text = "未完成";
                row.transform.Find(fieldkey).GetComponent<GameButton>().enabled = true;
                string finishEvent = vo.practice_date + "|" + fieldkey + "|" + vo.getFieldValue(fieldkey);
                row.transform.Find(fieldkey).GetComponent<GameButton>().game_event_param = finishEvent;
            }
        }

        /// <summary>
        /// Status 1 and any unknown status clear the text and hide the flag. Status 2 shows the
        /// unfinished text and the flag.
        /// </summary>
        private void getRowUnit(GameObject row, string unitkey, int status)
        {
            var unit_text = row.transform.Find(unitkey).GetComponent<Text>();
            var flag = row.transform.Find(unitkey + "/finish_flag").gameObject;
            switch (status)
            {
                case 1://已完成
                    unit_text.text = "";
                    flag.gameObject.SetActive(false);
                    break;
                case 2://未完成
                    unit_text.text = "未完成";
                    flag.gameObject.SetActive(true);
                    break;
                default:
                    unit_text.text = "";
                    flag.gameObject.SetActive(false);
                    break;
            }
        }
    }
}
