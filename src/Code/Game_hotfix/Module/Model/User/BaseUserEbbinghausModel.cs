/*
 * Builds per-day review plans from server rows and local practice records, as a generic base for
 * the learn and collect plan models. Pushed rows are stored in datas by practice_date.
 * getEibbinghausPlan fills nine units from those rows, falling back to local plans from
 * UserLearnWordsModel or UserCollectWordModel. checkEbbingPlanExistsUnFinish reduces a plan to a
 * state code, and getEibbingNeedPlayUnits merges negative unit values from the learn and collect
 * plans. API_EbbinghausFinishUnit reports a finished unit to the server.
 */
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.GameSys;
using Code.Game_hotfix.Module.Model.User.VO;
using Code.Game_hotfix.Module.Model.Word;
using LitJson;
using ServiceStack;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Code.Game_hotfix.Module.Model.User
{
    /// <summary>
    /// 艾宾浩斯查询入口
    /// </summary>
    public class BaseUserEbbinghausModel<T> : BaseModel<T> where T:class,IBaseModel,new()
    {
        /// <summary>
        /// Server rows keyed by practice_date; a later push for the same date updates the stored
        /// object in place.
        /// </summary>
        public Dictionary<string, BaseUserEbbinghausVo> datas = new Dictionary<string, BaseUserEbbinghausVo>();



        private List<int> eibbinghausDays {
            get {
                return GameSysModel.getInstance().data.EbbinghausDays;
            } 
        }

        /// <summary>
        /// Drops only the server rows; getEibbinghausPlan then takes every unit from the local
        /// plans.
        /// </summary>
        public void clear()
        {
            datas.Clear();
        }

        public void API_EbbinghausFinishUnit(string practice_date, string learn_context_date, string ebtype, Action cb)
        {
            // Both dates are parsed as integers and sent as absolute values, so "-3" is sent as
            // "3"; a non-numeric string makes int.Parse throw before any request is made.
            practice_date = Math.Abs(int.Parse(practice_date)).ToString();
            learn_context_date = Math.Abs(int.Parse(learn_context_date)).ToString();
            string api = "Word/user_ebbinghaus_adrecord";
            Hashtable ht = new Hashtable();
            ht.Add("practice_date", practice_date);
            ht.Add("learn_context_date", learn_context_date);
            ht.Add("ebtype", ebtype);

            request(api, ht, cb);
        }
        /// <summary>
        /// 检测当前艾宾浩斯计划里的三种状态
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public int checkEbbingPlanExistsUnFinish(string date, int ebtype)
        {
            BaseUserEbbinghausVo plan = getEibbinghausPlan(date, ebtype);
            // A unit equal to "2" wins and gives 2; otherwise any unit equal to "0" gives 0;
            // otherwise 1. Example: units "1","0","2" give 2, because "2" is checked first.
            // Negative local values match neither test and so count toward 1.
            if (plan.unit1 == "2" || plan.unit2 == "2" || plan.unit4 == "2"
                || plan.unit7 == "2" || plan.unit15 == "2" || plan.unit30 == "2"
                || plan.unit60 == "2" || plan.unit90 == "2" || plan.unit180 == "2")
            {
                return 2;
            }
            else if (plan.unit1 == "0" || plan.unit2 == "0" || plan.unit4 == "0"
                || plan.unit7 == "0" || plan.unit15 == "0" || plan.unit30 == "0"
                || plan.unit60 == "0" || plan.unit90 == "0" || plan.unit180 == "0")
            {
                return 0;
            }
            return 1;
        }


        



        /// <summary>
        /// 收集计划中值小于0的单元
        /// </summary>
        /// <param name="vo"></param>
        /// <returns></returns>
        private List<string> makeEbDateList(BaseUserEbbinghausVo vo)
        {
            // Every unit must parse as an int or int.Parse throws. getStatus never returns an
            // empty string, but a non-numeric server value would make this throw.
            List<string> data = new List<string>();
                if (int.Parse(vo.unit1) < 0) {
                    data.Add(vo.unit1);
                }
                if (int.Parse(vo.unit2) < 0)
                {
                    data.Add(vo.unit2);
                }
                if (int.Parse(vo.unit4) < 0)
                {
                    data.Add(vo.unit4);
                }
                if (int.Parse(vo.unit7) < 0)
                {
                    data.Add(vo.unit7);
                }
                if (int.Parse(vo.unit15) < 0)
                {
                    data.Add(vo.unit15);
                }
                if (int.Parse(vo.unit30) < 0)
                {
                    data.Add(vo.unit30);
                }
                if (int.Parse(vo.unit60) < 0)
                {
                    data.Add(vo.unit60);
                }
                if (int.Parse(vo.unit90) < 0)
                {
                    data.Add(vo.unit90);
                }
                if (int.Parse(vo.unit180) < 0)
                {
                    data.Add(vo.unit180);
                }
            return data;


        }
        /// <summary>
        /// 获取存在的艾宾浩斯可以播放的需要的单元....
        /// </summary>
        public List<string> getEibbingNeedPlayUnits(string date)
        {
            // The learn plan always comes from UserEbbinghausLearnModel with type 1 and the
            // collect plan from UserEbbinghausCollectModel with type 2, whichever subclass this
            // runs on.
            var plan = Code.Game_hotfix.GameLib.BaseModel<UserEbbinghausLearnModel>.getInstance().getEibbinghausPlan(date,1);
            List<string> dataLearn = makeEbDateList(plan);

            

            var planCollect = Code.Game_hotfix.GameLib.BaseModel<UserEbbinghausCollectModel>.getInstance().getEibbinghausPlan(date, 2);


            List<string> dataCollect = makeEbDateList(planCollect);
            // The HashSet merges equal values from both lists into one; the result follows HashSet
            // order, not unit order. Example: learn ["-1","-3"] and collect ["-3"] give two
            // values.
            return new List<string>(new HashSet<string>(dataLearn.Concat(dataCollect).ToList()));
        }




    

        /// <summary>
        /// 负责组织已有的数据生成艾宾浩斯数据
        /// </summary>
        public BaseUserEbbinghausVo getEibbinghausPlan(string date, int ebtype)
        {

            
           
            BaseUserEbbinghausVo retData = new BaseUserEbbinghausVo();

            // ebtype must be 1 or 2 unless a server row supplies every unit; otherwise localPlan
            // stays empty, and getStatus throws KeyNotFoundException on the first unit that falls
            // back to it.
            Dictionary<string, string> localPlan = new Dictionary<string, string>();
            switch (ebtype)
            {
                case 1:
                    localPlan = Code.Game_hotfix.GameLib.BaseModel<UserLearnWordsModel>.getInstance().isExistsPractiseWithThisDay(date);
                    break;
                case 2:
                    localPlan = Code.Game_hotfix.GameLib.BaseModel<UserCollectWordModel>.getInstance().isExistsPractiseWithThisDay(date);
                    break;
                default:
                    break;
            }
            

            // Each unit is settled on its own, so one plan can mix server and local values.
            retData.unit1 = getStatus("unit1", date, localPlan);
            retData.unit2 = getStatus("unit2", date, localPlan);
            retData.unit4 = getStatus("unit4", date, localPlan);
            retData.unit7 = getStatus("unit7", date, localPlan);
            retData.unit15 = getStatus("unit15", date, localPlan);
            retData.unit30 = getStatus("unit30", date, localPlan);
            retData.unit60 = getStatus("unit60", date, localPlan);
            retData.unit90 = getStatus("unit90", date, localPlan);
            retData.unit180 = getStatus("unit180", date, localPlan);

            retData.practice_date = date;
            return retData;
        }
        /// <summary>
        /// 获取状态的时候网络是DATA 无网络的时候那就是客户端模拟数据
        /// </summary>
        /// <param name="keyName"></param>
        /// <param name="date"></param>
        /// <param name="localPlan"></param>
        /// <returns></returns>
        private string getStatus(string keyName,string date, Dictionary<string,string> localPlan)
        {
            // A server value is used when the date has a row and the value is neither empty nor
            // "0". Otherwise the local value is returned only if it is negative, else "0".
            // Example: server "0" and local "-2" give "-2"; server "1" gives "1"; no row and local
            // "3" give "0".
            if (datas.ContainsKey(date) && datas[date].getFieldValue(keyName) != "" && datas[date].getFieldValue(keyName) != "0")
            {
                return datas[date].getFieldValue(keyName);
            }
            else
            {
                if (int.Parse(localPlan[keyName]) < 0)
                {
                    return localPlan[keyName];
                }
                return "0";
            }
        }

        public override void updateCommandData(JsonData obj)
        {
            BaseUserEbbinghausVo vo = new BaseUserEbbinghausVo();
            vo.initData(obj);
            // An existing date keeps the same object and is refreshed through initData, so
            // anything holding that entry sees the update.
            if (datas.ContainsKey(vo.practice_date))
            {
                datas[vo.practice_date].initData(obj);
            }
            else
            {
                datas[vo.practice_date] = vo;
            }
        }
    }
}
