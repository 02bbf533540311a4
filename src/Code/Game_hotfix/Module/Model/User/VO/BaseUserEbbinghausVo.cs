/*
 * A user's review record: ids, the last practice date, and ten string slots named unit plus a
 * number. The slots are read by name through reflection, so callers can choose a slot from an
 * integer.
 */
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model.User.VO
{
    public class BaseUserEbbinghausVo : BaseVo
    {
        /// user_ebbinghaus表主键 */
        public long id { get; set; }

        /// user_id */
        public long user_id { get; set; }

        /// 用户最后一次练习的日期 */
        public string practice_date { get; set; }

        public string unit1 { get; set; }

        public string unit2 { get; set; }

        public string unit4 { get; set; }

        public string unit7 { get; set; }

        public string unit15 { get; set; }

        public string unit30 { get; set; }

        public string unit60 { get; set; }

        public string unit90 { get; set; }

        public string unit180 { get; set; }

        public string unit360 { get; set; }

        /// <summary>
        /// Looks up a public property of the runtime type by its exact name. With user_id 42,
        /// getFieldValue("user_id") returns "42", and a null value returns "0".
        /// </summary>
        public string getFieldValue(string field_name)
        {
            var field_value = GetType().GetProperty(field_name).GetValue(this);
            if (field_value == null)
            {
                return "0";
            }

            return GetType().GetProperty(field_name).GetValue(this).ToString();
        }

        /// <summary>
        /// Builds the name unit plus forget_day, so on this class only 1, 2, 4, 7, 15, 30, 60, 90,
        /// 180 or 360 match a property. It returns -1 only for an empty string.
        /// </summary>
        public int checkExists(int forget_day)
        {
            if (getFieldValue($"unit{forget_day}") != "")
            {
                return 1;
            }

            return -1;
        }
    }
}
