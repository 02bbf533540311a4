/*
 * Carries the system settings that GameSysModel.updateCommandData loads through initData.
 * server_time feeds the model's clock offset, and is_show_ad_msg feeds its ad flag. Several
 * getters add fallbacks to raw values. Some write the fallback back into the field and others only
 * return it, and some treat only 0 as unset while others also treat negatives as unset.
 */
namespace Code.Game_hotfix.Module.Model.GameSys.Vo
{
    using Code.Game_hotfix.GameLib;
    using LitJson;
    using System.Collections.Generic;

    public class GameSysVo : BaseVo
    {
        public int is_show_redcoin { get; set; }
        /// <summary>
        /// A JSON array read through EbbinghausDays. It must be set before that getter runs,
        /// because foreach over null throws.
        /// </summary>
        public JsonData ebbinghaus_days { get; set; }
        public string app_name { get; set; }        
        public string app_desc { get; set; }
        /// <summary>
        /// 升级的金币
        /// </summary>
        public int full_spin { get; set; }
        /// <summary>
        /// 是否允许小游戏发出视频广告 0-不允许 1-允许
        /// </summary>
        public int is_show_ad_msg { get; set; }      
        /// <summary>
        /// 未加载到原生广告的等待时间
        /// </summary>
        public float wait_native_ad_time { get; set; }
        public List<int> EbbinghausDays
        {
            get
            {
                List<int> days = new List<int>();
                // Each element goes through ToString and int.Parse, so JSON numbers and numeric
                // strings both work and anything else throws. Each read builds a new list.
                foreach (JsonData day in this.ebbinghaus_days)
                {
                    days.Add(int.Parse(day.ToString()));
                }
                return days;
            }
        }
        public long allow_swap_redcoin_count { get; set; }
        /// <summary>
        /// 非选择类型，01左右和02,是否上下摆动 1是.默认左右摆动
        /// </summary>
        public int is_move_ad { get; set; }
        public int FullSpin
        {
            get
            {
                // A value of 0 or below is overwritten with 100 on read, so later reads and the
                // raw field both show 100.
                if (this.full_spin <= 0)
                {
                    this.full_spin = 100;
                }
                return this.full_spin;
            }
        }
        /// <summary>
        /// 全屏广告显示间隔  秒
        /// </summary>
        public int show_normal_ad_timegap { get; set; }
        public int showNormalAdTimeGap
        {
            get
            {
                // Returns 90 for 0 or below without changing show_normal_ad_timegap.
                if (this.show_normal_ad_timegap <= 0)
                {
                    return 90;
                }
                return this.show_normal_ad_timegap;
            }
        }
        /// <summary>
        /// 底部条广告间隔  
        /// </summary>
        public int show_bottom_ad_time_gap { get; set; }
        /// <summary>
        /// 系统刷新时间
        /// </summary>
        public float sys_kill_time { get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        public long server_time { get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        public string server_date { get; set; }
        /// <summary>
        /// 联系qqn号
        /// </summary>
        public string CONCATE_QQ { get; set; }
        /// <summary>
        /// 公众号
        /// </summary>
        public string gzh { set; get; }
        /// <summary>
        /// 广告描述/广告开关
        /// </summary>
        public string ad_desc { set; get; }
        public long AD_ID_MAIN { set; get; }
        public long AD_ID_FIGHT { set; get; }
        public long AD_ID_MINIGAME { set; get; }
        public long DATA_GAME_SYSTEM_INFO { set; get; }
        public int OPEN_WECHAT_PAY { set; get; }
        public int OPEN_ALI_PAY { set; get; }
        public long GIFT_PROMPT_CONDITION_GOLD_VALUE { set; get; }
        /// <summary>
        /// 是否开启视频广告功能，默认开启
        /// </summary>
        public int is_show_reward_ad { set; get; }
        //毒瘤收取
        /// <summary>
        /// 可收取金币额度
        /// </summary>
        public long max_collect_gold_count { set; get; }


        //金币雨设置
        /// <summary>
        /// 音效频率 x次后关闭
        /// </summary>
        public int reward_eff_audio_rs { set; get; }
        /// <summary>
        /// 当前活动犀牛1，直升机2
        /// </summary>
        public int airplane_show_timer { set; get; }
        /// <summary>
        /// 每日收取低瘤上限等级
        /// </summary>
        public int max_rescollect_level { set; get; }
        //金币雨设置

        //新玩法开关控制
        public int is_close_old_war { set; get; }
        public int is_close_nwar { set; get; }

        public int is_open_honor_week_rank { set; get; }

        //金币雨配置
        public long reward_rain_max_gold { set; get; }
        /// <summary>
        /// 最小进入战斗金币条件
        /// </summary>
        public long min_into_nwar_gold_condition { set; get; }


        /// <summary>
        /// 公告信息id
        /// </summary>
        public int gonggao_sys_id { set; get; }
        /// <summary>
        /// 公告是否只显示一次
        /// </summary>
        public int gonggao_is_just_show_once { set; get; }
        /// <summary>
        /// 公告是否显示 1显示 0不显示
        /// </summary>
        public int gonggao_sys_isshow { set; get; }
        /// <summary>
        /// 公告内容
        /// </summary>
        public string gonggao_sys_desc { set; get; }
        /// <summary>
        /// boss坦克离开警报
        /// </summary>
        public int tank_enemy_count { set; get; }
        /// <summary>
        /// 黑洞警报
        /// </summary>
        public int war_plate_timer { set; get; }
        /// <summary>
        /// 赠送每日赠送体力次数
        /// </summary>
        public int allow_gift_count { set; get; }

        public int AllowGiftCount
        {
            get
            {
                // Like FullSpin, this stores the fallback: 0 or below becomes 1 in
                // allow_gift_count.
                if (this.allow_gift_count <= 0)
                {
                    this.allow_gift_count = 1;
                }
                return this.allow_gift_count;
            }
        }
        public int WarPlateTimer
        {
            get
            {
                // Only exactly 0 is replaced, with 5 stored into war_plate_timer; negative values
                // pass through.
                if (this.war_plate_timer == 0)
                {
                    this.war_plate_timer = 5;
                }
                return this.war_plate_timer;
            }
        }
        /// <summary>
        /// boss坦克离开警报
        /// </summary>
        public int TankEnemyCount
        {
            get
            {
                // Exactly 0 returns 20 without storing it, and negatives come back unchanged.
                if (this.tank_enemy_count == 0)
                {
                    return 20;
                }
                return this.tank_enemy_count;
            }
        }


        //提现排行榜 100 
        public float reward_power_div_val { get; set; }

        public long show_honor_game_binding_limit { get; set; }

        public float RewardPowerDivVal
        {
            get
            {
                // Exactly 0 returns 100 and leaves reward_power_div_val at 0.
                if (this.reward_power_div_val == 0)
                {
                    return 100;
                }
                return reward_power_div_val;
            }
        }
        public int userinfo_binding_keyborder_number { get; set; }//绑定设备id的次数，超过这个值，不能再绑定了


        public string shizi_box_reward_power_items { get; set; }
        public float tiptip_time_reward { get; set; }//tip 广告时间
        public float tiptip_time_task { get; set; }//tip 广告时间

        public float TipTipShowTime_Reward
        {
            get
            {
                // 0 falls back to 20 here and to 15 in TipTipShowTime_Task; neither getter stores
                // the fallback.
                if (this.tiptip_time_reward == 0)
                {
                    return 20;
                }
                return tiptip_time_reward;
            }
        }
        public float TipTipShowTime_Task
        {
            get
            {
                if (this.tiptip_time_task == 0)
                {
                    return 15;
                }
                return tiptip_time_task;
            }
        }

        /// <summary>
        /// Plain fields with initial values 10 and 30, not properties like the members above.
        /// </summary>
        public int Restores_spin_value = 10;
        public int Restores_spin_time = 30;
    }
}
